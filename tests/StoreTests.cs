using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class StoreTests
    {
        readonly ITestOutputHelper log;
        public StoreTests(ITestOutputHelper log) { this.log = log; }

        /// <summary>A player past the tutorials, with a squad of eight and the given purse.</summary>
        static Action Player(int sovereigns, int warBonds)
        {
            return () =>
            {
                PlayerPrefs.SetInt("ttLevel", 3);
                PlayerPrefs.SetInt("storeTut", 3);
                PlayerPrefs.SetInt("soverigns", sovereigns);
                PlayerPrefs.SetInt("warBonds", warBonds);
                var squad = new SquadData();
                for (int i = 0; i < 32; i++)
                {
                    squad._iSmDetails[i].otherValues = new float[] { 10, 3, 40, 5, 100, i < 8 ? 1 : 3, 0, 0, 0, 0, 0.68f, 0.7f };
                    squad._iSmDetails[i].equipItemValues = new float[8];
                    squad._iSmDetails[i].TimeValue = i < 8 ? DateTime.Now.ToString() : string.Empty;
                }
                new GameObject("setup").AddComponent<GameData>().saveSMDetails(1, squad);
            };
        }

        [Fact]
        public void Explore()
        {
            using (var run = new GameRun(Player(100, 1000)))
            {
                log.WriteLine(run.Run("frames 3", "scene", "wait 2", "show DailyRewardScript.dailyRewardPopUp", "show DailyRewardScript.dailyRewardBoxText", "show DailyRewardScript.CashCountText", "tap DailyRewardScript.BtnClick 1", "pref warBonds", "pref soverigns", "show DailyRewardScript.CashCountTextBar"));
                foreach (var f in System.IO.Directory.GetFiles(run.SaveFolder)) { System.IO.Directory.CreateDirectory("/tmp/i4/template"); System.IO.File.Copy(f, "/tmp/i4/template/" + System.IO.Path.GetFileName(f), true); }
            }
        }
    }
}
