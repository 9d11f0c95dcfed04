// The Trench scene (issue 5 fills it).
using UnityEngine;

namespace Host
{
    public static partial class TrenchScene
    {
        public static void Build()
        {
        }
    }
}
