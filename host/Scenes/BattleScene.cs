// The Battle scene (issue 8 fills it).
using UnityEngine;

namespace Host
{
    public static partial class BattleScene
    {
        public static void Build()
        {
        }
    }
}
