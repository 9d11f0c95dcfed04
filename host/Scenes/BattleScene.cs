// The battle scenes (Std_Env_*, Special_*, ENV_FarmHouse2): this file builds the core objects;
// the squad (BattleScene.Squad.cs), the player (BattleScene.Player.cs) and the end page
// (BattleScene.End.cs) add theirs after it. The core: the object tagged "EnemyCtrl" holding GameCtrl,
// EnemyCtrl, InitialMovement, GridCtrl, CallXML (with the level's WaveEditor), EffectCtrl and
// InPutCtrl; the GameData holder; the nine enemy slots, lanes 2.8 apart as the grid's columns (0 the
// centre, 1-4 to the right, 5-8 to the left; spawn points 40 ahead, target points in the trench 1.5
// behind the squad's line, each with its trigger into the trench) and the enemy prefabs EnemyCtrl
// clones, one a type; the carrier prefab InitialMovement clones for each slot. The other enemy
// kinds' parts come from Prefabs.AddEnemyKinds.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class BattleScene
    {
        public static GameCtrl gameCtrl;
        public static EnemyCtrl enemyCtrl;
        public static InPutCtrl input;
        public static GameObject dataHolder;

        public static void Build()
        {
            SceneBuilder.Root<StoreJson>();
            dataHolder = SceneBuilder.Root<GameData>("GameData").gameObject;

            var root = new GameObject("GameCtrl") { tag = "EnemyCtrl" };
            gameCtrl = SceneBuilder.Add<GameCtrl>(root);
            gameCtrl.dataObj = dataHolder;
            SceneBuilder.Add<GridCtrl>(root);

            var xml = SceneBuilder.Add<CallXML>(root);
            xml.dataObj = dataHolder;
            xml.WaveEditorObj = new GameObject("WaveEditor");
            Prefabs.AddWaveEditor(xml.WaveEditorObj);

            var effects = SceneBuilder.Add<EffectCtrl>(root);
            effects.camShake.gameObject.name = "CamRootForShake";

            input = SceneBuilder.Add<InPutCtrl>(root);
            input.SoundObj.AddComponent<AudioSource>();
            foreach (UnityEngine.UI.Text text in input.textInUI) text.gameObject.AddComponent<RectTransform>();

            enemyCtrl = SceneBuilder.Add<EnemyCtrl>(root, new Dictionary<string, int> {
                { "spawnPoint", 9 }, { "targetPoint", 9 }, { "enemyPrefab", 13 } });
            for (int slot = 0; slot < 9; slot++)
            {
                float x = slot <= 4 ? 2.8f * slot : -2.8f * (slot - 4);
                enemyCtrl.spawnPoint[slot].position = new Vector3(x, 0f, 40f);
                // In the trench, behind the squad's line (z 0): a zombie's ray towards it meets the
                // squad member in the lane.
                enemyCtrl.targetPoint[slot].position = new Vector3(x, 0f, -1.5f);
                // The lane's way into the trench: its trigger ("Tunnel") lets the enemy through;
                // behind the squad member (the rats climb on him before it), narrow, low (the
                // missiles and grenades fly over it), on the Ignore Raycast layer (shots pass it).
                var tunnel = new GameObject("Tunnel") { tag = "Tunnel", layer = 2 };
                tunnel.transform.SetParent(enemyCtrl.targetPoint[slot], false);
                tunnel.transform.localPosition = new Vector3(0f, -1f, 0f);
                var way = tunnel.AddComponent<BoxCollider>();
                way.isTrigger = true;
                way.size = new Vector3(0.2f, 2.4f, 1f);
            }
            string[] soldiers = { "Rifleman", "Grenadier", "Shield", "Heavy", "Rider", null, "FireMan" };
            for (int type = 0; type < soldiers.Length; type++)
            {
                if (soldiers[type] == null) continue;
                string name = soldiers[type];
                bool heavy = type == 3;
                enemyCtrl.enemyPrefab[type] = EngineHost.BuildAsset(() => Soldier(name, heavy));
            }
            enemyCtrl.enemyPrefab[12] = EngineHost.BuildAsset(() => Soldier("PillboxHeavy", true));
            enemyCtrl.enemyPrefab[5] = EngineHost.BuildAsset(() => Golem("Golem", 0));
            enemyCtrl.enemyPrefab[11] = EngineHost.BuildAsset(() => Golem("Leech", 1));
            enemyCtrl.enemyPrefab[7] = EngineHost.BuildAsset(Rat);
            enemyCtrl.enemyPrefab[8] = EngineHost.BuildAsset(Tank);
            enemyCtrl.enemyPrefab[9] = EngineHost.BuildAsset(() => Zombie("Shambler"));
            enemyCtrl.enemyPrefab[10] = EngineHost.BuildAsset(() => Zombie("Creeper"));

            var carriers = SceneBuilder.Add<InitialMovement>(root, new Dictionary<string, int> { { "pillboxs", 0 }, { "helpersPrefab", 1 } });
            carriers.helpersPrefab[0] = EngineHost.BuildAsset(Carrier);

            AddSquad();
            AddPlayer();
            AddEndPage();
            Prefabs.AddEnemyKinds(enemyCtrl, effects, carriers);

            enemyCtrl.playerPoint = GameObject.Find("Player").transform;
        }

        static partial void AddSquad();
        static partial void AddPlayer();
        static partial void AddEndPage();

        /// <summary>The enemy's health bar: a slider (with its animator) and the health text.</summary>
        static void HealthBar(GameObject body, out UnityEngine.UI.Slider slider, out UnityEngine.UI.Text text)
        {
            var bar = new GameObject("EnemySlider") { tag = "EHealthSlider" };
            bar.transform.SetParent(body.transform, false);
            bar.transform.localPosition = new Vector3(0f, 2.2f, 0f);
            slider = bar.AddComponent<UnityEngine.UI.Slider>();
            bar.AddComponent<Animator>();
            text = new GameObject("HealthText").AddComponent<UnityEngine.UI.Text>();
            text.transform.SetParent(bar.transform, false);
        }

        static Transform Gun(GameObject body)
        {
            var gun = new GameObject("Gun") { tag = "Weapon" };
            gun.transform.SetParent(body.transform, false);
            gun.transform.localPosition = new Vector3(0.2f, 1.4f, 0.6f);
            var tip = new GameObject("Tip");
            tip.transform.SetParent(gun.transform, false);
            tip.transform.localPosition = new Vector3(0f, 0f, 0.8f);
            return gun.transform;
        }

        static GameObject Body(string name, string tag)
        {
            var body = new GameObject(name) { tag = tag };
            body.AddComponent<Animator>();
            body.AddComponent<Rigidbody>();
            body.AddComponent<CapsuleCollider>();
            SceneBuilder.Add<EnemyValues>(body);
            return body;
        }

        /// <summary>A soldier: EnemyEvent with its health bar, gun and the climber it rides out of a
        /// trench (an animator holding the seat it is parented under); his body (1.5 high, from his
        /// feet) and his head above it (tagged "EHead", as the gun's headshot reads it) are what
        /// rays meet.</summary>
        static GameObject Soldier(string name, bool heavy)
        {
            var body = Body(name, heavy ? "Heavy" : "EnemyObj");
            var trunk = body.GetComponent<CapsuleCollider>();
            trunk.center = new Vector3(0f, 0.75f, 0f);
            trunk.height = 1.5f;
            trunk.radius = 0.3f;
            var head = new GameObject("Head") { tag = "EHead" };
            head.transform.SetParent(body.transform, false);
            head.transform.localPosition = new Vector3(0f, 1.7f, 0f);
            head.AddComponent<SphereCollider>().radius = 0.15f;
            Gun(body);
            var enemy = body.AddComponent<EnemyEvent>();
            HealthBar(body, out enemy.healthSlider, out enemy.EnemyHelathText);
            enemy.otherEPrefabs = EngineHost.BuildAsset(Carrier);
            return body;
        }

        static GameObject Zombie(string name)
        {
            var body = Body(name, "EnemyObj");
            Gun(body);
            new GameObject("LegColider").transform.SetParent(body.transform, false);
            var zombie = body.AddComponent<ZEnEvent>();
            HealthBar(body, out zombie.healthSlider, out zombie.EnemyHelathText);
            return body;
        }

        static GameObject Rat()
        {
            var body = Body("Rat", "Rat");
            var rat = body.AddComponent<RatEvents>();
            SceneBuilder.Fill(rat, new Dictionary<string, int> { { "ratSounds", 4 } });
            return body;
        }

        static GameObject Tank()
        {
            var body = Body("Tank", "Bose");
            Gun(body);
            var flash = new GameObject("GunFlash") { tag = "GunFlash" };
            flash.AddComponent<Animator>();
            flash.transform.SetParent(body.transform, false);
            var tank = body.AddComponent<VehicleEvent>();
            HealthBar(body, out tank.healthSlider, out tank.EnemyHelathText);
            SceneBuilder.Fill(tank);
            return body;
        }

        /// <summary>The mud golem (typeOfEnemy 0) or the leech (1), tagged as the guns and blasts
        /// that hit it look for; the leech's three gas emitters (its gas, its end gas, the gas of
        /// its catch).</summary>
        static GameObject Golem(string name, int typeOfEnemy)
        {
            var body = Body(name, typeOfEnemy == 0 ? "MudGolem" : "LeechObj");
            var golem = body.AddComponent<MudGolem>();
            golem.typeOfEnemy = typeOfEnemy;
            HealthBar(body, out golem.healthSlider, out golem.EnemyHelathText);
            SceneBuilder.Fill(golem, new Dictionary<string, int> { { "soundEffects", 4 }, { "leechGasEmitter", 3 }, { "rendLeech", 2 } });
            return body;
        }

        /// <summary>The carrier a slot's enemy rides in on (EnemyMoveParent), or the climber a soldier
        /// rides out of a trench: an animator and the seat (child 0) the enemy is parented under.</summary>
        static GameObject Carrier()
        {
            var carrier = new GameObject("EnemyCarrier");
            carrier.AddComponent<Animator>();
            new GameObject("Seat").transform.SetParent(carrier.transform, false);
            SceneBuilder.Add<EnemyMoveParent>(carrier);
            return carrier;
        }
    }
}
