// The other enemy kinds (E5-E14) and the battle hazards (B15), run from the start through the host.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class EnemyKindsTests
    {
        readonly ITestOutputHelper log;
        public EnemyKindsTests(ITestOutputHelper log) { this.log = log; }

        /// <summary>Level 0 of a battle scene whose wave object is the named WaveEditor/ wave.</summary>
        static GameRun Battle(string wave, int scene = 2)
        {
            var run = new GameRun(() =>
            {
                PlayerPrefs.SetInt("GamePlayTut", 1);
                PlayerPrefs.SetInt("levelSelected", 0);
                PlayerPrefs.SetString("SMOrderList", "x-0,0-1,1-2,2");
            });
            run.Run("frames 3");
            SceneManager.LoadScene(scene);
            run.Run("frames 1");
            UnityEngine.Object.FindObjectOfType<WaveEditor>().LevelWaveObj[0] = Resources.Load<GameObject>("WaveEditor/" + wave);
            run.Run("frames 2");
            return run;
        }

        static string Where(Component c) { return c.name + (c.gameObject.activeSelf ? "" : "(off)") + " " + c.transform.position; }

        [Fact]
        public void Explore()
        {
            using (var run = Battle("NuetralSimple", 16))
            {
                for (int i = 0; i < 10; i++)
                {
                    run.Run("wait 1.5");
                    foreach (var z in UnityEngine.Object.FindObjectsOfType<DummyStarVampire>()) log.WriteLine(Where(z));
                    foreach (var z in UnityEngine.Object.FindObjectsOfType<StarVampireController>()) log.WriteLine(Where(z) + " hp " + z.DamageShow());
                    foreach (var z in UnityEngine.Object.FindObjectsOfType<WingedHorrorController>()) log.WriteLine(Where(z) + " hp " + z.DamageShow() + " " + string.Join(",", new[]{"count","Direction","ReadyToAttack","whichWay","DownCount","UpCount","LoopCirculatingCount"}.Select(f => f + "=" + typeof(WingedHorrorController).GetField(f, System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public).GetValue(z))));
                    foreach (var z in UnityEngine.Object.FindObjectsOfType<ElderGodController>()) log.WriteLine(Where(z) + " hp " + z.DamageShow());
                    foreach (var z in UnityEngine.Object.FindObjectsOfType<DragonMoves>()) log.WriteLine(Where(z) + " " + z.dragonObj.GetComponent<Animator>().GetBool("Bite1"));
                }
                log.WriteLine(run.Run("show EnemyCtrl.waitCount", "show EnemyCtrl.killCount", "show EnemyCtrl.currentWave"));
                log.WriteLine(string.Join("\n", run.Output.Split('\n').Take(300)));
            }
        }
    }
}
