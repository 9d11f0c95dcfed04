// The Hospital scene (issue 5 fills it).
using UnityEngine;

namespace Host
{
    public static partial class HospitalScene
    {
        public static void Build()
        {
        }
    }
}
