// Scene 15 (Prototypes), which no call loads (`load 15` opens it, as the editor does): the scripts
// whose code names no scene of the list. The GameManager loop (GameManager joined to SMCtrl and
// ENCtrl, each cloning its character: Health with its bar, Wepon with the gun tip "Weapon" and flash
// "GunFlash", AnimatorEvents), the water (WaterBase with Displace, GerstnerDisplace and
// SpecularLighting lit by the sun), the menu camera (CamMoveUpDated), the sign that faces the
// camera at "Player/MovePlayer/CamRoot/Main Camera" (CamLookAt), the scrolling textures
// (TextureScroll, ExampleClass), the wire drawn through its points (LineRenderWithPositions), the
// shootable box, and the small prototypes: the board game (MyMove, ten by ten squares and a
// token), the walker (TestMove), the cannon (TestScript, its shell), the tilting 2D gun
// (NewBehaviourScript, its bullet), the rat walking to its target (UI_RatObj) and sample; the
// player's Finger presses the mouse for the cannon, the gun and the walker.
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Water;

namespace Host
{
    public static partial class PrototypesScene
    {
        public static void Build()
        {
            GameManagerLoop();
            Water();
            SceneBuilder.Root<Finger>();

            SceneBuilder.Root<CamMoveUpDated>("MenuCamera");
            Transform head = new GameObject("Player").transform;
            foreach (string part in new[] { "MovePlayer", "CamRoot", "Main Camera" })
                head = new GameObject(part) { transform = { parent = head } }.transform;
            head.position = new Vector3(0f, 5f, -10f);
            SceneBuilder.Root<CamLookAt>("Sign");

            var mud = new GameObject("Mud");
            mud.AddComponent<MeshRenderer>();
            var scroll = mud.AddComponent<TextureScroll>();
            scroll.isXdirection = true;
            scroll.x = 0.5f;
            scroll.y = 0.25f;
            new GameObject("Belt").AddComponent<MeshRenderer>().gameObject.AddComponent<ExampleClass>();
            new GameObject("Wire").AddComponent<LineRenderWithPositions>().positions =
                new[] { Point("Post0", 0f, 0f, 0f), Point("Post1", 1f, 2f, 3f), Point("Post2", 4f, 5f, 6f) };
            new GameObject("Box").AddComponent<BoxCollider>().gameObject.AddComponent<ShootableBox>();

            var board = new GameObject("Board").AddComponent<MyMove>();
            board.gridPositions = new Transform[100];
            for (int i = 0; i < 100; i++) board.gridPositions[i] = Point("Square" + i, i % 10 * 0.2f, i / 10 * 0.2f, 0f); // a square each 0.2 s at the token's speed
            board.playerIcons = new[] { new GameObject("Token") };

            new GameObject("Walker").AddComponent<TestMove>();
            new GameObject("Cannon").AddComponent<TestScript>().sampleObj = EngineHost.BuildAsset(() => new GameObject("Shell", typeof(Rigidbody)));
            var tilt = new GameObject("Tilt").AddComponent<NewBehaviourScript>();
            tilt.zAngleTarget = 90f;
            tilt.secondsToLerp = 1f;
            tilt.bulletPrefab = EngineHost.BuildAsset(() => new GameObject("Bullet", typeof(Rigidbody2D))).GetComponent<Rigidbody2D>();
            new GameObject("Rat").AddComponent<UI_RatObj>().targetObj = Point("RatTarget", 3f, 0f, 4f);
            new GameObject("Sample").AddComponent<sample>();
        }

        static Transform Point(string name, float x, float y, float z)
        {
            return new GameObject(name) { transform = { position = new Vector3(x, y, z) } }.transform;
        }

        /// <summary>GameManager with the squad (SMCtrl, one member at the trench) and the enemies
        /// (ENCtrl, one 30 ahead walking to 2 short of the squad), each cloning its character.</summary>
        static void GameManagerLoop()
        {
            var one = new Dictionary<string, int> { { "smPrefabs", 1 }, { "smPosition", 1 }, { "ENPosition", 1 }, { "enPrefabs", 1 }, { "ENPositions", 1 }, { "targetPositions", 1 } };
            var sm = SceneBuilder.Add<SMCtrl>(new GameObject("SMCtrl"), one);
            sm.smPrefabs[0] = EngineHost.BuildAsset(() => Character("SM"));
            sm.ENPosition[0].position = new Vector3(0f, 0f, 30f);
            var en = SceneBuilder.Add<ENCtrl>(new GameObject("ENCtrl"), one);
            en.enPrefabs[0] = EngineHost.BuildAsset(() => Character("EN"));
            en.ENPositions[0].position = new Vector3(0f, 0f, 30f);
            en.targetPositions[0].position = new Vector3(0f, 0f, 2f);
            var manager = new GameObject("GameManager").AddComponent<GameManager>();
            manager.smCtrlObj = sm.gameObject;
            manager.enCtrlObj = en.gameObject;
        }

        /// <summary>A fighter: animator, collider of a man's height, Health (its bar counts 0 to
        /// 10), Wepon with its tracer, AnimatorEvents, and the gun tip with its audio and flash.</summary>
        static GameObject Character(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<Animator>();
            var box = go.AddComponent<BoxCollider>();
            box.center = new Vector3(0f, 0.9f, 0f);
            box.size = new Vector3(1f, 1.8f, 1f);
            Health health = SceneBuilder.Add<Health>(go);
            health.healthSlider.maxValue = 10;
            health.healthSlider.gameObject.AddComponent<Animator>();
            SceneBuilder.Add<Wepon>(go);
            go.AddComponent<AnimatorEvents>();
            var tip = new GameObject("GunTip") { tag = "Weapon" };
            tip.transform.SetParent(go.transform, false);
            tip.transform.localPosition = new Vector3(0f, 1f, 0.5f);
            tip.AddComponent<AudioSource>();
            new GameObject("Flash") { tag = "GunFlash" }.transform.SetParent(tip.transform, false);
            return go;
        }

        /// <summary>The lake (Displace) and the sea (GerstnerDisplace), the sea's light from the sun.</summary>
        static void Water()
        {
            new GameObject("Lake").AddComponent<Displace>();
            var sea = new GameObject("Sea");
            sea.AddComponent<GerstnerDisplace>();
            var sun = new GameObject("Sun");
            sun.AddComponent<Light>();
            sun.transform.rotation = Quaternion.Euler(50f, 30f, 0f);
            sea.AddComponent<SpecularLighting>().specularLight = sun.transform;
        }
    }
}
