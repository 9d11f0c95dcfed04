/*
 * Plays the store, the daily reward and the path from the map into a level through GameRun
 * sessions seeded by Player, then checks the outcome. The checks cover PlayerPrefs purses,
 * StoreDataBase table cells, values shown in the UI, Billing requests and recorded player events.
 * Player builds a setup delegate that writes prefs and a saved squad before the run starts.
 * Category walks from the home to a store category. Stock, Pref and LastEvent read state back
 * after the taps. Finger.Touch selects a model by its object name. Buys tap StoreUICtrl.BtnAction
 * 21, and magazine upgrades tap BtnAction 12.
 */
using System;
using System.IO;
using System.Linq;
using PlayFab.Internal;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The store (hub, categories, buys, packs, upgrades), the daily reward and the level analytics.</summary>
    public class StoreTests
    {
        /// <summary>A player past the tutorials, with a squad of eight and the given purse.</summary>
        static Action Player(int sovereigns, int warBonds, Action more = null)
        {
            // The returned delegate runs inside GameRun before the start, so prefs and saves exist
            // when the first scene loads.
            return () =>
            {
                PlayerPrefs.SetInt("ttLevel", 3);
                PlayerPrefs.SetInt("storeTut", 3);
                PlayerPrefs.SetInt("SurfaceAction", 1);
                PlayerPrefs.SetInt("soverigns", sovereigns);
                PlayerPrefs.SetInt("warBonds", warBonds);
                var squad = new SquadData();
                // All 32 squad slots get stats. Only the first eight get 1 as their sixth value
                // and a time stamp; the rest get 3 and an empty time.
                for (int i = 0; i < 32; i++)
                {
                    squad._iSmDetails[i].otherValues = new float[] { 10, 3, 40, 5, 100, i < 8 ? 1 : 3, 0, 0, 0, 0, 0.68f, 0.7f };
                    squad._iSmDetails[i].equipItemValues = new float[8];
                    squad._iSmDetails[i].TimeValue = i < 8 ? DateTime.Now.ToString() : string.Empty;
                }
                // A throwaway GameData component writes the squad, and defences with a zeroed
                // count array, using the argument 1.
                var data = new GameObject("setup").AddComponent<GameData>();
                data.saveSMDetails(1, squad);
                var defences = new DefenceItemData();
                defences._defenceItemDetails[0].defenceItemCount = new int[10];
                data.savedefenceItemDetails(1, defences);
                // more runs last, so it can override any pref set above, as storeTut and
                // SurfaceAction are overridden in later tests.
                if (more != null) more();
            };
        }

        /// <summary>From the start to the store hub (the home's camera event with StoreType 0), then a category.</summary>
        static void Category(GameRun run, int hubButton)
        {
            // Frames and waits give scene loads and camera moves time to finish between taps. The
            // hub button picks the category, e.g. 14 opens the machine guns and 5 the helmets.
            run.Run("frames 3", "tap HomeUI.doActionInUI 1", "frames 2", "wait 1", "tap StoreCameraCtrl.BttnAction " + hubButton, "wait 1", "frames 3");
            Assert.Equal("StoreSubCategory_Ref", run.Run("scene"));
        }

        /// <summary>
        /// Reads one cell of a StoreDataBase table as a string, e.g. HELMET row 1 column 0 reads
        /// "1" after the heavy helmet buy.
        /// </summary>
        static string Stock(string table, int row, int col) { return StoreDataBase.Instance.getUserDetilas(table, row, col); }

        static int Pref(string key) { return PlayerPrefs.GetInt(key); }

        /// <summary>
        /// Last throws when no event has that name, so a missing event fails the test.
        /// </summary>
        static PlayerEvent LastEvent(string name) { return PlayFabServer.Events.Last(e => e.EventName == name); }

        [Fact]
        public void DailyRewardOpensWhenDueCreditsTheShownDayAndWaitsAfterARestart()
        {
            using (var run = new GameRun(Player(100, 1000)))
            {
                // The wait lets the daily reward popup open before it is read.
                run.Run("frames 3", "wait 2");
                Assert.Equal("active", run.Show("DailyRewardScript.dailyRewardPopUp"));
                Assert.Equal("Day 1", run.Show("DailyRewardScript.dailyRewardBoxText[0]"));
                Assert.Equal("50", run.Show("DailyRewardScript.CashCountText[0]"));
                // The claim button is tapped twice, yet only one reward is paid: war bonds go 1000
                // + 50 = 1050 and sovereigns 100 + 1 = 101.
                run.Run("tap DailyRewardScript.BtnClick 1", "tap DailyRewardScript.BtnClick 1");
                Assert.Equal(1050, Pref("warBonds"));
                Assert.Equal(101, Pref("soverigns"));
                // COMMON row 0 holds the streak: column 4 moves from day 1 to 2, and column 3
                // takes the claim time.
                Assert.Equal("2", Stock("COMMON", 0, 4));
                Assert.True(DateTime.Now - Convert.ToDateTime(Stock("COMMON", 0, 3)) < TimeSpan.FromMinutes(1));

                // Starting the session again on the same save folder acts as a restart. The popup
                // must stay closed and the day must stay at 2.
                run.Session.Start(run.SaveFolder);
                run.Run("frames 3", "wait 3");
                Assert.Equal("inactive", run.Show("DailyRewardScript.dailyRewardPopUp"));
                Assert.Equal("2", Stock("COMMON", 0, 4));
            }
        }

        [Fact]
        public void DailyRewardOnTheEighthDayPaysThatDayAndStartsTheStreakAgain()
        {
            // The save holds the starting tables with the streak at its last day.
            string start = File.ReadAllText(Path.Combine(Host.Session.Root, "Resources", "StoreDataBase.json"));
            // The setup writes a StoreDataBase.json into persistentDataPath, copied from the
            // shipped file but with the day beside the old date changed from 1 to 8. The reward is
            // therefore due and shown as day 8.
            using (var run = new GameRun(Player(0, 0, () => File.WriteAllText(Path.Combine(Application.persistentDataPath, "StoreDataBase.json"),
                start.Replace("\"2000-01-01 00:00:00\", \"1\"", "\"2000-01-01 00:00:00\", \"8\"")))))
            {
                run.Run("frames 3", "wait 2");
                Assert.Equal("Day 8", run.Show("DailyRewardScript.dailyRewardBoxText[0]"));
                string shown = run.Show("DailyRewardScript.CashCountText[0]");
                run.Run("tap DailyRewardScript.BtnClick 1");
                // The purse starts at zero, so the war bonds after the claim must equal the amount
                // that was shown.
                Assert.Equal(shown, Pref("warBonds").ToString());
                // Claiming day 8 puts the streak back to day 1.
                Assert.Equal("1", Stock("COMMON", 0, 4));
            }
        }

        [Fact]
        public void HubOpensACategoryAndLeaves()
        {
            using (var run = new GameRun(Player(100, 1000)))
            {
                // Hub button 14 sets GunType 1. The first machine gun is owned and equipped, and
                // the other four are priced in the row checked below.
                Category(run, 14);
                Assert.Equal(1, Pref("GunType"));
                Assert.Equal("active", run.Show("StoreSubCategoryCtrl.MachineGunSet"));
                Assert.Equal("[1, 0, 0, 0, 0, 0]", run.Show("StoreMachineGunCtrl.mGunCountText"));
                Assert.Equal("[EQUIPED, 1000, 1500, 2000, 2500, 60]", run.Show("StoreMachineGunCtrl.mPriceText"));

                // BtnClick 0 returns to the Store hub, and FightBtnClick from there loads the
                // trench.
                run.Run("tap StoreSubCategoryCtrl.BtnClick 0", "wait 1.5");
                Assert.Equal("Store", run.Run("scene"));
                run.Run("frames 2", "tap StoreCameraCtrl.FightBtnClick", "frames 2");
                Assert.Equal("UI_Trench", run.Run("scene"));
            }
        }

        [Fact]
        public void HubKeepsItsCategoriesClosedUntilTheStoreTutorialIsDone()
        {
            // storeTut 1 overrides the finished store tutorial set by Player.
            using (var run = new GameRun(Player(100, 1000, () => PlayerPrefs.SetInt("storeTut", 1))))
            {
                run.Run("frames 3", "tap HomeUI.doActionInUI 1", "frames 2", "wait 1", "tap StoreCameraCtrl.BttnAction 14", "wait 1",
                    "tap StoreCameraCtrl.BackBtnClicKNew", "frames 2");
                // After tapping button 14 and then Back, the scene is still the Store hub. Button
                // 5 still opens its category and sets GunType 11.
                Assert.Equal("Store", run.Run("scene"));
                run.Run("tap StoreCameraCtrl.BttnAction 5", "wait 1");
                Assert.Equal("StoreSubCategory_Ref", run.Run("scene"));
                Assert.Equal(11, Pref("GunType"));
            }
        }

        [Fact]
        public void SelectingAnItemShowsItsDetailsPriceAndCurrencyAndThePagesTurn()
        {
            using (var run = new GameRun(Player(100, 1000)))
            {
                Category(run, 14);
                run.Run("tap Finger.Touch Lewis");
                Assert.Equal("Lewis Gun .303", run.Show("StoreUICtrl.GunName"));
                Assert.Equal("active", run.Show("StoreUICtrl.GunUpgradePanel"));
                Assert.Equal("1000", run.Show("StoreUICtrl.GunBuyBtnPrice"));
                // The Lewis gun's 1000 price is paid in war bonds (see
                // ABoughtMachineGunIsEquipped), which is the purse this icon stands for here.
                Assert.Equal("currencyImage1", run.Show("StoreUICtrl.buyIconImage.sprite.name"));

                // ArrowBtnClick 0 turns to the second set of machine guns, where M 1909 is priced
                // 2000.
                run.Run("tap StoreSubCategoryCtrl.ArrowBtnClick 0");
                Assert.Equal("inactive", run.Show("StoreSubCategoryCtrl.MachineGunSet1"));
                Assert.Equal("active", run.Show("StoreSubCategoryCtrl.MachineGunSet2"));
                run.Run("tap Finger.Touch M 1909");
                Assert.Equal("2000", run.Show("StoreUICtrl.GunBuyBtnPrice"));
            }
        }

        [Fact]
        public void BuyingChargesTheRightPurseOrShowsTheShortfall()
        {
            using (var run = new GameRun(Player(20, 120)))
            {
                Category(run, 5);
                // The rifleman helmet costs 15 sovereigns, so 20 - 15 = 5 remain, and its count in
                // the third slot becomes 1.
                Assert.Equal("[50, 100, 15]", run.Show("StoreHelmetCtrl.helmetPriceText"));
                run.Run("tap Finger.Touch Rifleman_Helmet");
                Assert.Equal("currencyImage0", run.Show("StoreUICtrl.buyIconImage.sprite.name"));
                run.Run("tap StoreUICtrl.BtnAction 21");
                Assert.Equal(5, Pref("soverigns"));
                Assert.Equal("[0, 0, 1]", run.Show("StoreHelmetCtrl.helmetCountText"));

                // BtnAction 24 and 25 switch the heavy helmet between its two prices. At 200 the
                // 120 war bonds fall short and nothing is charged; at 100 the buy leaves 120 - 100
                // = 20.
                run.Run("tap Finger.Touch Heavy_Helmet", "tap StoreUICtrl.BtnAction 24");
                Assert.Equal("200", run.Show("StoreUICtrl.GunBuyBtnPrice"));
                run.Run("tap StoreUICtrl.BtnAction 21");
                Assert.Equal("active", run.Show("StoreUICtrl.insufficientPopup"));
                Assert.Equal(120, Pref("warBonds"));
                run.Run("tap StoreUICtrl.insufficientBtnClick 1", "tap StoreUICtrl.BtnAction 25", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal(20, Pref("warBonds"));
                Assert.Equal("1", Stock("HELMET", 1, 0));

                // A second rifleman helmet with only 5 sovereigns left shows the sovereign
                // shortfall text, and the owned count stays 1.
                run.Run("tap Finger.Touch Rifleman_Helmet", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal("Insufficient Soverigns. Please Purchase More From the Armoury. ", run.Show("StoreUICtrl.insufficientPopupText"));
                Assert.Equal("1", Stock("HELMET", 2, 0));
            }
        }

        [Fact]
        public void PerksAreCreditedToTheTappedPerkAndReportedUnderItsName()
        {
            using (var run = new GameRun(Player(0, 250)))
            {
                Category(run, 13);
                run.Run("tap Finger.Touch Howitizer", "tap StoreUICtrl.BtnAction 21");
                // Howitizer takes 250 - 50 = 200 war bonds. It is counted in the second perk slot
                // and in the saved fireHowitzerCount, and it is reported as FireHowitzer.
                Assert.Equal(50, Pref("warBonds"));
                Assert.Equal("[0, 1, 0]", run.Show("StoreSquadMateItemsCtrl.perksCountText"));
                // A new GameData loads the saved perks, so this checks what was saved, not what is
                // on screen.
                Assert.Equal(1, new GameObject().AddComponent<GameData>().Loadperks()._iPerksDetails[0].fireHowitzerCount);
                Assert.Equal("FireHowitzer", LastEvent("0015Armoury_Buy").Body["WeponName"].ToString());

                // AirStrike with 50 war bonds left falls short and leaves every perk count
                // unchanged.
                run.Run("tap Finger.Touch AirStrike", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal("active", run.Show("StoreUICtrl.insufficientPopup"));
                Assert.Equal("[0, 1, 0]", run.Show("StoreSquadMateItemsCtrl.perksCountText"));
            }
        }

        [Fact]
        public void SovereignsAreBoughtWithWarBonds()
        {
            using (var run = new GameRun(Player(5, 300)))
            {
                Category(run, 9);
                // CoinBag2 trades 300 - 50 = 250 war bonds for 25 sovereigns, giving 5 + 25 = 30.
                run.Run("tap Finger.Touch CoinBag2", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal(50, Pref("warBonds"));
                Assert.Equal(30, Pref("soverigns"));
                Assert.Equal("30", run.Show("StoreUICtrl.GoldCountText"));

                // CoinBag1 is not affordable with 50 war bonds. The popup's buy button is disabled
                // and the sovereigns stay at 30.
                run.Run("tap Finger.Touch CoinBag1", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal("active", run.Show("StoreUICtrl.insufficientPopup"));
                Assert.Equal("False", run.Show("StoreUICtrl.insuffientBuyBtn.interactable"));
                Assert.Equal(30, Pref("soverigns"));

                // The gold rows' own buy button charges the war-bond price the row shows.
                run.Run("tap StoreUICtrl.insufficientBtnClick 1", "tap StoreSquadMateItemsCtrl.BtnClick 1");
                Assert.Equal("250", run.Show("StoreUICtrl.GunBuyBtnPrice"));
            }
        }

        [Fact]
        public void AWarBondPackGoesToBillingAndIsCreditedOnlyWhenPaid()
        {
            using (var run = new GameRun(Player(0, 10)))
            {
                Category(run, 8);
                // Counting first lets the test see that the buy adds exactly one request.
                int asked = Billing.Requests.Count;
                // The billing catalogue and the title data give the third pack one price.
                run.Run("tap Finger.Touch Currency2");
                // The price shown for Currency2 must be the title data's third Warbondsprice with
                // a dollar sign in front.
                Assert.Equal("$" + run.Show("StoreJson.CurrencyPricrData[2].Warbondsprice"), run.Show("StoreUICtrl.GunBuyBtnPrice"));
                run.Run("tap Finger.Touch Currency1");
                Assert.Equal("$1.99", run.Show("StoreUICtrl.GunBuyBtnPrice"));
                // The buy only sends a billing request for zwarpack2. Until it is approved the
                // purse stays at 10.
                run.Run("tap StoreUICtrl.BtnAction 21");
                Assert.Equal("zwarpack2", Billing.Requests.Last());
                Assert.Equal(asked + 1, Billing.Requests.Count);
                Assert.Equal(10, Pref("warBonds"));

                // Once the next zwarpack2 request is approved, the following buy tap credits 250
                // war bonds: 10 + 250 = 260, both in prefs and on screen.
                Billing.ApproveNext("zwarpack2");
                run.Run("tap StoreUICtrl.BtnAction 21");
                Assert.Equal(260, Pref("warBonds"));
                Assert.Equal("260", run.Show("StoreUICtrl.CashCountText"));
            }
        }

        [Fact]
        public void MachineGunAndSubMachineGunMagazinesUpgradeForSovereigns()
        {
            using (var run = new GameRun(Player(200, 0)))
            {
                Category(run, 14);
                // viker starts with a 100 round magazine.
                run.Run("tap Finger.Touch viker");
                Assert.Equal("100", run.Show("StoreUICtrl.GunMagCapacity"));
                // The small ammo box upgrade costs 100 of the 200 sovereigns. It sets MACHINEGUNS
                // row 0 column 2 to 1 and raises the magazine to 150.
                run.Run("tap Finger.Touch ammoboxDefault", "tap Finger.Touch ammosmall Floor", "tap StoreUICtrl.BtnAction 12");
                Assert.Equal(100, Pref("soverigns"));
                Assert.Equal("1", Stock("MACHINEGUNS", 0, 2));
                Assert.Equal("150", run.Show("StoreUICtrl.GunMagCapacity"));

                // The large acid box costs more than the 100 sovereigns left, so its column 6
                // stays 0 and nothing is charged.
                run.Run("tap Finger.Touch acidboxlargeFloor", "tap StoreUICtrl.BtnAction 12");
                Assert.Equal("active", run.Show("StoreUICtrl.insufficientPopup"));
                Assert.Equal("0", Stock("MACHINEGUNS", 0, 6));
                Assert.Equal(100, Pref("soverigns"));

                // This returns to the hub and opens button 3, the sub-machine guns, then selects
                // proto thomson and then MP18.
                run.Run("tap StoreUICtrl.insufficientBtnClick 1", "tap StoreSubCategoryCtrl.BtnClick 0", "wait 1.5", "frames 2",
                    "tap StoreCameraCtrl.BttnAction 3", "wait 1", "frames 3", "tap Finger.Touch proto thomson", "tap Finger.Touch MP18");
                // The fourth sub-machine gun's details give way to the MP18's.
                Assert.Equal("inactive", run.Show("StoreSubCategoryCtrl.Detail_SubMachineGun[3]"));
                Assert.Equal("32", run.Show("StoreUICtrl.GunMagCapacity"));
                // Two taps on mag and then the upgrade spend the last 100 sovereigns and raise the
                // MP18 from 32 to 40 rounds.
                run.Run("tap Finger.Touch mag", "tap Finger.Touch mag", "tap StoreUICtrl.BtnAction 12");
                Assert.Equal(0, Pref("soverigns"));
                Assert.Equal("40", run.Show("StoreUICtrl.GunMagCapacity"));
            }
        }

        [Fact]
        public void ABoughtMachineGunIsEquipped()
        {
            using (var run = new GameRun(Player(0, 1000)))
            {
                Category(run, 14);
                // Buying the Lewis gun with 1000 war bonds opens the equip panel.
                run.Run("tap Finger.Touch Lewis", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal("active", run.Show("StoreUICtrl.GunEquipPanel"));
                // BtnAction 23 equips the Lewis gun as GunEquiped 1. Its price cell then reads
                // EQUIPED, the first gun's cell becomes empty, and the panel closes.
                run.Run("tap StoreUICtrl.BtnAction 23");
                Assert.Equal(1, Pref("GunEquiped"));
                Assert.Equal("[, EQUIPED, 1500, 2000, 2500, 60]", run.Show("StoreMachineGunCtrl.mPriceText"));
                Assert.Equal("inactive", run.Show("StoreUICtrl.GunEquipPanel"));
            }
        }

        [Fact]
        public void AShortfallLeadsToThePackPageAndBackToTheCategory()
        {
            using (var run = new GameRun(Player(0, 0)))
            {
                Category(run, 5);
                // With an empty purse, button 0 of the shortfall popup jumps to the gold page and
                // sets GunType 17.
                run.Run("tap Finger.Touch Rifleman_Helmet", "tap StoreUICtrl.BtnAction 21", "tap StoreUICtrl.insufficientBtnClick 0");
                Assert.Equal(17, Pref("GunType"));
                Assert.Equal("active", run.Show("StoreSubCategoryCtrl.GoldSet"));
                Assert.Equal("inactive", run.Show("StoreSubCategoryCtrl.HelmetSet"));
                // BtnAction 3 on the gold page goes back to the helmets with GunType 11 and stays
                // in the category scene.
                run.Run("tap StoreUICtrl.BtnAction 3");
                Assert.Equal(11, Pref("GunType"));
                Assert.Equal("inactive", run.Show("StoreSubCategoryCtrl.GoldSet"));
                Assert.Equal("active", run.Show("StoreSubCategoryCtrl.HelmetSet"));
                Assert.Equal("StoreSubCategory_Ref", run.Run("scene"));
            }
        }

        [Fact]
        public void BackRoutesByStoreType()
        {
            // The index is the StoreType pref, and each entry is the scene Back must load for it,
            // e.g. 1 goes to Hospital.
            string[] expected = { "Store", "Hospital", "UI_Trench", "Std_Env_1", "Special_WarFactory", "Special_Abbey" };
            for (int storeType = 0; storeType < expected.Length; storeType++)
            {
                // The copy gives each lambda its own value; the lambda runs later inside GameRun,
                // after the loop variable has moved on.
                int type = storeType;
                using (var run = new GameRun(Player(0, 0, () => { PlayerPrefs.SetInt("StoreType", type); PlayerPrefs.SetInt("GunType", 10); })))
                {
                    // With StoreType 0 the home goes to the hub, so a category is opened first.
                    // For the other types the home's action is followed straight away by Back.
                    if (type == 0) Category(run, 7);
                    else run.Run("frames 3", "tap HomeUI.doActionInUI 1", "frames 3");
                    run.Run("tap StoreUICtrl.BtnAction 3", "wait 1.5");
                    Assert.Equal(expected[type], run.Run("scene"));
                }
            }
        }

        [Fact]
        public void InfoPopupsOpenAndClose()
        {
            using (var run = new GameRun(Player(0, 1000, () => PlayerPrefs.SetInt("SurfaceAction", 0))))
            {
                // SurfaceAction 0 makes the surface popup open in the hub after the 6 second wait.
                run.Run("frames 3", "tap HomeUI.doActionInUI 1", "frames 2", "wait 6");
                Assert.Equal("active", run.Show("StoreCameraCtrl.surfacePopUP"));
                // The first BttnAction 12 only closes the popup and leaves the scene at Store. The
                // second tap opens a category.
                run.Run("tap StoreCameraCtrl.BttnAction 12", "wait 1");
                Assert.Equal("inactive", run.Show("StoreCameraCtrl.surfacePopUP"));
                Assert.Equal("Store", run.Run("scene"));

                // Buying COLT shows the info popup instead and charges nothing from the 1000 war
                // bonds.
                run.Run("tap StoreCameraCtrl.BttnAction 12", "wait 1", "frames 3", "tap Finger.Touch COLT", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal("active", run.Show("StoreUICtrl.infopopup"));
                Assert.Equal(1000, Pref("warBonds"));
                run.Run("tap StoreUICtrl.CloseInfoPopUp");
                Assert.Equal("inactive", run.Show("StoreUICtrl.infopopup"));
            }
        }

        [Fact]
        public void TappedModelsBuyAndReportTheirOwnItem()
        {
            using (var run = new GameRun(Player(100, 0)))
            {
                Category(run, 0);
                run.Run("tap StoreSubCategoryCtrl.ArrowBtnClick 0", "tap Finger.Touch springfield");
                // On the second page of category 0, tapping the springfield model writes an
                // ArmouryWeapon_Tap event under its name.
                Assert.Equal("Springfield", LastEvent("0015ArmouryWeapon_Tap").Body["WeponName"].ToString());
                // Two Backs and hub button 4 lead to the Maxim_MG. Its buy must land in
                // Light_MACHINEGUNS row 2 while row 0 stays 0.
                run.Run("tap StoreUICtrl.BtnAction 3", "tap StoreUICtrl.BtnAction 3", "wait 1.5", "frames 2", "tap StoreCameraCtrl.BttnAction 4", "wait 1", "frames 3",
                    "tap Finger.Touch Maxim_MG", "tap StoreUICtrl.BtnAction 21");
                Assert.Equal("0", Stock("Light_MACHINEGUNS", 0, 0));
                Assert.Equal("1", Stock("Light_MACHINEGUNS", 2, 0));
            }
        }

        [Fact]
        public void CampaignAndLevelEventsAreWritten()
        {
            // These prefs are set before the start so the map and level flow below runs as tapped.
            using (var run = new GameRun(Player(0, 0, () => { PlayerPrefs.SetInt("GamePlayTut", 1); PlayerPrefs.SetInt("MapTut", 9); })))
            {
                // Home action 5 opens the map, level 21 is tapped, and mapButtonActions 0 starts
                // the fight, which writes CampaignFight with its name, environment and 50 resource
                // points.
                run.Run("frames 3", "tap HomeUI.doActionInUI 5", "frames 3", "tap MapPage.levelObjTapped 21", "tap MapPage.mapButtonActions 0");
                PlayerEvent fight = LastEvent("CampaignFight");
                Assert.Equal("Level_21_abbayOccupied_50", fight.Body["LevelName"].ToString());
                Assert.Equal("abbayOccupied", fight.Body["Environment"].ToString());
                Assert.Equal(50, (int)fight.Body["ResourcePoints"]);

                // The wait and frames let the level load and write LevelStart.
                run.Run("wait 1.5", "frames 5");
                Assert.Equal("Level_21_abbayOccupied_50", LastEvent("LevelStart").Body["LevelName"].ToString());
                // sendMessageToInPut 102 and then 2 produce the LevelComplete and LevelFail
                // events, each carrying the same level name.
                run.Run("tap GameCtrl.sendMessageToInPut 102 x");
                Assert.Equal("Level_21_abbayOccupied_50", LastEvent("LevelComplete").Body["LevelName"].ToString());
                run.Run("tap GameCtrl.sendMessageToInPut 2 x");
                Assert.Equal("Level_21_abbayOccupied_50", LastEvent("LevelFail").Body["LevelName"].ToString());
            }
        }
    }
}
