/*
 * Checks how the loadout reads and writes the squad save: what the first visit creates, healing by
 * time in the header, the member panel, equipping guns and kit, the store link, full heal and a
 * healed member's return. Most tests start from Trench.Progress, open the loadout, select a member
 * with ObjectsInHomeEnv.callFromHome and tap LoadOutCtrl buttons, then read back through
 * Trench.Saved and the StoreDataBase tables. List rows are found live with Row and tapped directly
 * through their BtnClick.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LoadoutTests
    {
        /// <summary>
        /// Returns the first active component of type T that matches; First throws when none
        /// matches, failing the test.
        /// </summary>
        static T Row<T>(Func<T, bool> which) where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().First(which);
        }

        /// <summary>
        /// Formats a table row as column 1, a slash, then column 0: HELMET row 0, with column 0 set
        /// to 1, reads "0/1" once another helmet replaces it.
        /// </summary>
        static string Stock(string table, int row) { return StoreDataBase.Instance.getUserDetilas(table, row, 1) + "/" + StoreDataBase.Instance.getUserDetilas(table, row, 0); }

        [Fact]
        public void FirstRunMakesTheSquadPerksAndDefenceItemsBeforeTheHomeReadsThem()
        {
            using (var run = new GameRun())
            {
                run.Run("wait 3");
                // The three-second wait on a fresh save must raise no engine errors while the
                // squad, perks and defence items are made.
                Assert.Empty(EngineHost.Errors);
                SquadData squad = Trench.Data.LoadSquad();
                // 32 members are created; member 7 starts at health 200 with status 1, member 8
                // with status 3, and 8 members count as active.
                Assert.Equal(32, squad._iSmDetails.Length);
                Assert.Equal(new[] { 200f, 1f }, squad._iSmDetails[7].otherValues.Skip(4).Take(2));
                Assert.Equal(3f, squad._iSmDetails[8].otherValues[5]);
                Assert.Equal(3, Trench.Data.Loadperks()._iPerksDetails[0].airStrikeCount);
                Assert.Equal(5, Trench.Data.LoadDefenceItem()._defenceItemDetails[0].defenceItemCount[3]);
                Assert.Equal("8", run.Run("pref ActiveSquadCount"));
                Assert.Equal("PRIVATE HARRY", run.Show("LoadOutCtrl.SMName[0]"));
            }
        }

        [Fact]
        public void HeaderHealsByTimeKeepsTheWoundedOutAndResetsTheDead()
        {
            using (var run = Trench.Progress(() => { Trench.Member(4, 100, 1, 100); Trench.Member(5, 100, 1); Trench.Member(6, 0, 1); }))
            {
                run.Run("wait 1");
                // After one second member 4, stamped 100 seconds back at 100, has healed to about
                // 120; member 6, at 0, gets status 3; the squad count reads 5 and slot 4 shows
                // another member.
                Assert.InRange(Trench.Saved(4).otherValues[4], 119f, 122f);
                Assert.Equal(3f, Trench.Saved(6).otherValues[5]);
                Assert.Equal("100", run.Show("LoadOutCtrl.CashCount"));
                Assert.Equal("5", run.Show("LoadOutCtrl.SquadCount"));
                Assert.Equal("PRIVATE SMITH 1", run.Show("LoadOutCtrl.SMName[4]"));
            }
        }

        [Fact]
        public void SelectingAMemberFillsHisPanel()
        {
            using (var run = Trench.Progress())
            {
                Trench.OpenLoadout(run);
                // callFromHome 1 1 selects member 1, whose panel shows his rifle, level 0 and a
                // slider value of 10.
                run.Run("tap ObjectsInHomeEnv.callFromHome 1 1");
                Assert.Equal("active", run.Show("LoadOutCtrl.SMUICanavas[1]"));
                Assert.Equal("Lee Enfield", run.Show("LoadOutCtrl.weaponNameText"));
                Assert.Equal("LEVEL 0", run.Show("LoadOutCtrl.xPText"));
                Assert.Equal("10", run.Show("LoadOutCtrl.healthSlider.value"));
            }
        }

        [Fact]
        public void EquippingAGunMovesItsCountAndAnEquippedRowCannotBePicked()
        {
            using (var run = Trench.Progress(() => StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", 0, 0, "1")))
            {
                Trench.OpenLoadout(run);
                run.Run("tap ObjectsInHomeEnv.callFromHome 1 0", "tap LoadOutCtrl.BtnClick 9");
                // Tapping gun 0's row leaves previousObj null, so nothing is chosen; gun 3 is then
                // chosen and equipped.
                Row<GunListPrefab>(r => r.gunNo == 0).BtnClick(1);
                Assert.Equal("null", run.Show("LoadOutCtrl.previousObj"));
                Row<GunListPrefab>(r => r.gunNo == 3).BtnClick(1);
                run.Run("tap LoadOutCtrl.SquadGunEquipBtn", "frames 1");
                // After equipping, member 0's gun index is 3 and RIFLEGUNS rows 0 and 1 read 1/1
                // and 7/8.
                Assert.Equal(3, Trench.Saved(0).currentGunIndex);
                Assert.Equal("MAUSER", run.Show("LoadOutCtrl.PrimaryGunName"));
                Assert.Equal("1/1", Stock("RIFLEGUNS", 0));
                Assert.Equal("7/8", Stock("RIFLEGUNS", 1));
            }
        }

        [Fact]
        public void EquippingKitMovesTheCountFromTheMembersItemToTheChosenOne()
        {
            using (var run = Trench.Progress(() => { StoreDataBase.Instance.editUserDetilas("ARMOR", 0, 0, "1"); StoreDataBase.Instance.editUserDetilas("HELMET", 0, 0, "1"); StoreDataBase.Instance.editUserDetilas("HELMET", 1, 0, "1"); }))
            {
                Trench.OpenLoadout(run);
                run.Run("tap ObjectsInHomeEnv.callFromHome 1 0", "tap LoadOutCtrl.BtnClick 16", "tap LoadOutCtrl.BtnClick 17", "frames 1");
                // Equipping armour row 0 moves one into column 1 of ARMOR row 0, sets
                // equipItemValues[2] to 1 and shows "1 /1" on the row, with a space before the
                // slash.
                Row<EquipmentListPrefab>(r => r.equipNo == 0).BtnClick(1);
                run.Run("tap LoadOutCtrl.SquadItemEquipBtn", "frames 1");
                Assert.Equal("1/1", Stock("ARMOR", 0));
                Assert.Equal(1f, Trench.Saved(0).equipItemValues[2]);
                Assert.Equal("active", run.Show("LoadOutCtrl.aromourEquipedObj"));
                Assert.Equal("1 /1", Row<EquipmentListPrefab>(r => r.equipNo == 0).equipCount.text);
                // Helmets 0 and 1 are equipped in turn through tab 20; the second takes the count
                // from the first, leaving 0/1 and 1/1, and equipItemValues[3] then reads 2.
                foreach (int helmet in new[] { 0, 1 })
                {
                    run.Run("tap LoadOutCtrl.BtnClick 20", "frames 1");
                    Row<EquipmentListPrefab>(r => r.equipNo == helmet).BtnClick(1);
                    run.Run("tap LoadOutCtrl.SquadItemEquipBtn", "frames 1");
                }
                Assert.Equal("0/1", Stock("HELMET", 0));
                Assert.Equal("1/1", Stock("HELMET", 1));
                Assert.Equal(2f, Trench.Saved(0).equipItemValues[3]);
            }
        }

        [Fact]
        public void AnOutOfStockRowLeadsToTheStore()
        {
            using (var run = Trench.Progress())
            {
                Trench.OpenLoadout(run);
                run.Run("tap ObjectsInHomeEnv.callFromHome 1 0", "tap LoadOutCtrl.BtnClick 9");
                // The first row showing its buy button is out of stock; its BtnClick 0 writes
                // StoreType 2, and ending camera move 1 opens the store sub-category scene.
                GunListPrefab row = Row<GunListPrefab>(r => r.buyBtn.activeSelf);
                row.BtnClick(0);
                Assert.Equal("2", run.Run("pref StoreType"));
                Assert.EndsWith("StoreSubCategory_Ref", run.Run("wait 1", "tap CameraEvent.cameraEvent 1", "wait 1", "scene"));
            }
        }

        [Fact]
        public void FullHealRestoresTheSelectedMember()
        {
            using (var run = Trench.Progress(() => Trench.Member(0, 150, 1)))
            {
                Trench.OpenLoadout(run);
                // BtnClick 101 raises member 0 from 150 to the full 200, both in the save and in
                // the health text.
                run.Run("tap ObjectsInHomeEnv.callFromHome 1 0", "tap LoadOutCtrl.BtnClick 101");
                Assert.Equal(200f, Trench.Saved(0).otherValues[4]);
                Assert.Equal("200/200", run.Show("LoadOutCtrl.healthText"));
            }
        }

        [Fact]
        public void AHealedMemberRejoinsTheLoadout()
        {
            using (var run = Trench.Progress(() => Trench.Member(3, 130, 2)))
            {
                run.Run("wait 1");
                Assert.Equal("7", run.Show("LoadOutCtrl.SquadCount"));
                // Restamped 60 seconds back at 130, member 3 leaves hospital within three seconds:
                // status 1, the count goes from 7 to 8, and he takes the last slot, 7.
                Trench.Member(3, 130, 2, 60);
                run.Run("wait 3");
                Assert.Equal(1f, Trench.Saved(3).otherValues[5]);
                Assert.Equal("8", run.Show("LoadOutCtrl.SquadCount"));
                Assert.Equal("PRIVATE OWEN", run.Show("LoadOutCtrl.SMName[7]"));
                Assert.Equal(3, GameObject.Find("Squad7").GetComponent<SMValue>().sMIndex);
            }
        }

        [Fact]
        public void GunListsAndTheWeaponTabShowTheMembersOwnGun()
        {
            using (var run = Trench.Progress(() =>
            {
                StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS", 2, 0, "1");
                SquadData squad = Trench.Data.LoadSquad();
                // Member 0 carries gun 11 and member 1 gun 7; tab 13 marks row 11 as equipped, and
                // member 1's weapon tab shows a sprite whose name starts with RiffileSprite2.
                squad._iSmDetails[0].currentGunIndex = 11;
                squad._iSmDetails[1].currentGunIndex = 7;
                Trench.Data.saveSMDetails(1, squad);
            }))
            {
                Trench.OpenLoadout(run);
                run.Run("tap ObjectsInHomeEnv.callFromHome 1 0", "tap LoadOutCtrl.BtnClick 13");
                Assert.True(Row<GunListPrefab>(r => r.gunNo == 11).equipedObj.activeSelf);
                run.Run("tap ObjectsInHomeEnv.callFromHome 7 0", "tap ObjectsInHomeEnv.callFromHome 1 1", "tap LoadOutCtrl.BtnClick 14");
                Assert.StartsWith("RiffileSprite2", run.Show("LoadOutCtrl.PrimaryGunImg.sprite"));
            }
        }
    }
}
