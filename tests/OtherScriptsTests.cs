// The other scripts (JOBS.md X1-X5) run through frames and the stand-in's input: the cameras a
// scene holds in that scene, the others in the Empty scene on objects made as a scene makes them.
using System;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

namespace Tests
{
    public class OtherScriptsTests
    {
        internal static GameRun Start()
        {
            var run = new GameRun();
            run.Run("frames 2");
            UnityEngine.SceneManagement.SceneManager.LoadScene("Empty");
            run.Run("frames 1");
            Input.Axes.Clear();
            Physics.RaycastHandler = null;
            return run;
        }

        /// <summary>An object holding the component, its fields filled and set before it wakes.</summary>
        internal static T Spawn<T>(string name, Action<T> setup = null) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            T c = SceneBuilder.Add<T>(go);
            setup?.Invoke(c);
            go.SetActive(true);
            return c;
        }

        static Transform Point(float x, float y, float z)
        {
            return new GameObject("Point") { transform = { position = new Vector3(x, y, z) } }.transform;
        }

        static T Asset<T>(string name) where T : Component
        {
            return EngineHost.BuildAsset(() => new GameObject(name, typeof(T))).GetComponent<T>();
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        static void Drag(float dx, float dy, float x = 300f, float y = 500f, TouchPhase phase = TouchPhase.Moved)
        {
            Input.Touches.Clear();
            Input.Touches.Add(new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), deltaTime = 0.1f });
            EngineHost.Frame();
            Input.Touches.Clear();
        }

        static void Swipe(float from, float to, float y)
        {
            Drag(0, 0, from, y, TouchPhase.Began);
            Drag(to - from, 0, to, y);
            Drag(0, 0, to, y, TouchPhase.Ended);
        }

        // ---- X1: the GameManager loop ----

        static GameObject Character(string name)
        {
            return EngineHost.BuildAsset(() =>
            {
                var go = new GameObject(name);
                go.AddComponent<Animator>();
                go.AddComponent<BoxCollider>();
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
            });
        }

        static GameManager Manager()
        {
            SMCtrl sm = Spawn<SMCtrl>("SMCtrl", c => { c.smPrefabs = new[] { Character("SM") }; c.smPosition = new[] { Point(0, 0, 0) }; c.ENPosition = new[] { Point(0, 0, 30) }; });
            ENCtrl en = Spawn<ENCtrl>("ENCtrl", c => { c.enPrefabs = new[] { Character("EN") }; c.ENPositions = new[] { Point(0, 0, 30) }; c.targetPositions = new[] { Point(0, 0, 2) }; });
            return Spawn<GameManager>("GameManager", g => { g.smCtrlObj = sm.gameObject; g.enCtrlObj = en.gameObject; });
        }

        [Fact]
        public void GameManagerLoopMovesAimsShootsAndKills()
        {
            using (var run = Start())
            {
                GameManager.instance = null;
                Manager();
                GameObject squad = GameObject.Find("SM(Clone)"), enemy = GameObject.Find("EN_0");
                Assert.Contains("Call from wepon 1", run.Run("wait 2"));
                Assert.InRange(enemy.transform.position.z, 26.5f, 27.5f); // 1.5 units a second toward its goal
                Assert.True(squad.GetComponent<Animator>().GetBool("Shoot"));

                // The shoot animation's event fires the gun; the enemy walks in its line of fire.
                Physics.RaycastHandler = ray => new RaycastHit { collider = enemy.GetComponent<Collider>(), distance = 27f };
                var events = squad.GetComponent<AnimatorEvents>();
                events.ShootNow(0);
                Health enemyHealth = enemy.GetComponent<Health>();
                Assert.Equal(9f, enemyHealth.healthSlider.value);
                Assert.True(squad.GetComponent<Wepon>().lineRender.enabled);
                run.Run("frames 4");
                Assert.False(squad.GetComponent<Wepon>().lineRender.enabled); // the tracer shows 0.07 s

                for (int shot = 2; shot <= 16; shot++) { events.ShootNow(0); EngineHost.Frame(); }
                Assert.True(enemy.activeSelf);
                int mark = run.Output.Length;
                events.ShootNow(0);
                Assert.False(enemy.activeSelf);
                Assert.False(squad.GetComponent<Animator>().GetBool("MyTarget"));
                Assert.Contains("Call from wepon 5", run.Output.Substring(mark));

                Assert.Contains("Unpause", run.Run("tap GameManager.callUIAction 1"));
                Physics.RaycastHandler = null;
            }
        }

        [Fact]
        public void SecondGameManagerIsDestroyedBeforeItSpawnsAndGrenadesKill()
        {
            using (var run = Start())
            {
                GameManager.instance = null;
                GameManager first = Manager();
                Manager();
                run.Run("frames 2");
                Assert.Same(first, GameManager.instance);
                Assert.Single(UnityEngine.Object.FindObjectsOfType<Health>(), h => h.name == "EN_0");
                Assert.Single(UnityEngine.Object.FindObjectsOfType<Health>(), h => h.name == "SM(Clone)");

                GameObject enemy = GameObject.Find("EN_0"); // a grenade's trigger kills and stops the march
                enemy.SendMessage("OnTriggerEnter", new GameObject("Grenade") { tag = "Grenade" }.AddComponent<SphereCollider>());
                Assert.False(enemy.activeSelf);
                float z = enemy.transform.position.z;
                run.Run("wait 1");
                Assert.Equal(z, enemy.transform.position.z);
            }
        }

        // ---- X2: cameras and gestures ----

        static void Load(GameRun run, string scene)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            run.Run("frames 2");
        }

        [Fact]
        public void SceneCamerasFollowTouchDragsWithinTheirLimits()
        {
            using (var run = Start())
            {
                Load(run, "Hospital");
                Transform ward = CameraInHospital.CamScript.transform;
                Drag(100, 0);
                Assert.Equal(0f, ward.localEulerAngles.y, 3); // input waits 1.5 s
                run.Run("wait 1.5");
                for (int i = 0; i < 10; i++) Drag(100, 0);
                Assert.Equal(20f, ward.localEulerAngles.y, 1);

                Load(run, "Store");
                Transform store = CameraInStore.CamScript.transform;
                run.Run("tap CameraInStore.StopCameraFn");
                Drag(10, 0);
                Assert.Equal(0f, store.localEulerAngles.y, 3); // still while the camera animates
                run.Run("tap CameraInStore.BoveCameraFn");
                Drag(10, 0);
                Assert.Equal(1.997f, store.localEulerAngles.y, 2);
                Drag(10, 0, 1200f, 100f); // the shoot button's corner
                Assert.Equal(1.997f, store.localEulerAngles.y, 2);
                run.Run("tap CameraInStore.CamReset");
                Assert.Equal(0f, store.localEulerAngles.y, 3);

                Load(run, "StoreSubCategory_Ref");
                CameraInSubCatStore sub = CameraInSubCatStore.SubCatCamScript;
                for (int i = 0; i < 10; i++) Drag(100, 0);
                Assert.Equal((PlayerPrefs.GetInt("GunType") == 1 ? 0.2f : 0.18f) * 36f, sub.transform.localEulerAngles.y, 1);
                sub.touchEnabled = false; // as a machine gun's upgrade view hands over
                CamMove orbit = sub.GetComponent<CamMove>();
                orbit.GunTarget[0] = Point(0, 0, 3); // the gun on show
                orbit.enabled = true;
                Drag(50, 0);
                Assert.Equal(orbit.xMin, orbit.transform.eulerAngles.y, 2); // clamped into its yaw range
                Assert.Equal(orbit.distance, Vector3.Distance(orbit.transform.position, orbit.target.position), 3);
                Drag(400, 0);
                Assert.Equal(orbit.xMax, orbit.transform.eulerAngles.y, 2);

                Load(run, "UI_Trench");
                CameraScroll scroll = UnityEngine.Object.FindObjectOfType<CameraScroll>();
                run.Run("tap CameraScroll.scrollAction 1");
                Drag(-100, 0);
                Assert.True(scroll.scrollObj.transform.localPosition.x < -0.1f);
                run.Run("tap CameraScroll.scrollAction 0", "wait 1");
                Assert.Equal(Vector3.zero, scroll.scrollObj.transform.localPosition);
                LoadOutCtrl loadout = UnityEngine.Object.FindObjectOfType<LoadOutCtrl>();
                Spawn<CamCtrlEvents>("LoadOutCam", c => c.LoadOutCtrlScript = loadout);
                run.Run("tap CamCtrlEvents.EndAnim"); // the loadout camera's animation event
                Assert.True(loadout.PlayerCam.GetBool("click1"));

                Load(run, "Map");
                PlayerPrefs.SetInt("MapTut", 3);
                run.Run("tap MapCameraEvents.eventCall 1"); // the camera animation's event
                Assert.Equal("0", run.Run("pref MapTut"));
            }
        }

        [Fact]
        public void FreeCamerasLookOrbitAndPan()
        {
            using (var run = Start())
            {
                CamMoveUpDated updated = Spawn<CamMoveUpDated>("MenuCam");
                EngineHost.Frame();
                Drag(1, 0);
                Assert.True(Vector3.Distance(new Vector3(23f, 5.868f, 0f), updated.transform.localEulerAngles) < 0.01f); // half way to 12 degrees

                Transform head = new GameObject("Player").transform;
                foreach (string part in new[] { "MovePlayer", "CamRoot", "Main Camera" })
                    head = new GameObject(part) { transform = { parent = head } }.transform;
                head.position = new Vector3(0, 5, -10);
                CamLookAt looker = Spawn<CamLookAt>("Sign");
                EngineHost.Frame();
                Assert.True(Vector3.Angle(looker.transform.forward, head.position) < 0.1f);

                Camera cam = null;
                MoveObjectOnScreen mover = Spawn<MoveObjectOnScreen>("UICamera", c =>
                {
                    c.tag = "MainCamera";
                    Set(c, "UICamera", cam = c.gameObject.AddComponent<Camera>());
                    Set(c, "LocalCamera", c.gameObject);
                    c.speed = c.speedControlFactor = 1f;
                });
                CameraPan pan = SceneBuilder.Add<CameraPan>(mover.gameObject);
                GameObject go = mover.gameObject;
                EngineHost.Frame();

                cam.fieldOfView = 40f;
                Drag(30, 0);
                Assert.Equal(-1f, go.transform.localPosition.x, 3); // one finger pans against the drag
                Drag(-3000, 0);
                Assert.Equal(10f, go.transform.localPosition.x, 3); // kept within the limit

                run.Run("tap CameraPan.MovePosition 4");
                Assert.Equal(4f, go.transform.localPosition.y, 3);
                pan.isSwipeDisabled = true;
                pan.backToOrginal = true;
                run.Run("wait 3");
                Assert.True(go.transform.localPosition.y < 0.2f && cam.fieldOfView > 59f); // eased back

                pan.backToOrginal = false;
                pan.isSwipeDisabled = false;
                cam.fieldOfView = 60f;
                Drag(3, 0);
                Assert.Equal(Vector3.zero, go.transform.localPosition); // fully zoomed out, centred
            }
        }

        [Fact]
        public void GesturesReportSwipesAndDoubleTaps()
        {
            using (var run = Start())
            {
                SwipeAction swipe = Spawn<SwipeAction>("Swipe");
                var seen = new System.Collections.Generic.List<int>();
                swipe.swipe0 += seen.Add;
                run.Run("tap SwipeAction.setSwipeStatus 0 1");
                Swipe(800, 300, 400);
                Assert.Empty(seen); // enabled only after 0.4 s
                run.Run("wait 0.4");
                Swipe(800, 300, 400);
                Swipe(500, 1000, 400);
                Assert.Equal(new[] { 1, 0 }, seen);
                run.Run("tap SwipeAction.setSwipeStatus 1 1"); // the bottom strip is blocked
                Swipe(800, 300, 100);
                Assert.Equal(2, seen.Count);

                DoubleTap tap = Spawn<DoubleTap>("DoubleTap");
                Drag(0, 0, 500f, 500f, TouchPhase.Began);
                run.Run("wait 0.6");
                Drag(0, 0, 500f, 500f, TouchPhase.Began);
                Assert.Equal("", tap.TestText.text); // too far apart
                EngineHost.Frame();
                Drag(0, 0, 500f, 500f, TouchPhase.Began);
                Assert.Equal(" Dubble tap", tap.TestText.text);
            }
        }

        // ---- X3: water ----

        [Fact]
        public void WaterScriptsSetTheirShaderValues()
        {
            using (var run = Start())
            {
                Displace displace = new GameObject("Water").AddComponent<Displace>();
                Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
                displace.enabled = false;
                Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
                new GameObject("Sea").AddComponent<GerstnerDisplace>();
                Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));

                Transform sun = Point(0, 10, 0);
                sun.rotation = Quaternion.Euler(50f, 30f, 0f);
                SpecularLighting specular = Spawn<SpecularLighting>("Lake", c => c.specularLight = sun);
                Material water = specular.GetComponent<WaterBase>().sharedMaterial;
                sun.rotation = Quaternion.Euler(10f, 200f, 0f);
                EngineHost.Frame();
                Assert.True(Vector3.Distance(sun.forward, water.GetVector("_WorldLightDir")) < 1e-4f);
            }
        }

        // ---- X4: visual helpers ----

        [Fact]
        public void VisualHelpersScrollDrawAndHide()
        {
            using (var run = Start())
            {
                TextureScroll scroll = Spawn<TextureScroll>("Mud", c => { c.gameObject.AddComponent<MeshRenderer>(); c.isXdirection = true; c.x = 0.5f; c.y = 0.25f; });
                ExampleClass belt = Spawn<ExampleClass>("Belt", c => c.gameObject.AddComponent<MeshRenderer>());
                Transform[] points = { Point(0, 0, 0), Point(1, 2, 3), Point(4, 5, 6) };
                LineRenderWithPositions line = Spawn<LineRenderWithPositions>("Wire", c => c.positions = points);
                DeactivateScript idle = Spawn<DeactivateScript>("Idle");
                EffecDeactivateScript smoke = Spawn<EffecDeactivateScript>("Smoke", c => c.activeTime = 2);
                ShootableBox box = Spawn<ShootableBox>("Box");
                ShowPortal sky = Spawn<ShowPortal>("Sky", c => c.portal.SetActive(false));
                SMAnimCtrl trench = Spawn<SMAnimCtrl>("Trench", c => { foreach (GameObject o in c.SMBook.Concat(c.SMTeaCup)) o.SetActive(false); });
                EnemyEvent soldier = Spawn<EnemyEvent>("Soldier", c => c.healthSlider.gameObject.AddComponent<Animator>());
                var helmet = new GameObject("Helmet") { tag = "EHead" }.AddComponent<BoxCollider>();
                helmet.transform.SetParent(soldier.transform);
                Physics.RaycastHandler = ray => new RaycastHit { collider = helmet, distance = 20f };
                Spawn<RayViewerComplete>("GunSight");
                run.Run("wait 1.1");
                Physics.RaycastHandler = null;
                Assert.True(soldier.healthSlider.GetComponent<Animator>().GetBool("ShowSlider")); // the aimed-at enemy's bar

                float seconds = Time.time - EngineHost.FrameStep;
                Vector2 offset = scroll.rend.material.GetTextureOffset("_MainTex");
                Assert.Equal(seconds * 0.5f, offset.x, 3);
                Assert.Equal(seconds * 0.5f, belt.rend.material.mainTextureOffset.x, 3);

                LineRenderer drawn = line.GetComponent<LineRenderer>();
                points[1].position = new Vector3(7, 7, 7);
                EngineHost.Frame();
                Assert.Equal(new Vector3(7, 7, 7), drawn.GetPosition(1));

                Assert.True(idle.aniM.GetBool("Idile"));
                Assert.True(smoke != null);
                run.Run("wait 1");
                Assert.True(smoke == null); // gone after its 2 s

                run.Run("tap ShootableBox.Damage 1", "tap ShootableBox.Damage 1");
                Assert.True(box.gameObject.activeSelf);
                run.Run("tap ShootableBox.Damage 1");
                Assert.False(box.gameObject.activeSelf);
                run.Run("tap ShowPortal.enablePortalSky");
                Assert.True(sky.portal.activeSelf);

                Assert.All(trench.TrenchSquads, a => Assert.True(a.GetBool("Pose1")));
                Assert.All(Enumerable.Range(0, 40), i => Assert.Equal(trench.TrenchSquads[i].GetFloat("SMAnimValue") >= 0.714f, trench.SMTeaCup[i].activeSelf));
                Assert.Equal(0.714f, trench.TrenchSquads[6].GetFloat("SMAnimValue")); // soldier 6 holds his tea
            }
        }

        [Fact]
        public void TimedEffectsShowAndGoOnTime()
        {
            using (var run = Start())
            {
                PortalCtrl portal = Spawn<PortalCtrl>("Portal", c => c.energyObj.SetActive(false));
                DestoryTankScript tank = Spawn<DestoryTankScript>("Tank", c => c.TankHideEffect.SetActive(false));
                FlareCtrl flare = Spawn<FlareCtrl>("Flare");
                StarFlare star = Spawn<StarFlare>("StarFlare");
                EngineHost.Frame();
                flare.startFlare(new Vector3(1, 20, 3));
                Assert.Equal(new Vector3(1, 20, 3), flare.transform.position);

                float range = star.spotLight.range;
                run.Run("frames 10");
                Assert.Equal(range + 30f, star.spotLight.range, 3); // grows 3 a physics step
                star.eventFromFlare(0);
                run.Run("frames 5");
                Assert.Equal(0f, star.spotLight.range);
                Assert.All(star.fireParticle, p => Assert.False(p.emission.enabled));

                run.Run("wait 5");
                GameObject effect = tank.TankHideEffect;
                Assert.NotNull(tank.GetComponent<Rigidbody>());
                Assert.True(effect.activeSelf);
                Assert.Null(effect.transform.parent);
                run.Run("wait 3.1");
                Assert.True(tank == null && effect != null);

                run.Run("wait 12");
                Assert.True(portal.energyObj.activeSelf); // energy after 20 s
                run.Run("wait 20");
                Assert.False(portal.energyObj.activeSelf);
                Assert.True(flare == null); // the flare burns 40 s
            }
        }

        // ---- X5: small prototypes ----

        [Fact]
        public void PrototypesRunTheirMoves()
        {
            using (var run = Start())
            {
                var squares = Enumerable.Range(0, 100).Select(i => Point(i % 10, i / 10, 0)).ToArray();
                MyMove board = Spawn<MyMove>("Board", c => { c.gridPositions = squares; c.playerIcons = new[] { new GameObject("Token") }; });
                run.Run("wait 15");
                int square = int.Parse(run.Show("MyMove.player0GridIndex"));
                Assert.Contains(square, new[] { 13, 30, 37, 83, 58, 80, 90 }); // square 3 holds a ladder
                Assert.True(Vector3.Distance(board.playerIcons[0].transform.position, squares[square].position) < 0.7f);

                UI_RatObj rat = Spawn<UI_RatObj>("Rat", c => c.targetObj = Point(3, 0, 4));
                run.Run("frames 30");
                Assert.Equal(4f, Vector3.Distance(rat.transform.position, rat.targetObj.position), 3);
                Assert.True(Vector3.Angle(rat.transform.forward, new Vector3(3, 0, 4)) < 0.1f);

                TestMove walker = Spawn<TestMove>("Walker");
                Input.Axes["Mouse X"] = 10f;
                run.Run("frames 9");
                Input.Axes.Clear();
                Assert.Equal(90f, walker.transform.eulerAngles.y, 2);

                Spawn<TestScript>("Cannon", c => c.sampleObj = Asset<Rigidbody>("Shell").gameObject);
                EngineHost.Frame();
                Input.MouseDown.Add(0);
                EngineHost.Frame();
                Input.MouseDown.Clear();
                Rigidbody[] shells = UnityEngine.Object.FindObjectsOfType<Rigidbody>().Where(r => r.name == "Shell(Clone)").ToArray();
                Assert.Equal(5, shells.Length);
                Assert.All(shells, r => Assert.Equal(r.transform.forward * 10000f * EngineHost.FrameStep, r.velocity));

                Spawn<NewBehaviourScript>("Tilt", c => { c.zAngleTarget = 90f; c.secondsToLerp = 1f; c.bulletPrefab = Asset<Rigidbody2D>("Bullet"); });
                EngineHost.Frame();
                Input.MouseButtons.Add(0);
                EngineHost.Frame();
                Rigidbody2D first = UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Last();
                Assert.True(first.velocity.y > 16f && Mathf.Abs(first.velocity.x) < 1f); // nearly upright, fired up
                run.Run("wait 1");
                Rigidbody2D last = UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Last();
                Input.MouseButtons.Clear();
                Assert.True(last.velocity.x < -16f && Mathf.Abs(last.velocity.y) < 0.01f); // tilted to 90, fired left

                int errors = EngineHost.Errors.Count;
                Spawn<sample>("Sample").SendMessage("OnCollisionEnter", new Collision(new GameObject("RAT1") { tag = "Rat" }.AddComponent<BoxCollider>()));
                Assert.Equal(errors, EngineHost.Errors.Count);
            }
        }
    }
}
