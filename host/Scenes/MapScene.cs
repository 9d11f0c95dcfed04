// The Map scene (5): the campaign map. MapPage with its UI, MapLevels (the 23 territories) with the
// GameData holder, MapCameraEvents, whose camera animation events call back into MapPage and which
// moves its camera (scrollObj) under the player's Finger, and ZwarJsonReciver, which no other script
// names: it downloads its two payloads when the map opens.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class MapScene
    {
        /// <summary>The territories' battle scenes, as the map's labels name them: level 5 is the
        /// abbey, 6, 17 and 21 the enemy bases (the war factory scene), the others the standard field.</summary>
        static string LevelSceneName(int level)
        {
            if (level == 5) return "Special_Abbey";
            if (level == 6 || level == 17 || level == 21) return "Special_WarFactory";
            return "Std_Env_1";
        }

        public static void Build()
        {
            var gameData = SceneBuilder.Root<GameData>("GameData");

            var territories = new Dictionary<string, int>
            {
                { "objectsForLvl", 8 }, { "btns", 23 }, { "levelImages", 23 }, { "rPoints", 23 }, { "levelTrans", 23 },
                { "enArrows", 1 }, { "lvlBtnMasks", 23 }, { "enIconPrefab", 1 }, { "territoryImgs", 23 }, { "textsInMap", 1 },
            };
            var levels = SceneBuilder.Add<MapLevels>(new GameObject("MapLevels"), territories);
            levels.objectsForLvl[0] = gameData.gameObject;
            // The campaign-end popup and the defend marker start hidden.
            levels.objectsForLvl[1].SetActive(false);
            levels.objectsForLvl[2].SetActive(false);
            // The arrow and pulse prefabs and their parents are UI objects.
            for (int i = 4; i < 8; i++) levels.objectsForLvl[i].AddComponent<RectTransform>();

            var ui = new Dictionary<string, int>
            {
                { "uiAnimator", 3 }, { "objectsInMap", 4 }, { "textInMapUI", 3 }, { "ttObjectsInMap", 5 },
                { "LevelName", 23 }, { "tutorialPoups", 15 }, { "tutorialIcons", 4 },
            };
            var map = SceneBuilder.Add<MapPage>(new GameObject("MapPage"), ui);
            map.oldMap = false;
            // objectsInMap: 1 the level-select panel (animated), 2 the marker, 3 the territories.
            map.objectsInMap[1].AddComponent<Animator>();
            map.objectsInMap[2].AddComponent<RectTransform>();
            map.objectsInMap[3] = levels.gameObject;
            for (int i = 0; i < map.LevelName.Length; i++) map.LevelName[i].text = LevelSceneName(i);
            foreach (GameObject popup in map.tutorialPoups) popup.SetActive(false);
            foreach (GameObject hint in map.ttObjectsInMap) hint.SetActive(false);
            foreach (GameObject icon in map.tutorialIcons) icon.SetActive(false);
            map.andriodBackuppopUp.SetActive(false);

            var cameraEvents = SceneBuilder.Root<MapCameraEvents>();
            cameraEvents.mapObj = map.gameObject;
            cameraEvents.scrollObj.AddComponent<Camera>();
            cameraEvents.scrollObj.tag = "MainCamera";
            SceneBuilder.Root<Finger>();

            SceneBuilder.Root<ZwarJsonReciver>();
        }
    }
}
