using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class BattleTests
    {
        readonly ITestOutputHelper log;
        public BattleTests(ITestOutputHelper log) { this.log = log; }

        [Fact]
        public void Explore()
        {
            using (var run = new GameRun(() => { PlayerPrefs.SetInt("GamePlayTut", 1); PlayerPrefs.SetInt("levelSelected", 0); PlayerPrefs.SetString("SMOrderList", "x-0,0-1,1-2,2"); }))
            {
                log.WriteLine(run.Output); log.WriteLine(run.Run("frames 3", "scene", "wait 3", "scene"));
                UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                string o = run.Run("frames 3", "scene", "wait 10", "show EnemyCtrl.enemyBehaviors", "show EnemyCtrl.waitCount", "show EnemyCtrl.totalWaves", "show EnemyCtrl.enemyGrids", "show EnemyEvent.gameObject", "show EnemyEvent.transform.position", "show EnemyEvent.transform.parent", "tap EnemyMoveParent.laderAnimatorCall 0", "wait 3", "show EnemyEvent.transform.position", "show EnemyEvent.transform.parent");
                log.WriteLine(o);
                log.WriteLine(string.Join("\n", Host.Session.Root));
            }
        }
    }
}
