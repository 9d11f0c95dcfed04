using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;
namespace Tests
{
    public class ZScratchTests
    {
        readonly ITestOutputHelper log;
        public ZScratchTests(ITestOutputHelper log) { this.log = log; }
        [Theory]
        [InlineData("AbbeyTough2", 16)]
        [InlineData("AbbeyTough", 16)]
        [InlineData("WFactoryTough", 17)]
        [InlineData("WFactoryTough2", 17)]
        [InlineData("NeutralBoss", 2)]
        public void Kinds(string wave, int scene)
        {
            var run = new GameRun(() => { PlayerPrefs.SetInt("GamePlayTut", 1); PlayerPrefs.SetInt("levelSelected", 0); PlayerPrefs.SetString("SMOrderList", "x-0,0-1,1-2,2-3,3-4,4-5,5-6,6-7,7"); });
            using (run)
            {
                run.Run("frames 3");
                SceneManager.LoadScene(scene);
                run.Run("frames 1");
                Object.FindObjectOfType<WaveEditor>().LevelWaveObj[0] = (GameObject)Resources.Load("WaveEditor/" + wave, typeof(GameObject));
                log.WriteLine(run.Run("frames 2", "scene", "wait 20"));
                BattleTests.ReleaseCarriers();
                log.WriteLine(run.Run("wait 20", "show EnemyCtrl.waitCount", "show EnemyCtrl.zEnBehaviors", "show EnemyCtrl.ratBehaviors", "show EnemyCtrl.boseBehaviors", "show EnemyCtrl.golemObjs", "show EnemyCtrl.enemyKinds"));
                log.WriteLine(string.Join("\n", run.Output.Split('\n').Where(l => l.Contains("Exception") || l.Contains("   at ")).Take(40)));
            }
        }
    }
}
