// The build's scene list, as the Unity player keeps it: index, name and the builder that makes
// the scene's objects. The indexes are settled in the README from the LoadScene calls.
using UnityEngine;

namespace Host
{
    public static class SceneList
    {
        public static readonly string[] Names =
        {
            "Login", "UI_Trench", "Std_Env_1", "UI", "Store", "Map", "ENV_FarmHouse2", "StoreSubCategory_Ref",
            "FrenchTown_GridView", "Std_Env_4", "Std_Env_2", "Special_FrenchTown", "Std_Env_3", "Special_EnemyHQ",
            "Hospital", "Prototypes", "Special_Abbey", "Special_WarFactory", "UI_Trench_Eve",
        };

        public static void Register()
        {
            EngineHost.Scenes.Clear();
            EngineHost.Prefabs.Clear();
            foreach (string name in Names) EngineHost.Scenes.Add(new SceneDef(name, Builder(name)));
            Prefabs.Register();
        }

        static System.Action Builder(string name)
        {
            switch (name)
            {
                case "Login": return StartScene.Build;
                case "UI_Trench": case "UI_Trench_Eve": return TrenchScene.Build;
                case "Store": return StoreScenes.BuildHub;
                case "StoreSubCategory_Ref": return StoreScenes.BuildSubCategory;
                case "Hospital": return HospitalScene.Build;
                case "Map": return MapScene.Build;
                case "UI": case "FrenchTown_GridView": return GridScene.Build;
                case "Prototypes": return PrototypesScene.Build;
                default: return BattleScene.Build;
            }
        }
    }
}
