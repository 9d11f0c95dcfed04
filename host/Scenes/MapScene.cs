// The Map scene (issue 6 fills it).
using UnityEngine;

namespace Host
{
    public static partial class MapScene
    {
        public static void Build()
        {
        }
    }
}
