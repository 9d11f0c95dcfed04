// The wave objects that Inventory loads with Resources.Load("WaveEditor/<name>"): each carries its
// WaveSpawner with one wave, listed as "type:spawnPoint" pairs (the spawner's type numbers: 0
// rifleman, 1 grenadier, 2 shield, 3 heavy, 4 pilHeavy, 5 rider, 6 fire man, 7 shambler, 8 creeper,
// 9 golem, 10 tank, 11 leech, 12 rat; spawn points 0-8). Also the battle's WaveEditor, one wave
// object a level, its waves by the level's rung on the LevelCreation ladder.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static readonly string[,] waves =
        {
            { "TutorialWaveSimple", "0:0 0:1 0:5" },
            { "TutorialWaveMedium", "0:6 0:0 0:1 0:2 1:5" },
            { "TutorialWaveMedium2", "0:6 0:7 0:1 0:3 1:0 1:4" },
            { "NuetralSimple", "0:6 0:0 0:1 0:2 0:3" },
            { "NuetralSimple2", "0:7 0:1 0:5 0:4 1:0" },
            { "NeutralMedium", "0:6 0:0 0:1 0:2 1:7 1:3 2:5" },
            { "NeutralMedium2", "0:6 0:0 0:1 0:2 1:8 3:5" },
            { "NeutralTough", "0:6 0:0 0:1 0:2 2:7 2:3 3:5 5:8" },
            { "NeutralTough2", "0:6 0:0 0:1 0:2 6:5 3:7 3:4" },
            { "NeutralBoss", "0:6 0:0 0:1 0:2 3:8 10:5" },
            { "AbbeySimple", "7:6 7:0 7:1 7:2 12:5 12:3" },
            { "AbbeySimple2", "7:6 7:0 7:2 8:1 8:4" },
            { "AbbeyMedium", "7:6 7:0 7:1 7:2 8:7 8:3 12:5 12:4" },
            { "AbbeyMedium2", "7:6 7:0 7:1 7:2 8:7 8:3 8:5 11:1" },
            { "AbbeyTough", "7:6 7:0 7:1 7:2 7:3 8:7 8:5 8:4 9:1" },
            { "AbbeyTough2", "7:6 7:0 7:1 7:2 7:3 11:7 11:4 12:5 12:0 12:8" },
            { "AbbeyMediumBoss", "7:6 7:0 7:1 7:2 9:5" },
            { "AbbeyBoss", "7:6 7:0 7:1 7:2 9:5 11:8" },
            { "WFactorySimple", "0:6 0:1 0:2 2:5" },
            { "WFactorySimple2", "0:6 0:1 0:2 3:5" },
            { "WFactoryMedium", "0:6 0:1 0:2 2:7 2:3 4:5" },
            { "WFactoryMedium2", "0:6 0:1 0:2 6:5 3:8" },
            { "WFactoryTough", "0:6 0:0 0:1 0:2 2:7 2:3 6:5 10:1" },
            { "WFactoryTough2", "0:6 0:0 0:1 0:2 4:7 4:3 6:5 6:4" },
            { "WFactoryBoss", "0:6 0:0 0:1 0:2 10:5 10:8" },
            { "WFactoryBoss2", "0:6 0:0 0:1 0:2 10:5 10:8 6:4" },
        };

        static void RegisterWaves()
        {
            for (int i = 0; i < waves.GetLength(0); i++)
            {
                string name = waves[i, 0], enemies = waves[i, 1];
                EngineHost.Prefabs["WaveEditor/" + name] = () => WaveObject(name, enemies);
            }
        }

        /// <summary>A wave object: its WaveSpawner with one wave a list of "type:spawnPoint" pairs.</summary>
        static GameObject WaveObject(string name, params string[] enemyLists)
        {
            var go = new GameObject(name);
            var spawner = go.AddComponent<WaveSpawner>();
            spawner.waves = new WaveSpawner.Wave[enemyLists.Length];
            for (int w = 0; w < enemyLists.Length; w++)
            {
                string[] pairs = enemyLists[w].Split(' ');
                var wave = new WaveSpawner.Wave { enemyType = new int[pairs.Length], spawnPoint = new int[pairs.Length] };
                for (int e = 0; e < pairs.Length; e++)
                {
                    string[] pair = pairs[e].Split(':');
                    wave.enemyType[e] = int.Parse(pair[0]);
                    wave.spawnPoint[e] = int.Parse(pair[1]);
                }
                spawner.waves[w] = wave;
            }
            return go;
        }

        /// <summary>Each map level's rung on Inventory's LevelCreation ladder: 0 a simple and a medium
        /// wave, 1 two simple and a medium, 2 those with a tough and a boss wave (14-18), 3 the enemy
        /// bases' hard levels, a tough and a boss wave (6 and 21).</summary>
        static readonly int[] levelRung = { 0, 0, 0, 1, 1, 1, 3, 1, 1, 0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 1, 1, 3, 0 };

        /// <summary>The waves of each rung, by the kind of the battle scene.</summary>
        static readonly Dictionary<string, string[]> rungWaves = new Dictionary<string, string[]>
        {
            { "Neutral", new[] { "NuetralSimple NeutralMedium", "NuetralSimple NuetralSimple2 NeutralMedium2",
                "NuetralSimple NuetralSimple2 NeutralMedium NeutralTough NeutralBoss", "NeutralTough2 NeutralBoss" } },
            { "Special_Abbey", new[] { "AbbeySimple AbbeyMedium", "AbbeySimple AbbeyMedium2 AbbeyMediumBoss",
                "AbbeySimple AbbeySimple2 AbbeyMedium AbbeyTough AbbeyBoss", "AbbeyTough2 AbbeyBoss" } },
            { "Special_WarFactory", new[] { "WFactorySimple WFactoryMedium", "WFactorySimple WFactorySimple2 WFactoryMedium2",
                "WFactorySimple WFactorySimple2 WFactoryMedium WFactoryTough WFactoryBoss", "WFactoryTough2 WFactoryBoss2" } },
        };

        /// <summary>Gives a scene object the WaveEditor with one wave object for each of the map's 23
        /// levels, as CallXML reads it by the selected level: the waves of the level's rung, from the
        /// wave prefabs of the scene's kind (the Abbey's creatures, the war factory's soldiers and
        /// tanks, else neutral soldiers).</summary>
        public static WaveEditor AddWaveEditor(GameObject holder)
        {
            var editor = holder.AddComponent<WaveEditor>();
            editor.LevelWaveObj = new GameObject[23];
            string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            string[] rungs = rungWaves.TryGetValue(scene, out string[] own) ? own : rungWaves["Neutral"];
            for (int level = 0; level < editor.LevelWaveObj.Length; level++)
            {
                string name = "Level" + level;
                string[] enemyLists = System.Array.ConvertAll(rungs[levelRung[level]].Split(' '), wave => WaveEnemies(wave));
                editor.LevelWaveObj[level] = EngineHost.BuildAsset(() => WaveObject(name, enemyLists));
            }
            return editor;
        }

        /// <summary>The enemy list of the wave prefab of that name.</summary>
        static string WaveEnemies(string wave)
        {
            for (int i = 0; ; i++)
                if (waves[i, 0] == wave) return waves[i, 1];
        }
    }
}
