// The Trench scenes (1 UI_Trench and 18 UI_Trench_Eve): the home hub (HomeUI with ObjectsInHomeEnv
// and the eight squad members), its cameras (CameraInGarage, CameraEvent, CameraScroll, SwipeAction,
// DoubleTap, TrenchCamera with TrenchCamEvent), the loadout (LoadOutCtrl with DailyRewardScript and
// its list-row prefabs), the roster panel (InventerySMList with TrenchUI), the GameData holder and the
// player's Finger (the squad is touched, the cameras swiped). SMAnimCtrl gives the squad members their
// idle poses at the start; CamCtrlEvents passes the loadout camera's animation events to the loadout.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class TrenchScene
    {
        const int Squad = 8;

        public static void Build()
        {
            SceneBuilder.Root<StoreJson>();
            var data = SceneBuilder.Root<GameData>("GameData");

            // The hub: HomeUI and ObjectsInHomeEnv share one object (HomeUI.Start reads it with
            // GetComponent).
            var homeGo = new GameObject("HomeUI");
            var home = SceneBuilder.Add<HomeUI>(homeGo, new Dictionary<string, int> { { "objectsInUI", 9 }, { "ttObjects", 14 } });
            home.objectsInUI[1].AddComponent<Camera>();
            home.objectsInUI[1].tag = "MainCamera";
            SceneBuilder.Add<CameraInGarage>(home.objectsInUI[1]);
            home.objectsInUI[2].AddComponent<Animator>();
            var rig = home.objectsInUI[3];
            SceneBuilder.Add<CameraEvent>(rig).homeCtrl = homeGo;
            SceneBuilder.Add<CameraScroll>(rig).homeObj = homeGo;
            SceneBuilder.Add<SwipeAction>(rig);
            SceneBuilder.Add<DoubleTap>(rig);
            // The tutorial hints, the loadout arrows (5), the intro (6), the roster (7) and its
            // blocker (8) start hidden; the code shows them.
            foreach (GameObject t in home.ttObjects) t.SetActive(false);
            home.doubleTapPopUp.SetActive(false);
            for (int i = 5; i <= 8; i++) home.objectsInUI[i].SetActive(false);

            // The squad in the home: member i is "Squad<i>", tagged for HomeUI's touch, with its
            // animator for ObjectsInHomeEnv and its SMValue for the loadout's slots.
            var squad = new GameObject[Squad];
            var env = homeGo.AddComponent<ObjectsInHomeEnv>();
            env.loadOutSquads = new Animator[Squad];
            for (int i = 0; i < Squad; i++)
            {
                squad[i] = new GameObject("Squad" + i) { tag = "Squad" };
                squad[i].AddComponent<BoxCollider>();
                SMValue value = squad[i].AddComponent<SMValue>();
                value.sMIndex = i;
                value.sMPos = i;
                env.loadOutSquads[i] = squad[i].AddComponent<Animator>();
            }
            SceneBuilder.Fill(env, new Dictionary<string, int> { { "animatorList", 5 }, { "SMBook", Squad }, { "SMTeaCup", Squad }, { "playerPosWithSM", Squad } });
            // SMAnimCtrl poses the same squad at the start; the books and tea cups start hidden.
            var poses = new GameObject("SMAnimCtrl").AddComponent<SMAnimCtrl>();
            poses.TrenchSquads = env.loadOutSquads;
            poses.SMBook = env.SMBook;
            poses.SMTeaCup = env.SMTeaCup;
            for (int i = 0; i < Squad; i++) { env.SMBook[i].SetActive(false); env.SMTeaCup[i].SetActive(false); }

            // The loadout, with the daily reward on the same object (LoudOutStartCall reads it).
            var loadGo = new GameObject("LoadOutCtrl");
            var daily = SceneBuilder.Add<DailyRewardScript>(loadGo);
            daily.dailyRewardPopUp.SetActive(false);
            var loadout = loadGo.AddComponent<LoadOutCtrl>();
            loadout.SquadList = squad;
            SceneBuilder.Fill(loadout, new Dictionary<string, int> { { "SMUICanavas", Squad }, { "SMName", Squad } });
            loadout.gameInData = data;
            loadout.homeUICtrl = home;
            loadout.ObjectsInHomeEnvScript = env;
            loadout.SoundObj.AddComponent<AudioSource>();
            foreach (GameObject t in loadout.tutorialPopUp) t.SetActive(false);
            loadout.gunListPrefab = Row<GunListPrefab>("GunListPrefab");
            loadout.armorListPrefab = Row<EquipmentListPrefab>("ArmorListPrefab");
            loadout.helmetListPrefab = Row<EquipmentListPrefab>("HelmetListPrefab");
            loadout.pistolGunPrefab = Row<EquipmentListPrefab>("PistolGunPrefab");
            env.LoadoutCtrlScript = loadout;
            // The loadout camera's animation events (CamCtrlEvents) go to the loadout.
            SceneBuilder.Add<CamCtrlEvents>(loadout.PlayerCam.gameObject).LoadOutCtrlScript = loadout;
            // The bars count 0 to 10.
            foreach (Slider bar in new[] { loadout.healthSlider, loadout.sanitySlider, loadout.xPSlider, loadout.playerXPSlider }) bar.maxValue = 10;

            // The roster panel (objectsInUI[7]): InventerySMList fills its boxes through TrenchUI.
            var rosterGo = home.objectsInUI[7];
            var trench = SceneBuilder.Add<TrenchUI>(rosterGo, new Dictionary<string, int> {
                { "rosterNames", Squad }, { "rosterBoxes", Squad }, { "cameraPanels", 4 } });
            var roster = SceneBuilder.Add<InventerySMList>(rosterGo, new Dictionary<string, int> {
                { "sMListBox", Squad }, { "smImages", Squad }, { "sMDragImages", Squad }, { "sMBgImages", Squad } });
            roster.gameInData = data;
            roster.truchUiScript = trench;
            roster.sMInduvidualList.SetActive(false);
            roster.healthSlider.maxValue = 10;
            for (int i = 0; i < Squad; i++)
            {
                roster.sMListBox[i].SetActive(false);
                roster.sMBgImages[i].gameObject.AddComponent<SquadBoxValue>().boxNo = i;
                roster.sMDragImages[i].AddComponent<InventrySMData>().listBoxNo = i;
            }
            roster.SMPreabImages = EngineHost.BuildAsset(() =>
            {
                var go = new GameObject("SMPreabImages");
                go.AddComponent<Image>();
                go.AddComponent<InventrySMData>();
                return go;
            });

            // The trench camera, whose animation events end in TrenchUI.btnClick.
            var camGo = new GameObject("TrenchCamera");
            SceneBuilder.Add<TrenchCamera>(camGo);
            SceneBuilder.Add<TrenchCamEvent>(camGo).trenchUiScript = trench;
            SceneBuilder.Root<Finger>();
        }

        /// <summary>A list row prefab: its marks (selected, equipped, buy) start hidden.</summary>
        static GameObject Row<T>(string name) where T : Component
        {
            return EngineHost.BuildAsset(() =>
            {
                var go = new GameObject(name);
                T row = SceneBuilder.Add<T>(go);
                foreach (string mark in new[] { "selectedImg", "equipedObj", "buyBtn" })
                    ((GameObject)typeof(T).GetField(mark).GetValue(row)).SetActive(false);
                return go;
            });
        }
    }
}
