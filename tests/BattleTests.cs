// Battle: the level setup and the level won or lost, run from the start through the
// host: sign-in, the trench home (whose loadout makes the squad's records), then the battle scene.
// The carriers' and soldiers' animation events are fired as the engine would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class BattleTests
    {
        /// <summary>Level 0 of Std_Env_1 with three squad members in slots 0-2.</summary>
        internal static GameRun Battle(Action setup = null)
        {
            var run = new GameRun(() =>
            {
                PlayerPrefs.SetInt("GamePlayTut", 1);
                PlayerPrefs.SetInt("levelSelected", 0);
                PlayerPrefs.SetString("SMOrderList", "x-0,0-1,1-2,2");
                if (setup != null) setup();
            });
            run.Run("frames 3");
            SceneManager.LoadScene(2);
            run.Run("frames 3");
            return run;
        }

        internal static EnemyEvent[] Soldiers()
        {
            return UnityEngine.Object.FindObjectsOfType<EnemyEvent>();
        }

        /// <summary>Each carrier's climb ends (its animation event).</summary>
        internal static void ReleaseCarriers()
        {
            foreach (EnemyMoveParent carrier in UnityEngine.Object.FindObjectsOfType<EnemyMoveParent>()) carrier.laderAnimatorCall(0);
        }

        internal static void Hit(EnemyEvent soldier, float damage)
        {
            soldier.Damage(damage, Vector3.forward, 0, soldier.transform.position);
        }

        /// <summary>The soldiers off their carriers and the squad down: they charge to the trench line.</summary>
        static void Charge(GameRun run)
        {
            ReleaseCarriers();
            foreach (SquadEvent squad in UnityEngine.Object.FindObjectsOfType<SquadEvent>()) squad.Damage(1000f, Vector3.back, 0, true);
            run.Run("wait 30");
        }

        static int Count(GameRun run, string member)
        {
            return int.Parse(run.Show(member));
        }

        // The level's waves come from its wave object (CallXML's per-wave counts), the nine slot
        // carriers are made, and the first wave's soldiers ride them in, one slot after another.
        [Fact]
        public void LevelSetupSpawnsTheFirstWaveOnTheSlotCarriers()
        {
            using (var run = Battle())
            {
                Assert.Equal("Std_Env_1", run.Run("scene"));
                Assert.Equal("[5, 4]", run.Show("CallXML.enemysInEachWave"));
                Assert.Equal("[0, 2]", run.Show("CallXML.grenadierInEachWave"));
                Assert.Equal("[0, 1]", run.Show("CallXML.shieldInEachWave"));
                Assert.Equal(9, UnityEngine.Object.FindObjectsOfType<EnemyMoveParent>().Length);
                run.Run("wait 8");
                EnemyEvent[] soldiers = Soldiers();
                Assert.Equal(5, soldiers.Length);
                Assert.All(soldiers, s => Assert.Equal("Seat", s.transform.parent.name));
                Assert.Equal(new[] { 0f, 2.8f, -2.8f, 5.6f, -5.6f }, soldiers.OrderBy(s => s.name).Select(s => (float)Math.Round(s.transform.position.x, 1)));
                Assert.Equal("5", run.Show("EnemyCtrl.waitCount"));
                Assert.DoesNotContain(run.Output.Split('\n'), l => l.StartsWith("Exception"));
            }
        }

        // Won: each wave's soldiers, let go by their carriers, fall to the
        // player's aimed fire (typed `aim`) or to the squad's shots; the second wave comes once the
        // first is down; a pause after the last enemy the level is won: the victory page with the
        // level's rewards, the kills' XP and the map status, and collecting moves the rewards in.
        [Fact]
        public void AimedFireAndTheSquadWinTheLevelAndTheRewardsAreCollected()
        {
            using (var run = Battle(() => new GameObject("Save").AddComponent<GameData>().saveGunDetails(0, 100, 20, 100, 10f, 0)))
            {
                SquadEvent member = UnityEngine.Object.FindObjectsOfType<SquadEvent>().First(m => m.name == "Squad0");
                for (int round = 0; round < 8 && run.Run("pref GameOver") != "1"; round++)
                {
                    run.Run("wait 8");
                    ReleaseCarriers();
                    run.Run("wait 8");
                    for (int shot = 0; shot < 8; shot++) { member.ShootNow(0); run.Run("wait 2"); }
                    foreach (EnemyEvent soldier in Soldiers().Where(s => s.transform.parent == null))
                        run.Run("aim " + soldier.name, "tap InPutCtrl.fireBtnAction 1", "wait 2", "tap InPutCtrl.fireBtnAction 0", "tap InPutCtrl.relodBtnClick", "wait 3.5");
                }
                Assert.Equal("1", run.Run("pref lastLvlStatus"));
                Assert.Equal("V I C T O R Y", run.Show("GameEndPage.gameEndTxts[0]"));
                Assert.Equal("120", run.Show("GameEndPage.gameEndTxts[3]"));
                Assert.Equal(12, Count(run, "InPutCtrl.enemyKillCount"));
                Assert.InRange(int.Parse(run.Show("InPutCtrl.textInUI[4]")), 1, 11);
                run.Run("tap InPutCtrl.buttonAction 200", "frames 2");
                Assert.Equal("0", run.Run("pref TempwarBonds"));
            }
        }

        // The next wave waits for the last enemy of this one.
        [Fact]
        public void TheNextWaveWaitsForTheLastEnemyOfTheWave()
        {
            using (var run = Battle())
            {
                run.Run("wait 8");
                EnemyEvent[] soldiers = Soldiers();
                foreach (EnemyEvent soldier in soldiers.Skip(1)) Hit(soldier, 1000f);
                run.Run("wait 5");
                Assert.Equal("0", run.Show("EnemyCtrl.currentWave"));
                Assert.Single(Soldiers());
                Hit(soldiers[0], 1000f);
                run.Run("wait 5");
                Assert.Equal("1", run.Show("EnemyCtrl.currentWave"));
                Assert.NotEmpty(Soldiers());
            }
        }

        // Lost: soldiers that reach the trench line go through it; the third breach loses the
        // level (defeat page, no rewards); one in the centre lane loses it at once. On the
        // squad page that follows, a fallen member is revived for war bonds.
        [Fact]
        public void TheThirdBreachLosesTheLevel()
        {
            using (var run = Battle(() => PlayerPrefs.SetInt("warBonds", 100)))
            {
                run.Run("wait 8");
                Hit(Soldiers().Single(s => Math.Abs(s.transform.position.x) < 0.1f), 1000f);
                Charge(run);
                Assert.Equal("3", run.Show("EnemyCtrl.breachCount"));
                Assert.Equal("0", run.Run("pref lastLvlStatus"));
                Assert.Equal("D E F E A T", run.Show("GameEndPage.gameEndTxts[0]"));
                run.Run("tap InPutCtrl.buttonAction 201", "tap InPutCtrl.sMBtnActions 1");
                Assert.Equal("inactive", run.Show("InPutCtrl.squadHealthSlider[0].gameObject"));
                run.Run("tap InPutCtrl.sMBtnActions 9");
                Assert.Equal("70", run.Run("pref warBonds"));
                Assert.Equal("active", run.Show("InPutCtrl.squadHealthSlider[0].gameObject"));
            }
            using (var run = Battle())
            {
                run.Run("wait 8");
                foreach (EnemyEvent side in Soldiers().Where(s => Math.Abs(s.transform.position.x) > 1f)) Hit(side, 1000f);
                Charge(run);
                Assert.Equal("0", run.Show("EnemyCtrl.breachCount"));
                Assert.Equal("D E F E A T", run.Show("GameEndPage.gameEndTxts[0]"));
            }
        }

        // From a new player's start: the grid's tutorial lays a row of barbed wire,
        // the player adds a mine in the centre lane and fights without a squad. The centre soldier,
        // off his carrier, charges: the wire holds him until his cuts (the clip's events) tear it,
        // the mine goes off under him, and at the trench line the level is lost.
        [Fact]
        public void WireAndMineMeetTheSoldierOnHisWayToTheTrench()
        {
            using (var run = new GameRun())
            {
                run.Run("frames 5", "wait 3", "tap HomeUI.doActionInUI 5", "frames 3",
                    "drag Inventory/BarbWire/0 Inventory/slots/2,6", "drag Inventory/Mine/1 Inventory/slots/0,4",
                    "tap Inventory.PlayBtn 0", "tap Inventory.squadPopupBtn 1", "tap Inventory.perksBtnAction 6", "wait 0.6",
                    "frames 3", "wait 6", "tap EnemyMoveParent.laderAnimatorCall 0", "wait 20");
                EnemyEvent soldier = Soldiers().Single(s => s.transform.parent == null);
                Assert.InRange(soldier.transform.position.z, 14.5f, 15.5f);
                Assert.True(soldier.GetComponent<Animator>().GetBool("BarbWire"));
                for (int i = 0; i < 6; i++) run.Run("tap EnemyEvent.giveDamageToObstacle");
                Assert.Equal("1", run.Show("GameCtrl.barbareCount"));
                run.Run("wait 6");
                Assert.Equal("75", soldier.EnemyHelathText.text);
                Assert.Equal("1", run.Show("GameCtrl.mineCount"));
                run.Run("wait 7");
                Assert.Equal("0", run.Run("pref lastLvlStatus"));
                Assert.Equal("D E F E A T", run.Show("GameEndPage.gameEndTxts[0]"));
            }
        }
    }
}
