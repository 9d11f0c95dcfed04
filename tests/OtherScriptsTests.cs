// The other scripts run in the host's scenes through typed commands, frames and the
// stand-in's input: the GameManager loop, the water and the prototypes in scene 15 (`load 15`), the
// others in the scenes that hold them.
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
        /// <summary>The program from the start, then scene 15 opened.</summary>
        internal static GameRun Start()
        {
            var run = new GameRun();
            run.Run("frames 2", "load 15");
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

        static T Live<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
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

        // The squad member aims and shoots at the enemy walking in until he falls; a grenade
        // kills; opened again, the scene's second GameManager goes before it spawns anyone.
        [Fact]
        public void GameManagerLoopMovesAimsShootsAndKills()
        {
            using (var run = Start())
            {
                GameObject squad = GameObject.Find("SM(Clone)"), enemy = GameObject.Find("EN_0");
                GameManager first = GameManager.instance;
                Assert.Contains("Call from wepon 1", run.Run("wait 2"));
                Assert.InRange(enemy.transform.position.z, 26.5f, 27.5f); // 1.5 units a second toward its goal
                Assert.True(squad.GetComponent<Animator>().GetBool("Shoot"));

                // The shoot animation's event fires the gun; the enemy walks in its line of fire.
                var events = squad.GetComponent<AnimatorEvents>();
                events.ShootNow(0);
                Assert.Equal(9f, enemy.GetComponent<Health>().healthSlider.value);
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
                float z = enemy.transform.position.z;
                run.Run("wait 1");
                Assert.Equal(z, enemy.transform.position.z); // the dead stop marching

                squad.SendMessage("OnTriggerEnter", new GameObject("Grenade") { tag = "Grenade" }.AddComponent<SphereCollider>());
                Assert.False(squad.activeSelf); // a grenade's blast kills

                run.Run("load 15");
                Assert.Same(first, GameManager.instance); // kept across loads
                Assert.Null(GameObject.Find("EN_0"));
            }
        }

        // Scene 15's menu camera orbits and its sign faces the player's camera; the cameras of
        // the hospital, the store and its sub-categories follow drags within their limits; the
        // grid's camera zooms under a pinch, then pans; the trench's gestures, scroll and loadout
        // camera event; the map camera's events and its swipe.
        [Fact]
        public void CamerasAndGesturesFollowTouches()
        {
            using (var run = Start())
            {
                run.Run("frames 1");
                Drag(1, 0);
                Assert.True(Vector3.Distance(new Vector3(23f, 5.868f, 0f), Live<CamMoveUpDated>().transform.localEulerAngles) < 0.01f); // half way to 12 degrees
                Transform head = GameObject.Find("Player/MovePlayer/CamRoot/Main Camera").transform;
                Assert.True(Vector3.Angle(Live<CamLookAt>().transform.forward, head.position) < 0.1f);

                run.Run("load 14", "frames 1");
                Transform ward = CameraInHospital.CamScript.transform;
                Drag(100, 0);
                Assert.Equal(0f, ward.localEulerAngles.y, 3); // input waits 1.5 s
                run.Run("wait 1.5");
                for (int i = 0; i < 10; i++) Drag(100, 0);
                Assert.Equal(20f, ward.localEulerAngles.y, 1);
                for (int i = 0; i < 20; i++) Drag(-100, 0);
                run.Run("tap CameraInHospital.setTouchValue true 0"); // touch back on, the view turned left of its start
                Drag(-1, 0);
                Assert.Equal(350f, ward.localEulerAngles.y, 1);

                run.Run("load 4", "frames 1");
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

                run.Run("load 7", "frames 1");
                CameraInSubCatStore sub = CameraInSubCatStore.SubCatCamScript;
                for (int i = 0; i < 10; i++) Drag(100, 0);
                Assert.Equal((PlayerPrefs.GetInt("GunType") == 1 ? 0.2f : 0.18f) * 36f, sub.transform.localEulerAngles.y, 1);
                sub.touchEnabled = false; // as a machine gun's upgrade view hands over
                CamMove orbit = sub.GetComponent<CamMove>();
                orbit.GunTarget[0] = new GameObject("Gun") { transform = { position = new Vector3(0, 0, 3) } }.transform; // the gun on show
                orbit.enabled = true;
                Drag(50, 0);
                Assert.Equal(orbit.xMin, orbit.transform.eulerAngles.y, 2); // clamped into its yaw range
                Assert.Equal(orbit.distance, Vector3.Distance(orbit.transform.position, orbit.target.position), 3);
                Drag(400, 0);
                Assert.Equal(orbit.xMax, orbit.transform.eulerAngles.y, 2);

                run.Run("load 3", "frames 1");
                CameraPan pan = Live<CameraPan>();
                Transform grid = pan.transform;
                Camera cam = pan.GetComponent<Camera>();
                run.Run("tap Finger.Pinch 300");
                Assert.Equal(50f, cam.fieldOfView, 3);
                run.Run("tap Finger.Swipe 100 0");
                Assert.Equal(-100f * 50f / 60f / 30f, grid.localPosition.x, 3); // against the drag, at 50/60 speed
                Drag(-3000, 0);
                Assert.Equal(10f, grid.localPosition.x, 3); // kept within the limit
                run.Run("tap CameraPan.MovePosition 4");
                Assert.Equal(4f, grid.localPosition.y, 3);
                pan.isSwipeDisabled = true;
                pan.backToOrginal = true;
                run.Run("wait 3");
                Assert.True(grid.localPosition.y < 0.2f && cam.fieldOfView > 59f); // eased back
                pan.backToOrginal = false;
                pan.isSwipeDisabled = false;
                cam.fieldOfView = 60f;
                Drag(3, 0);
                Assert.Equal(Vector3.zero, grid.localPosition); // fully zoomed out, centred

                run.Run("load 1", "frames 1");
                DoubleTap tap = Live<DoubleTap>();
                Drag(0, 0, 500f, 500f, TouchPhase.Began);
                run.Run("wait 0.6");
                Drag(0, 0, 500f, 500f, TouchPhase.Began);
                Assert.Equal("", tap.TestText.text); // too far apart
                EngineHost.Frame();
                Drag(0, 0, 500f, 500f, TouchPhase.Began);
                Assert.Equal(" Dubble tap", tap.TestText.text);
                var seen = new System.Collections.Generic.List<int>();
                Live<SwipeAction>().swipe0 += seen.Add;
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
                CameraScroll scroll = Live<CameraScroll>();
                run.Run("tap CameraScroll.scrollAction 1");
                Drag(-100, 0);
                Assert.True(scroll.scrollObj.transform.localPosition.x < -0.1f);
                run.Run("tap CameraScroll.scrollAction 0", "wait 1");
                Assert.Equal(Vector3.zero, scroll.scrollObj.transform.localPosition);
                run.Run("tap CamCtrlEvents.EndAnim"); // the loadout camera's animation event
                Assert.True(Live<LoadOutCtrl>().PlayerCam.GetBool("click1"));

                run.Run("load 5", "frames 1");
                PlayerPrefs.SetInt("MapTut", 3);
                run.Run("tap MapCameraEvents.eventCall 1"); // the camera animation's event
                Assert.Equal("0", run.Run("pref MapTut"));
                run.Run("tap MapCameraEvents.scrollInMap 1", "tap Finger.Swipe 100 0");
                Assert.Equal(0.266f, Live<MapCameraEvents>().scrollObj.transform.localPosition.x, 3);
            }
        }

        // The water's displacement is on, and the sea takes its light's direction each frame.
        [Fact]
        public void WaterScriptsSetTheirShaderValues()
        {
            using (var run = Start())
            {
                Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
                GameObject.Find("Lake").GetComponent<Displace>().enabled = false;
                Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));

                SpecularLighting sea = Live<SpecularLighting>();
                sea.specularLight.rotation = Quaternion.Euler(10f, 200f, 0f);
                run.Run("frames 1");
                Assert.True(Vector3.Distance(sea.specularLight.forward, sea.GetComponent<WaterBase>().sharedMaterial.GetVector("_WorldLightDir")) < 1e-4f);
            }
        }

        // In battle, the gun's sight shows the aimed-at soldier's bar, the wire an enemy is caught
        // in settles, the wrecked tank's smoke goes; in the ruins the portal shows its sky and gives off
        // energy, and the star vampire's portal flares; scene 15's textures scroll, its wire follows
        // its posts and its box takes three hits; the trench squad takes its poses.
        [Fact]
        public void VisualHelpersAndEffectsShowScrollAndGo()
        {
            using (var run = BattleTests.Battle())
            {
                run.Run("wait 2");
                BattleTests.ReleaseCarriers();
                EnemyEvent soldier = BattleTests.Soldiers().First(s => s.transform.parent == null);
                Physics.RaycastHandler = ray => new RaycastHit { collider = soldier.GetComponent<Collider>(), distance = 20f };
                run.Run("frames 1");
                Physics.RaycastHandler = null;
                Assert.True(soldier.healthSlider.GetComponent<Animator>().GetBool("ShowSlider"));

                Live<EffectCtrl>().shootEffectsAt(new Vector3(0, 0, 10), "BarbWireAnim", null, 0);
                GameObject tank = UnityEngine.Object.Instantiate(BattleScene.enemyCtrl.enemyPrefab[8].GetComponent<VehicleEvent>().DestoryTankObj);
                run.Run("wait 1.1");
                Assert.True(GameObject.Find("BarbWireAnim").GetComponent<Animator>().GetBool("Idile"));
                run.Run("wait 4");
                GameObject smoke = tank.GetComponent<DestoryTankScript>().TankHideEffect;
                Assert.True(smoke.activeSelf && smoke.transform.parent == null);
                run.Run("wait 3.1");
                Assert.True(tank == null && smoke == null); // the wreck after 8 s, its smoke 3 s after it shows

                run.Run("load 16", "frames 1");
                var flare = UnityEngine.Object.Instantiate(Field<GameObject>(BattleScene.enemyCtrl.starVampirePrefab.GetComponent<StarVampireController>(), "starVampirePortal")).GetComponent<StarFlare>();
                run.Run("frames 10");
                Assert.Equal(30f, flare.spotLight.range, 3); // grows 3 a physics step
                flare.eventFromFlare(0);
                run.Run("frames 5");
                Assert.Equal(0f, flare.spotLight.range);
                Assert.All(flare.fireParticle, p => Assert.False(p.emission.enabled));

                PortalCtrl portal = Live<PortalCtrl>();
                run.Run("tap ShowPortal.enablePortalSky");
                Assert.True(Live<ShowPortal>().portal.activeSelf);
                run.Run("wait 19.5");
                Assert.True(portal.energyObj.activeSelf); // energy after 20 s
                run.Run("wait 20");
                Assert.False(portal.energyObj.activeSelf);

                run.Run("load 15", "wait 1");
                float seconds = Time.time - EngineHost.FrameStep;
                Assert.Equal(seconds * 0.5f, Live<TextureScroll>().rend.material.GetTextureOffset("_MainTex").x, 3);
                Assert.Equal(seconds * 0.5f, Live<ExampleClass>().rend.material.mainTextureOffset.x, 3);

                GameObject.Find("Post1").transform.position = new Vector3(7, 7, 7);
                run.Run("frames 1");
                Assert.Equal(new Vector3(7, 7, 7), Live<LineRenderWithPositions>().GetComponent<LineRenderer>().GetPosition(1));

                run.Run("tap ShootableBox.Damage 1", "tap ShootableBox.Damage 1");
                Assert.Equal("active", run.Run("show ShootableBox.gameObject"));
                run.Run("tap ShootableBox.Damage 1");
                Assert.Null(Live<ShootableBox>());

                run.Run("load 1", "frames 1");
                SMAnimCtrl trench = Live<SMAnimCtrl>();
                Assert.All(trench.TrenchSquads, a => Assert.True(a.GetBool("Pose1")));
                Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(trench.TrenchSquads[i].GetFloat("SMAnimValue") >= 0.714f, trench.SMTeaCup[i].activeSelf));
                Assert.Equal(0.714f, trench.TrenchSquads[6].GetFloat("SMAnimValue")); // soldier 6 holds his tea
            }
        }

        // The board game, the rat, the walker, the cannon, the tilting gun and sample.
        [Fact]
        public void PrototypesRunTheirMoves()
        {
            using (var run = Start())
            {
                run.Run("frames 1");
                Input.MouseButtons.Add(0);
                run.Run("frames 1");
                Rigidbody2D first = UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Last();
                Assert.True(first.velocity.y > 16f && Mathf.Abs(first.velocity.x) < 1f); // nearly upright, fired up
                run.Run("wait 1");
                Rigidbody2D last = UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Last();
                Input.MouseButtons.Clear();
                Assert.True(last.velocity.x < -16f && Mathf.Abs(last.velocity.y) < 0.01f); // tilted to 90, fired left

                UI_RatObj rat = Live<UI_RatObj>();
                Assert.InRange(Vector3.Distance(rat.transform.position, rat.targetObj.position), 3.8f, 4f);
                Assert.True(Vector3.Angle(rat.transform.forward, new Vector3(3, 0, 4)) < 0.1f);

                Input.Axes["Mouse X"] = 10f;
                run.Run("frames 9");
                Input.Axes.Clear();
                Assert.Equal(90f, Live<TestMove>().transform.eulerAngles.y, 2);

                Input.MouseDown.Add(0);
                run.Run("frames 1");
                Input.MouseDown.Clear();
                Rigidbody[] shells = UnityEngine.Object.FindObjectsOfType<Rigidbody>().Where(r => r.name == "Shell(Clone)").ToArray();
                Assert.Equal(5, shells.Length);
                Assert.All(shells, r => Assert.Equal(r.transform.forward * 10000f * EngineHost.FrameStep, r.velocity));

                run.Run("wait 14");
                int square = int.Parse(run.Run("show MyMove.player0GridIndex"));
                Assert.Contains(square, new[] { 1, 2, 4, 5, 13, 30, 37, 83, 58, 80, 90 }); // a throw of 1 to 5; square 3 holds a ladder
                Assert.True(Vector3.Distance(GameObject.Find("Token").transform.position, GameObject.Find("Square" + square).transform.position) < 0.7f);

                int errors = EngineHost.Errors.Count;
                GameObject.Find("Sample").SendMessage("OnCollisionEnter", new Collision(new GameObject("RAT1") { tag = "Rat" }.AddComponent<BoxCollider>()));
                Assert.Equal(errors, EngineHost.Errors.Count);
            }
        }
    }
}
