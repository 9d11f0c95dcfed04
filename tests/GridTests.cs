// The grid before battle (scene 3), reached from the trench home as the player does; drags are
// delivered to the items and slots as the event system does. Also the level data CallXML reads.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its own GameRun inside a using block, so the save folder is removed and the
    /// console restored even when an assertion fails; the next GameRun resets the static engine
    /// state.
    /// </summary>
    public class GridTests
    {
        /// <summary>Starts the program and walks from the trench home to the grid; campaign opens it
        /// for a campaign territory rather than the first fight.</summary>
        static GameRun OpenGrid(Action setup = null, bool campaign = false)
        {
            var run = new GameRun(setup);
            // Five frames and a three-second wait let the trench home come up before doActionInUI
            // 5 is tapped; the scene name is read only after three more frames.
            run.Run("frames 5", "wait 3", "tap HomeUI.doActionInUI 5");
            // The pref is written after the tap and before those frames, so it is in place while
            // scene "UI" comes up.
            if (campaign) PlayerPrefs.SetInt("GamePlayTut", 1);
            run.Run("frames 3");
            Assert.Equal("UI", run.Run("scene"));
            return run;
        }

        /// <summary>
        /// GameObject.Find returns null when no active object has that path; the tests use it to
        /// check that a stock slot still shows its item after one copy was dragged out.
        /// </summary>
        static GameObject Item(string path) { return GameObject.Find("Inventory/" + path); }

        /// <summary>Drags an item onto a slot, as the typed `drag` command does.</summary>
        static void Drag(string item, string slot) { Host.Session.Drag("Inventory/" + item, "Inventory/" + slot); }

        /// <summary>
        /// Marks the grid tutorial done; 8 is the uiTut value the tutorial itself leaves once its
        /// first defence is placed, as FirstDefenceInTheTutorialFillsItsRow shows.
        /// </summary>
        static void AfterTutorial() { PlayerPrefs.SetInt("gridTTFinished", 1); PlayerPrefs.SetInt("uiTut", 8); }

        [Fact]
        public void PlacingDefencesKeepsStockAndTheSavedList()
        {
            using (var run = OpenGrid(AfterTutorial))
            {
                Drag("BarbWire/0", "slots/0,3");
                // Each placement is saved as "-" followed by the slot's two coordinates and the
                // item index: barb wire 0 on slot 0,3 gives "-0,3,0", and its stock drops from 10
                // to 9.
                Assert.Equal("-0,3,0", run.Run("pref objList"));
                Assert.Equal("9", run.Show("Inventory.inventoryCounts[0]"));
                Assert.NotNull(Item("BarbWire/0"));
                // Back to the bin: the stock is whole again.
                Drag("slots/0,3/0", "Bin");
                Assert.Equal("10", run.Run("frames 1", "show Inventory.inventoryCounts[0]"));
                // Removing the only placement leaves objList as an empty string.
                Assert.Equal("", run.Run("pref objList"));
                // The squad members' fire thrower leaves its slot "Spare5" for a squad position.
                Drag("Spare5/5", "smSlots/5,2");
                // Squad slots use the same format: item 5 on smSlots/5,2 gives "-5,2,5", and its
                // stock then reads 4.
                Assert.Equal("-5,2,5", run.Run("pref objList"));
                Assert.Equal("4", run.Show("Inventory.inventoryCounts[5]"));
                Assert.NotNull(Item("Spare5/5"));
            }
        }

        [Theory]
        [InlineData(0, "UI_Trench")]
        [InlineData(1, "UI_Trench_Eve")]
        public void BackLeadsToTheTrenchByDayAndInTheEvening(int evening, string trench)
        {
            // TrenchDayMode picks which trench PlayBtn 1 returns to: 0 gives the day scene and 1
            // the evening one.
            using (var run = OpenGrid(() => { AfterTutorial(); PlayerPrefs.SetInt("ttLevel", 6); PlayerPrefs.SetInt("TrenchDayMode", evening); }))
                Assert.Equal(trench, run.Run("tap Inventory.PlayBtn 1", "frames 1", "scene"));
        }

        [Fact]
        public void FirstDefenceInTheTutorialFillsItsRow()
        {
            using (var run = OpenGrid())
            {
                // Without AfterTutorial the first-fight tutorial is running, and its first popup
                // is open before the drag.
                Assert.Equal("active", run.Show("Inventory.tutorialPopUP[0]"));
                Drag("BarbWire/0", "slots/2,6");
                string placed = run.Run("pref objList");
                // Splitting on "-2," with empty entries removed counts the placements in row 2:
                // one drag yields ten, so the tutorial fills the whole row; uiTut then reads 8 and
                // popup 4 opens.
                Assert.Equal(10, placed.Split(new[] { "-2," }, StringSplitOptions.RemoveEmptyEntries).Length);
                Assert.Equal("8", run.Run("pref uiTut"));
                Assert.Equal("active", run.Show("Inventory.tutorialPopUP[4]"));
            }
        }

        [Fact]
        public void WavePreviewStepsThroughTheWaves()
        {
            using (var run = OpenGrid())
            {
                // The first fight's three waves are saved as names joined by "-"; the per-wave
                // arrays list 3, 4 and 4 enemies, with 0, 1 and 2 grenadiers, for those same
                // waves.
                Assert.Equal("TutorialWaveSimple-TutorialWaveMedium-TutorialWaveMedium2", run.Run("pref LevelList"));
                Assert.Equal("1/3", run.Show("Inventory.totalWaveNoText"));
                Assert.Equal("[3, 4, 4]", run.Show("Inventory.enemysInEachWave"));
                Assert.Equal("[0, 1, 2]", run.Show("Inventory.grenadierInEachWave"));
                // Wave 1 comes only from the middle lane.
                Assert.Equal("active", run.Show("Inventory.Enemy_CtgryMidImage[0].gameObject"));
                Assert.Equal("inactive", run.Show("Inventory.Enemy_CtgryLeftImage[0].gameObject"));
                Assert.Equal("inactive", run.Show("Inventory.prevWave"));

                // WaveArrowClick 0 steps forward and 1 steps back; the counter shows current wave
                // over total, and prevWave and nextWave hide at the first and last wave.
                run.Run("tap Inventory.WaveArrowClick 0");
                Assert.Equal("2/3", run.Show("Inventory.totalWaveNoText"));
                Assert.Equal("active", run.Show("Inventory.Enemy_CtgryLeftImage[0].gameObject"));
                Assert.Equal("active", run.Show("Inventory.Enemy_CtgryRightImage[0].gameObject"));
                Assert.Equal("active", run.Show("Inventory.prevWave"));
                // Two forward taps from wave 2 stop at 3/3 rather than running past the end.
                run.Run("tap Inventory.WaveArrowClick 0", "tap Inventory.WaveArrowClick 0");
                Assert.Equal("3/3", run.Show("Inventory.totalWaveNoText"));
                Assert.Equal("inactive", run.Show("Inventory.nextWave"));
                Assert.Equal("2/3", run.Run("tap Inventory.WaveArrowClick 1", "show Inventory.totalWaveNoText"));
            }
        }

        /// <summary>
        /// Each field's position is the enemy type number it counts: the check below compares the
        /// field at index type with the number of enemyType entries equal to type.
        /// </summary>
        static readonly string[] countFields = { "enemysInEachWave", "grenadierInEachWave", "shieldInEachWave", "heavyInEachWave",
            "pilHeavyInEachWave", "riderInEachWave", "fireManInEachWave", "shamblerInWave", "creeperInWave", "golemInWave", "tankInWave",
            "leechInWave", "ratsInWave" };

        [Theory]
        [InlineData(1, 40)]
        [InlineData(0, 25)]
        public void SavedWaveNamesAreTheWavesPreviewed(int enemyBase, int resourcePoints)
        {
            // The check runs under two sets of these prefs with campaign set, so the grid picks
            // its waves outside the first fight.
            Action setup = () => { PlayerPrefs.SetInt("LevelResourcePoint", resourcePoints); PlayerPrefs.SetInt("EnemeBaseLevel", enemyBase); };
            using (var run = OpenGrid(setup, campaign: true))
            {
                string[] names = run.Run("pref LevelList").Split('-');
                // Each shown array such as "[3, 4, 4]" is stripped of brackets and split on ", ",
                // giving one string per wave for each enemy type.
                string[][] counts = countFields.Select(f => run.Show("Inventory." + f).Trim('[', ']').Split(", ")).ToArray();
                Assert.Equal(names.Length, counts[0].Length);
                for (int wave = 0; wave < names.Length; wave++)
                {
                    // Only waves[0] of each named WaveEditor prefab is counted, so each previewed
                    // column must match the first wave entry of the prefab that its saved name
                    // loads.
                    var spawner = ((GameObject)Resources.Load("WaveEditor/" + names[wave], typeof(GameObject))).GetComponent<WaveSpawner>();
                    for (int type = 0; type < countFields.Length; type++)
                        Assert.Equal(spawner.waves[0].enemyType.Count(t => t == type).ToString(), counts[type][wave]);
                }
            }
        }

        [Fact]
        public void SquadOnTheGridThenPerksAndTheBattle()
        {
            using (var run = OpenGrid(() => { AfterTutorial(); PlayerPrefs.SetInt("warBonds", 150); }))
            {
                // uiBtnAcion 0 opens the roster; the 0.6-second wait lets the names fill before
                // the first is read.
                run.Run("tap Inventory.uiBtnAcion 0", "wait 0.6");
                Assert.Equal("PRIVATE HARRY", run.Show("TrenchUI.rosterNames[0]"));
                run.Run("drag Inventory/Roster/SM#1/10 Inventory/SquadSlots/S,2"); // the second box
                // uiBtnAcion 1 saves the squad order: the member dragged from roster entry 1 to
                // box 2 is stored as "-1,2".
                Assert.Equal("-1,2", run.Run("tap Inventory.uiBtnAcion 1", "pref SMOrderList"));

                run.Run("tap Inventory.PlayBtn 0");
                Assert.Equal("active", run.Show("Inventory.perksPopUp"));
                // A howitzer for 100 war bonds (its count shows on flareCountText); then too few.
                int howitzers = int.Parse(run.Show("Inventory.flareCountText"));
                // The purse of 150 drops to 50, so perksBtnAction 0 costs 100 and raises the shown
                // count by one; perksBtnAction 2 at 50 opens the war bonds popup and leaves the
                // purse at 50.
                run.Run("tap Inventory.perksBtnAction 0");
                Assert.Equal("50", run.Run("pref warBonds"));
                Assert.Equal((howitzers + 1).ToString(), run.Show("Inventory.flareCountText"));
                run.Run("tap Inventory.perksBtnAction 2");
                Assert.Equal("active", run.Show("Inventory.warBondsPopUp.gameObject"));
                Assert.Equal("50", run.Run("pref warBonds"));

                // perksBtnAction 6 starts the battle: the loading panel shows at once and the
                // battle scene is current after 0.6 seconds.
                run.Run("tap Inventory.perksBtnAction 6");
                Assert.Equal("active", run.Show("Inventory.loading"));
                run.Run("wait 0.6");
                Assert.Equal("Std_Env_1", run.Run("scene"));
            }
        }

        [Fact]
        public void LevelDataIsReadAndPlacedDefencesStandInTheBattle()
        {
            using (var run = OpenGrid(AfterTutorial))
            {
                // LoadXmlDetails is tapped by hand here, so gunList and the loaded flag can be
                // checked while still on the grid.
                run.Run("tap CallXML.LoadXmlDetails 0");
                Assert.Equal("[[3, 30, 35]]", run.Show("CallXML.gunList"));
                Assert.Equal("True", run.Show("CallXML.loaded"));

                Drag("BarbWire/0", "slots/0,0");
                Drag("BarbWire/0", "slots/0,1");
                Drag("BarbWire/0", "slots/0,2");
                Drag("Mine/1", "slots/1,8");
                Drag("TankBlocker/2", "slots/3,4");
                // The tank blocker is placed and then dropped in the bin, so only the barb wires
                // and the mine are expected in the battle.
                Drag("slots/3,4/2", "Bin");
                // With no squad placed the player is asked first, and may go on without.
                run.Run("tap Inventory.PlayBtn 0");
                Assert.Equal("active", run.Show("Inventory.squaMatePopup"));
                Assert.Equal("inactive", run.Show("Inventory.perksPopUp"));
                // squadPopupBtn 1 goes on without a squad, after which perksBtnAction 6 starts the
                // battle as in the squad test.
                run.Run("tap Inventory.squadPopupBtn 1", "tap Inventory.perksBtnAction 6", "wait 0.6", "frames 3");
                Assert.Equal("Std_Env_1", run.Run("scene"));

                // The level's WaveEditor gives two waves; the XML gives the player's health.
                Assert.Equal("[[1000]]", run.Show("CallXML.playerDetails"));
                Assert.Equal(2, run.Show("CallXML.enemysInEachWave").Split(',').Length);
                // A run of three barb wires from the left edge: left, centre and right pieces, 2.8 apart.
                Assert.Equal(-11.2f, GameObject.Find("BarbWireLeft(Clone)").transform.position.x, 3);
                Assert.Equal(-8.4f, GameObject.Find("BarbWireCenter(Clone)").transform.position.x, 3);
                Assert.Equal(-5.6f, GameObject.Find("BarbWireRight(Clone)").transform.position.x, 3);
                Assert.NotNull(GameObject.Find("Mine(Clone)"));
                Assert.Null(GameObject.Find("TankBlocker(Clone)"));
            }
        }
    }
}
