// The Grid scene (issue 6 fills it).
using UnityEngine;

namespace Host
{
    public static partial class GridScene
    {
        public static void Build()
        {
        }
    }
}
