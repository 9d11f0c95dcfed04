// The player's perk prefabs that ShootCtrl loads with Resources.Load: the howitzer shell
// ("Objects/Howitzer", HowitzerObj) and the flare ("Objects/Flare", FlareCtrl).
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterPlayer()
        {
            EngineHost.Prefabs["Objects/Howitzer"] = () =>
            {
                var shell = new GameObject("Howitzer");
                shell.AddComponent<SphereCollider>().isTrigger = true;
                shell.AddComponent<HowitzerObj>();
                return shell;
            };
            EngineHost.Prefabs["Objects/Flare"] = () =>
            {
                var flare = new GameObject("Flare");
                flare.AddComponent<FlareCtrl>();
                return flare;
            };
        }
    }
}
