// The player in a battle scene: the camera rig (RotateCamera, InPutCtrl.otherObjs[4]) with the main
// camera at eye height over the trench (1.9), and the player's gun (ShootCtrl, InPutCtrl.otherObjs[2])
// with Optics, TrenchCamera turning it with the view, the four machine-gun models Optics looks into,
// the hands (AnimatorEvent) and the body (PlayerCtrl on "Player", a man's size below and behind the
// view, so the gun's rays through the screen never meet it, found by name under the root as the
// enemies' weapons look for it), and the air strike's aircraft (Aircraft on InPutCtrl.otherObjs[5],
// which the perk turns on, 30 up over the field).
// The voice-over player (SoundCtrlScript) sits on the GameCtrl object, where GameCtrl looks for it.
// RayViewerComplete on the gun shows the health bar of the enemy it points at; the player's Finger
// turns the camera by a swipe.
using UnityEngine;

namespace Host
{
    public static partial class BattleScene
    {
        static readonly string[] gunModels = { "Vicker0", "Lewis", "Hotchkiss", "M1909" };

        static partial void AddPlayer()
        {
            var camera = SceneBuilder.Root<RotateCamera>("CameraRoot");
            camera.transform.position = new Vector3(0f, 1.9f, 0f);
            var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
            mainCamera.AddComponent<Camera>();
            mainCamera.transform.SetParent(camera.transform, false);

            var player = new GameObject("PlayerGun");
            var shoot = player.AddComponent<ShootCtrl>();
            shoot.gameCtrl = gameCtrl.gameObject;
            shoot.guns = new GameObject[gunModels.Length];
            for (int i = 0; i < gunModels.Length; i++)
            {
                var gun = new GameObject(gunModels[i]);
                gun.transform.SetParent(player.transform, false);
                var sight = new GameObject("nurbsCircle1");
                sight.transform.SetParent(gun.transform, false);
                foreach (string part in new[] { "Optics", "OpticsGO", "aimPos" })
                    new GameObject(part).transform.SetParent(sight.transform, false);
                new GameObject("GunParticleOnshoot").transform.SetParent(gun.transform, false);
                shoot.guns[i] = gun;
            }
            SceneBuilder.Fill(shoot);
            // The battery and the flare's point stand in the field; they do not turn with the gun.
            shoot.howitzerPoint.SetParent(null);
            shoot.flarePoint.SetParent(null);
            shoot.howitzerPoint.position = new Vector3(0f, 60f, -30f);
            shoot.flarePoint.position = new Vector3(0f, 30f, 40f);

            SceneBuilder.Add<RayViewerComplete>(player);
            var optics = SceneBuilder.Add<Optics>(player);
            optics.camRoot = camera.transform;
            SceneBuilder.Add<TrenchCamera>(player).isPlayerview = true;

            var hands = new GameObject("Hands");
            hands.transform.SetParent(player.transform, false);
            hands.AddComponent<Animator>();
            SceneBuilder.Add<AnimatorEvent>(hands);

            var body = new GameObject("Player") { tag = "Player" };
            body.transform.SetParent(player.transform, false);
            body.transform.localPosition = new Vector3(0f, 0f, -0.5f);
            var box = body.AddComponent<BoxCollider>();
            box.center = new Vector3(0f, 0.9f, 0f);
            box.size = new Vector3(0.6f, 1.8f, 0.6f);
            SceneBuilder.Add<PlayerCtrl>(body).gameCtrl = gameCtrl.gameObject;

            SceneBuilder.Add<SoundCtrlScript>(gameCtrl.gameObject);

            input.otherObjs[2] = player;
            input.otherObjs[4] = camera.gameObject;
            SceneBuilder.Add<Aircraft>(input.otherObjs[5]);
            SceneBuilder.Root<Finger>();
            input.otherObjs[5].transform.position = new Vector3(0f, 30f, 10f);

            // What the player's jobs bring up starts hidden, as in the scene: the overheat warning,
            // the aircraft, the hit effects, the tutorial popups, the revive panel with its boxes and popups.
            foreach (GameObject shown in new[] { input.otherObjs[1], input.otherObjs[5], input.HealthLoseEffct, input.shootHitEffct,
                input.squadRevivePanel, input.insuffientPopUp, input.videoAddPopup, input.andriodBackuppopUp, input.perksTut, input.ammoTut })
                shown.SetActive(false);
            foreach (GameObject[] shown in new[] { input.gameplayTut, input.sMDetailBox, input.CriticalText, input.blinkObj, input.boxOutLine })
                foreach (GameObject item in shown) item.SetActive(false);
            foreach (Component item in input.reviveBoxSlider) item.gameObject.SetActive(false);
            foreach (Component item in input.reviveBoxLabel) item.gameObject.SetActive(false);
            foreach (Component item in input.HealthText) item.gameObject.SetActive(false);
        }
    }
}
