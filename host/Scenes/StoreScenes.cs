// The store's two scenes: the hub and the sub-category scene (issue 4 fills them).
using UnityEngine;

namespace Host
{
    public static class StoreScenes
    {
        public static void BuildHub()
        {
        }

        public static void BuildSubCategory()
        {
        }
    }
}
