/*
 * Checks the hospital scene on a save where members 3 and 5 are in hospital: which beds they take,
 * release by time, the patient report, paying war bonds for an instant heal and the buttons that
 * leave. Hospital() builds the save through Trench.Progress and opens the scene with button 26 and
 * camera event 8. Bed finds a bed by the member index its SMHospitalScript holds, and First throws
 * when no bed has that member, which fails the test.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class HospitalTests
    {
        /// <summary>A save with members 3 (health 50) and 5 (health 100) in hospital, opened from the hub.</summary>
        static GameRun Hospital()
        {
            var run = Trench.Progress(() => { Trench.Member(3, 50, 2); Trench.Member(5, 100, 2); });
            run.Run("wait 1", "tap HomeUI.buttonAction 26", "wait 1", "tap CameraEvent.cameraEvent 8", "wait 1");
            return run;
        }

        static GameObject Bed(int member)
        {
            return Object.FindObjectsOfType<SMHospitalScript>().First(b => b.smIndex == member).gameObject;
        }

        [Fact]
        public void PatientsLieInBedsAndLeaveWhenHealed()
        {
            using (var run = Hospital())
            {
                Assert.Equal("Hospital", run.Run("scene"));
                // Two patients fill the first two cards; the third stays hidden.
                Assert.Equal(new[] { "active", "active", "inactive" }, new[] { 0, 1, 2 }.Select(i => run.Show("HospitalCtrl.sMCards[" + i + "]")));
                Assert.Equal(0, Bed(3).GetComponent<SMHospitalScript>().beadNo);
                GameObject healed = Bed(5);
                // Member 5 is restamped 300 seconds back at health 100; within two seconds his bed
                // hides and he is saved with health 200 and status 1, while member 3, at 50 and
                // stamped at setup, stays in bed with status 2.
                Trench.Member(5, 100, 2, 300);
                run.Run("wait 2");
                Assert.False(healed.activeSelf);
                Assert.Equal(new[] { 200f, 1f }, Trench.Saved(5).otherValues.Skip(4).Take(2));
                Assert.True(Bed(3).activeSelf);
                Assert.Equal(2f, Trench.Saved(3).otherValues[5]);
            }
        }

        [Fact]
        public void ClickingAPatientShowsHisReportAndCountdown()
        {
            using (var run = Hospital())
            {
                run.Run("tap Finger.Touch 30 Squad"); // member 3 in bed 0
                Assert.Equal("PRIVATE OWEN", run.Show("HospitalCtrl.squadName"));
                Assert.StartsWith("Put PRIVATE OWEN is in critical condition", run.Show("HospitalCtrl.reportText"));
                // For member 3 at health 50 the countdown reads 06 or 07 minutes, and the health
                // slider shows 2.
                Assert.Matches("^0[67]:[0-5][0-9]$", run.Show("HospitalCtrl.healHealTime"));
                Assert.Equal("2", run.Show("HospitalCtrl.healthSlider.value"));
            }
        }

        [Fact]
        public void InstantHealCostsWarBondsAndAShortPurseShowsThePopup()
        {
            using (var run = Hospital())
            {
                GameObject bed = Bed(3);
                run.Run("tap Finger.Touch 30 Squad");
                // With 5 war bonds the heal is refused: the popup opens and status stays 2. With
                // 100 it goes through and leaves 80, so this heal costs 20.
                PlayerPrefs.SetInt("warBonds", 5);
                run.Run("tap HospitalCtrl.hospitalBtnClick 4");
                Assert.Equal("active", run.Show("HospitalCtrl.insufficientPopup"));
                Assert.Equal(2f, Trench.Saved(3).otherValues[5]);
                PlayerPrefs.SetInt("warBonds", 100);
                run.Run("tap HospitalCtrl.insufficientBtnClick 1", "tap HospitalCtrl.hospitalBtnClick 4");
                Assert.Equal("80", run.Run("pref warBonds"));
                Assert.Equal(new[] { 200f, 1f }, Trench.Saved(3).otherValues.Skip(4).Take(2));
                Assert.False(bed.activeSelf);
            }
        }

        [Fact]
        public void ArrowsFreeWarBondsAndTheWayBack()
        {
            using (var run = Hospital())
            {
                run.Run("tap HospitalCtrl.hospitalBtnClick 1");
                Assert.Equal("active", run.Show("HospitalCtrl.leftArrow"));
                Assert.Equal("inactive", run.Show("HospitalCtrl.rightArrow"));
                run.Run("tap HospitalCtrl.WarBondsBtnClick 1");
                // WarBondsBtnClick 1 shows 350 in the cash text; the loadout button then leads to
                // the day trench and writes lastScene 0.
                Assert.Equal("350", run.Show("HospitalCtrl.cashCountText"));
                Assert.EndsWith("UI_Trench", run.Run("tap HospitalCtrl.LoadOutBtnClick", "frames 2", "scene"));
                Assert.Equal("0", run.Run("pref lastScene"));
            }
            using (var run = Hospital())
            {
                // TrenchDayMode is set after the hospital opened and still sends the home button
                // to the evening trench, so it is read when the button is tapped.
                PlayerPrefs.SetInt("TrenchDayMode", 1);
                Assert.EndsWith("UI_Trench_Eve", run.Run("tap HospitalCtrl.HomeBtnClicK", "frames 2", "scene"));
            }
        }
    }
}
