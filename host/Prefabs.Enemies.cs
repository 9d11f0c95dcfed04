// The other enemy kinds' parts and the battle hazards.
// By path, for Resources.Load: the tank's missile "Objects/Missile" (Missile) and the blast it
// leaves, "Objects/LGrenadeTank"; the howitzer shell's blast, "Objects/HowitzerC" (Grenade blasts,
// largerOne 1, as "Objects/LGrenade"); the barriers, mines and flame thrower GridCtrl places,
// "Obstacles/<name>".
// AddEnemyKinds, called by BattleScene.Build once the squad and the player are in: the ragdolls
// EffectCtrl pools by index (RagDoll; the rat's AddEffects; the wire an enemy is caught in, which
// DeactivateScript settles), the tank's wreck (DestoryTankScript; EffecDeactivateScript ends its smoke),
// the squad ragdoll the mud golem and the leech catch (SquadRagDollNew), the star vampire and the
// winged horror EnemyCtrl makes at the pillar (createPillarStarvapire, createPillarWingedHorror),
// the player's stand "4P" and the squad register "StarVampireController" (StarVampireAdmin) the
// bosses look for by name. Special_Abbey, the ruins whose portals let the star vampires "and worse"
// in (MapPage), holds the portal (ShowPortal, PortalCtrl), the star vampire's and the winged horror's
// fly-ins (DummyStarVampire, a WingedHorrorController with isDumbHorror), the Elder God and the
// dragon; Special_WarFactory holds the two pillboxes (Aircraft) InitialMovement brings up.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterEnemies()
        {
            EngineHost.Prefabs["Objects/Missile"] = () =>
            {
                var missile = new GameObject("Missile");
                missile.AddComponent<Rigidbody>().useGravity = false;
                missile.AddComponent<SphereCollider>().isTrigger = true;
                missile.AddComponent<Missile>();
                return missile;
            };
            EngineHost.Prefabs["Objects/LGrenadeTank"] = () => Grenade("LGrenadeTank", 1);
            EngineHost.Prefabs["Objects/HowitzerC"] = () => Grenade("HowitzerC", 1);
            foreach (string wire in new[] { "BarbWire", "BarbWireLeft", "BarbWireCenter", "BarbWireRight" })
                EngineHost.Prefabs["Obstacles/" + wire] = () => Obstacle(wire, "BarbWire", 1);
            EngineHost.Prefabs["Obstacles/TankBlocker"] = () => Obstacle("TankBlocker", "TankBlocker", 0);
            EngineHost.Prefabs["Obstacles/Mine"] = () =>
            {
                var mine = new GameObject("Mine");
                mine.AddComponent<SphereCollider>().isTrigger = true;
                mine.AddComponent<Mine>();
                return mine;
            };
            EngineHost.Prefabs["Obstacles/FireThrower"] = FireThrower;
        }

        /// <summary>A barrier the grid places (GridCtrl): Obstacle with its tag and the trigger the
        /// soldiers walk into, 2 high and nearly a grid cell (2.8) wide, so that neighbours don't
        /// touch; on the "Ignore Raycast" layer, as the shots at the soldiers caught in it pass it.</summary>
        static GameObject Obstacle(string name, string tag, int type)
        {
            var obstacle = new GameObject(name) { tag = tag, layer = 2 };
            var box = obstacle.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(2.6f, 2f, 1f);
            obstacle.AddComponent<Obstacle>().typeOfObj = type;
            return obstacle;
        }

        /// <summary>The squad's flame thrower on a support slot (AutoFireThrower): the flame, its
        /// particles and animator, and the burning trigger (FireWeapon, sparing the player) 2 to 6
        /// ahead of it, on the Ignore Raycast layer.</summary>
        static GameObject FireThrower()
        {
            var thrower = new GameObject("FireThrower");
            var flames = SceneBuilder.Add<AutoFireThrower>(thrower, new Dictionary<string, int> { { "flameObjParticle", 2 } });
            var flame = flames.collider.AddComponent<BoxCollider>();
            flame.isTrigger = true;
            flame.size = new Vector3(2f, 2f, 4f);
            flames.collider.layer = 2;
            flames.collider.AddComponent<FireWeapon>().weponIndex = 1;
            flames.collider.transform.localPosition = new Vector3(0f, 1f, 4f);
            return thrower;
        }

        /// <summary>The enemy kinds' parts in a battle scene (see the top of the file).</summary>
        public static void AddEnemyKinds(EnemyCtrl enemyCtrl, EffectCtrl effects, InitialMovement carriers)
        {
            string[] ragdolls = { "RagDoll", "RagDollWithShield", "squadRagdoll", "RagDollWithGrenade" };
            for (int i = 0; i < ragdolls.Length; i++)
            {
                string name = ragdolls[i];
                effects.effectsPrefab[5 + i] = EngineHost.BuildAsset(() => RagDollBody(name));
            }
            effects.effectsPrefab[11] = EngineHost.BuildAsset(() => RagDollBody("HeavyRagDoll"));
            effects.effectsPrefab[15] = EngineHost.BuildAsset(() => RagDollBody("RiderRagDoll"));
            effects.effectsPrefab[16] = EngineHost.BuildAsset(() => RagDollBody("FireManRagDoll"));
            effects.effectsPrefab[35] = EngineHost.BuildAsset(() => RagDollBody("Creeper"));
            effects.effectsPrefab[36] = EngineHost.BuildAsset(() => RagDollBody("Shambler"));
            effects.effectsPrefab[28] = EngineHost.BuildAsset(RatRagDoll);
            effects.effectsPrefab[25] = EngineHost.BuildAsset(() =>
            {
                var wire = new GameObject("BarbWireAnim");
                wire.AddComponent<DeactivateScript>().aniM = wire.AddComponent<Animator>();
                return wire;
            });

            enemyCtrl.enemyPrefab[8].GetComponent<VehicleEvent>().DestoryTankObj = EngineHost.BuildAsset(() =>
            {
                var wreck = new GameObject("DestroyedTank");
                GameObject smoke = SceneBuilder.Add<DestoryTankScript>(wreck).TankHideEffect;
                smoke.SetActive(false);
                smoke.AddComponent<EffecDeactivateScript>().activeTime = 3;
                return wreck;
            });
            GameObject caught = EngineHost.BuildAsset(() => SquadRagDoll<SquadRagDollNew>());
            enemyCtrl.enemyPrefab[5].GetComponent<MudGolem>().squadPrefab = caught;
            enemyCtrl.enemyPrefab[11].GetComponent<MudGolem>().squadPrefab = caught;

            GameObject player = GameObject.Find("Player");
            new GameObject("4P").transform.position = player != null ? player.transform.position : Vector3.zero;
            new GameObject("StarVampireController").AddComponent<StarVampireAdmin>();
            enemyCtrl.pillarPoint.position = new Vector3(0f, 2.5f, 30f);
            enemyCtrl.starVampirePrefab = EngineHost.BuildAsset(StarVampire);
            enemyCtrl.wingedHorrorPrefab = EngineHost.BuildAsset(() => WingedHorror(false));

            string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            if (scene == "Special_Abbey")
            {
                DummyStarVampire();
                Portal();
                WingedHorror(true);
                ElderGod();
                Dragon();
            }
            else if (scene == "Special_WarFactory")
            {
                carriers.pillboxs = new[] { Pillbox(0, new Vector3(-6f, 6f, 20f)), Pillbox(1, new Vector3(6f, 6f, 20f)) };
            }
        }

        /// <summary>A ragdoll EffectCtrl pools: RagDoll with its animator, a body and a limb that fall.</summary>
        static GameObject RagDollBody(string name)
        {
            var body = new GameObject(name);
            body.AddComponent<Animator>();
            body.AddComponent<Rigidbody>();
            body.AddComponent<CapsuleCollider>();
            var ragDoll = body.AddComponent<RagDoll>();
            var limb = new GameObject("Bind_Spine");
            limb.transform.SetParent(body.transform, false);
            limb.AddComponent<Rigidbody>();
            limb.AddComponent<BoxCollider>();
            SceneBuilder.Fill(ragDoll);
            ragDoll.bloodEffect.SetActive(false);
            ragDoll.burnParticle.gameObject.SetActive(false);
            return body;
        }

        /// <summary>A shot rat's body: AddEffects (type 1, the rat) with its rigidbody, animator and burn.</summary>
        static GameObject RatRagDoll()
        {
            var rat = new GameObject("ratKill");
            rat.AddComponent<Rigidbody>();
            rat.AddComponent<Animator>();
            var effects = rat.AddComponent<AddEffects>();
            effects.typeOfObject = 1;
            SceneBuilder.Fill(effects);
            effects.BurnParticle.SetActive(false);
            return rat;
        }

        /// <summary>The squad member a boss catches: the ragdoll script, its animator, the neck the
        /// chain is thrown to, the rifle it drops and the chain.</summary>
        static GameObject SquadRagDoll<T>() where T : Component
        {
            var body = new GameObject("SquadRagDoll");
            body.AddComponent<Animator>();
            body.AddComponent<Rigidbody>();
            foreach (string part in new[] { "Bind_Neck", "Lee_Enfield" })
            {
                var go = new GameObject(part);
                go.transform.SetParent(body.transform, false);
                go.AddComponent<Rigidbody>();
            }
            body.transform.Find("Bind_Neck").localPosition = new Vector3(0f, 1.5f, 0f);
            SceneBuilder.Add<T>(body);
            return body;
        }

        static GameObject Waypoint(Transform parent, string name, Vector3 position, string tag = "Untagged")
        {
            var point = new GameObject(name) { tag = tag };
            point.transform.SetParent(parent, false);
            point.transform.localPosition = position;
            point.AddComponent<MeshRenderer>();
            return point;
        }

        static void BossSlider(Component boss, out Slider slider, out Text text)
        {
            var bar = new GameObject("EnemySlider") { tag = "EHealthSlider" };
            bar.transform.SetParent(boss.transform, false);
            slider = bar.AddComponent<Slider>();
            bar.AddComponent<Animator>();
            text = new GameObject("HealthText").AddComponent<Text>();
            text.transform.SetParent(bar.transform, false);
        }

        /// <summary>The star vampire: its body (child 0, the animator and the animation-event relay),
        /// the ray point it looks ahead from, its health bar, blood, and the portal it hops through,
        /// whose flare (StarFlare) lights up.</summary>
        static GameObject StarVampire()
        {
            var root = new GameObject("StarVampire") { tag = "StarVamire" };
            root.AddComponent<BoxCollider>();
            root.AddComponent<Rigidbody>().useGravity = false;
            var body = new GameObject("Body");
            body.transform.SetParent(root.transform, false);
            body.AddComponent<AnimationEvents>();
            var controller = root.AddComponent<StarVampireController>();
            controller.speed = 5f;
            controller.floatLineSwitchingTimeGap = 10f;
            BossSlider(root.transform, out controller.healthSlider, out controller.EnemyHelathText);
            SetSerialized(controller, "starVampirePortal", EngineHost.BuildAsset(() =>
            {
                var portal = new GameObject("StarVampirePortal");
                SceneBuilder.Add<StarFlare>(portal, new Dictionary<string, int> { { "fireParticle", 1 } }).spotLight.range = 0f;
                return portal;
            }));
            SceneBuilder.Fill(controller);
            return root;
        }

        /// <summary>The star vampire's fly-in: it spins its body along its waypoints, then EnemyCtrl
        /// makes the star vampire at the pillar.</summary>
        static void DummyStarVampire()
        {
            var root = new GameObject("DummyStarVampire");
            root.transform.position = new Vector3(0f, 15f, 60f);
            root.AddComponent<TrailRenderer>();
            var body = new GameObject("StarVampire");
            body.transform.SetParent(root.transform, false);
            var dummy = SceneBuilder.Add<DummyStarVampire>(root);
            dummy.speed = 10f;
            dummy.approachDistance = 0.5f;
            Transform path = root.transform.Find("WayPointsTransformParent");
            foreach (Vector3 point in new[] { new Vector3(0f, 15f, 60f), new Vector3(0f, 10f, 45f), new Vector3(0f, 4f, 32f) })
                Waypoint(path, "Point", point - root.transform.position);
        }

        /// <summary>The ruins' portal: its sky (ShowPortal, shown by enablePortalSky) and the energy
        /// it gives off (PortalCtrl), both hidden at the start.</summary>
        static void Portal()
        {
            var portal = SceneBuilder.Root<PortalCtrl>("Portal");
            portal.energyObj.SetActive(false);
            SceneBuilder.Add<ShowPortal>(portal.gameObject).portal.SetActive(false);
        }

        /// <summary>The winged horror, or its fly-in (isDumbHorror, flying its path backwards): the
        /// animator child that relays the spit event, the tail, the mouth, the health bar, and its
        /// waypoints: the circling ones (the last is the strike point, the fifth and the eleventh
        /// where it decides), the dive down on the left and up on the right, whose first leg it
        /// takes in a curve.</summary>
        static GameObject WingedHorror(bool dumb)
        {
            var root = new GameObject(dumb ? "DumbWingedHorror" : "WingedHorror") { tag = "WingedHorror" };
            root.transform.position = new Vector3(0f, 12f, 30f);
            root.AddComponent<TrailRenderer>();
            var body = new GameObject("Body");
            body.transform.SetParent(root.transform, false);
            body.AddComponent<AnimationEventHandlerWH>();
            var tail = new GameObject("Tail") { tag = "WingedHorror" };
            tail.transform.SetParent(root.transform, false);
            tail.AddComponent<BoxCollider>().isTrigger = true;
            tail.AddComponent<WingedHorrorTail>();
            var controller = root.AddComponent<WingedHorrorController>();
            SetSerialized(controller, "isDumbHorror", dumb);
            controller.speed = 10f;
            controller.rotationSpeed = 2f;
            // A swoop each third decision, which falls on either side in turn: a squad standing on
            // one side only (the right, slots 0-3) is reached too.
            controller.maxRoundsBeforeAttack = 2;
            controller.Direction = dumb ? 1 : 0;
            BossSlider(root.transform, out controller.healthSlider, out _);
            SceneBuilder.Fill(controller);
            Transform path = root.transform.Find("WayPointsTransformParent");
            for (int i = 0; i < 12; i++)
            {
                float angle = i * Mathf.PI / 5f;
                string tag = i == 4 ? "MakeADecision" : i == 10 ? "MakeBDecision" : "Untagged";
                Waypoint(path, "Point" + i, new Vector3(12f * Mathf.Sin(angle), 0f, 8f * Mathf.Cos(angle)), tag);
            }
            for (int i = 0; i < 4; i++)
            {
                Waypoint(path, "Down" + i, new Vector3(-8f + i, -0.5f * i, -10f - 5f * i), i == 0 ? "turn" : "Untagged");
                Waypoint(path, "Up" + i, new Vector3(8f - i, -0.5f * i, -10f - 5f * i), i == 0 ? "rightTurn" : "Untagged");
            }
            return root;
        }

        /// <summary>The Elder God right of the centre lane, on the side of the squad's slots 0-3 (it
        /// takes the members on its own side): its animator child that relays the attack events
        /// (EventsHandleEG), the hand it carries a squad member in, the squad ragdoll it snaps into
        /// that hand, its health bar.</summary>
        static void ElderGod()
        {
            var root = new GameObject("ElderGod") { tag = "ElderGod" };
            root.transform.position = new Vector3(4f, 0f, 40f);
            root.AddComponent<Rigidbody>().isKinematic = true;
            root.AddComponent<BoxCollider>();
            var body = new GameObject("Body");
            body.transform.SetParent(root.transform, false);
            var animator = body.AddComponent<Animator>();
            body.AddComponent<EventsHandleEG>();
            var controller = root.AddComponent<ElderGodController>();
            controller.speed = 3;
            controller.squadPrefab = EngineHost.BuildAsset(() => SquadRagDoll<SquadRagDoll>());
            controller.squadPrefab.GetComponent<SquadRagDoll>().ragdolType = 1;
            SetSerialized(controller, "ElderGodAnimator", animator);
            BossSlider(root.transform, out controller.healthSlider, out _);
            SceneBuilder.Fill(controller);
            controller.handEnd.localPosition = new Vector3(1f, 6f, -2f);
            controller.ColliderObj.SetActive(false);
        }

        /// <summary>The dragon circling above the ruins: its body (the bite animator, the gas), the
        /// centre it circles, the point where it turns to dive, the squad line it dives at and the
        /// point it flies back to.</summary>
        static void Dragon()
        {
            var center = new GameObject("DragonCenter").transform;
            center.position = new Vector3(0f, 10f, 30f);
            var root = new GameObject("Dragon");
            root.transform.position = new Vector3(6f, 10f, 30f);
            var body = new GameObject("DragonBody");
            body.transform.SetParent(root.transform, false);
            var bite = body.AddComponent<DragonAnimEvent>();
            bite.dragonAnimator = body.AddComponent<Animator>();
            var gas = SceneBuilder.Add<DragonEvent>(body);
            gas.dragonObjAnimator = bite.dragonAnimator;
            gas.center = center;
            var moves = root.AddComponent<DragonMoves>();
            moves.radius = 6f;
            moves.objRoot = root;
            moves.dragonObj = body;
            moves.upDown = body;
            moves.center = center;
            moves.rotateMe = new GameObject("DragonShadow");
            moves.turnToAttack = new GameObject("DragonTurn").transform;
            moves.turnToAttack.position = new Vector3(0f, 10f, 24f);
            moves.targetLocation = new GameObject("DragonTarget").transform;
            moves.targetLocation.position = new Vector3(0f, 1f, 2f);
            moves.lookMe = moves.targetLocation;
            moves.randomBack = new GameObject("DragonBack").transform;
            moves.randomBack.position = new Vector3(10f, 14f, 45f);
        }

        /// <summary>A pillbox gun (Aircraft), off until InitialMovement brings it up: type 0 fires at
        /// the enemies, type 1 at the squad.</summary>
        static GameObject Pillbox(int type, Vector3 position)
        {
            var pillbox = new GameObject("PillBox" + type);
            pillbox.transform.position = position;
            var gun = pillbox.AddComponent<Aircraft>();
            gun.typeOfObj = type;
            SceneBuilder.Fill(gun);
            pillbox.SetActive(false);
            return pillbox;
        }

        /// <summary>Sets a private serialized field, as a scene file does.</summary>
        internal static void SetSerialized(Component target, string field, object value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
