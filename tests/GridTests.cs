using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class GridTests
    {
        readonly ITestOutputHelper log;
        public GridTests(ITestOutputHelper log) { this.log = log; }

        [Fact]
        public void Dev()
        {
            using (var run = new GameRun(() => { PlayerPrefs.SetInt("GamePlayTut", 1); PlayerPrefs.SetInt("levelSelected", 8); PlayerPrefs.SetInt("LevelResourcePoint", 40); PlayerPrefs.SetInt("EnemeBaseLevel", 1); }))
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(3);
                string o = run.Run("frames 3", "scene", "pref LevelList", "show Inventory.totalWaveNoText", "show Inventory.enemysInEachWave", "show Inventory.tankInWave",
                    "tap Inventory.WaveArrowClick 0", "show Inventory.totalWaveNoText", "show Inventory.inventoryCounts", "pref objList");
                log.WriteLine(o);
                log.WriteLine(string.Join("\n", EngineHost.Errors));
            }
        }
    }
}
