// The hand grenade that squad members (SMGrenade) and enemies (EnemyBehavior) throw,
// "Objects/Grenade", and the blast it leaves, "Objects/LGrenade": a Grenade with its rigidbody and
// trigger (largerOne 0 thrown, 1 the short-lived blast).
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterSquad()
        {
            EngineHost.Prefabs["Objects/Grenade"] = () => Grenade("Grenade", 0);
            EngineHost.Prefabs["Objects/LGrenade"] = () => Grenade("LGrenade", 1);
        }

        static GameObject Grenade(string name, int largerOne)
        {
            var grenade = new GameObject(name);
            grenade.AddComponent<Rigidbody>();
            var trigger = grenade.AddComponent<SphereCollider>();
            trigger.isTrigger = true;
            // A hand grenade is small: thrown from the hand, it clears the thrower's body.
            if (largerOne == 0) trigger.radius = 0.1f;
            grenade.AddComponent<Grenade>().largerOne = largerOne;
            return grenade;
        }
    }
}
