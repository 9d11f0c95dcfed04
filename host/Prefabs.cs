// The prefabs that carry the game's own components, registered by path for Resources.Load
// (such as the WaveEditor/ wave objects). Others load as blank placeholders.
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        public static void Register()
        {
            RegisterWaves();
            RegisterPlayer();
            RegisterHome();
            RegisterSquad();
            RegisterEnemies();
        }
    }
}
