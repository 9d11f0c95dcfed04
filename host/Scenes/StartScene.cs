// The Start scene (issue 3 fills it).
using UnityEngine;

namespace Host
{
    public static partial class StartScene
    {
        public static void Build()
        {
        }
    }
}
