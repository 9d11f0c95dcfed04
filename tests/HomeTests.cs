/*
 * Builds saves that already have progress and drives the trench home through typed taps, checking
 * where the hub's camera moves lead and how the roster, hub camera and loadout answer.
 * Trench.Progress runs a whole first session inside GameRun's setup, on the same save folder,
 * before the tested session starts. Member and Saved then change and read one squad member through
 * GameData. The tests end each camera move themselves by tapping CameraEvent.cameraEvent with that
 * move's index, so each scene change here pairs a hub button with that event, with waits between.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The trench home, the loadout and the hospital: saves and input for their tests.</summary>
    static class Trench
    {
        /// <summary>A save with progress: an earlier session's first visit made the squad, then the
        /// tutorials were done and the purse filled; `more` changes that save further.</summary>
        public static GameRun Progress(Action more = null)
        {
            return new GameRun(() =>
            {
                // A separate Session runs the first visit on the same folder; the one-second wait
                // gives it time to create the squad before the prefs below mark the tutorials
                // finished.
                new Session().Start(EngineHost.SaveFolder);
                EngineHost.Wait(1);
                // ttLevel 100 is the value the tutorial's closing action writes, as
                // NewPlayerOnlyFightsAndActionTwelveFinishesTheTutorial checks; the other tutorial
                // keys get 3.
                foreach (string key in new[] { "ttLevel", "storeTut", "GamePlayTut", "OptionTut" }) PlayerPrefs.SetInt(key, key == "ttLevel" ? 100 : 3);
                PlayerPrefs.SetInt("warBonds", 100);
                PlayerPrefs.SetInt("soverigns", 100);
                if (more != null) more();
            });
        }

        /// <summary>
        /// Looked up by name in the running session, so it reads and writes the save of whichever
        /// GameRun is current.
        /// </summary>
        public static GameData Data { get { return (GameData)Session.Find("GameData"); } }

        /// <summary>Sets a member's health and status (1 active, 2 in hospital), stamped `ago` seconds back.</summary>
        public static void Member(int index, float health, int status, int ago = 0)
        {
            // Loads, edits and saves the whole squad, with otherValues[4] as health and
            // otherValues[5] as status. Pushing TimeValue back by ago seconds makes time-based
            // healing see that much elapsed time: health 100 stamped 100 seconds back reads about
            // 120 after one second in the loadout tests.
            SquadData squad = Data.LoadSquad();
            squad._iSmDetails[index].otherValues[4] = health;
            squad._iSmDetails[index].otherValues[5] = status;
            squad._iSmDetails[index].TimeValue = DateTime.Now.AddSeconds(-ago).ToString();
            Data.saveSMDetails(1, squad);
        }

        public static SquadData.smDetails Saved(int index) { return Data.LoadSquad()._iSmDetails[index]; }

        /// <summary>The hub's loadout button and the end of the camera's move to it.</summary>
        public static void OpenLoadout(GameRun run)
        {
            // Button 4 starts the camera move and cameraEvent 4 ends it; the one-second waits let
            // each step run before the next.
            run.Run("wait 1", "tap HomeUI.uiObjectBtnAction 4", "wait 1", "tap CameraEvent.cameraEvent 4", "wait 1");
        }
    }

    public class HomeTests
    {
        [Fact]
        public void HubCameraMovesLeadToStoreHospitalAndMap()
        {
            // Each destination needs its own run, since reaching one scene leaves the hub.
            using (var run = Trench.Progress())
            {
                Assert.EndsWith("Store", run.Run("wait 1", "tap HomeUI.uiObjectBtnAction 3", "wait 1", "tap CameraEvent.cameraEvent 1", "wait 1", "scene"));
            }
            using (var run = Trench.Progress())
            {
                Assert.EndsWith("Hospital", run.Run("wait 1", "tap HomeUI.buttonAction 26", "wait 1", "tap CameraEvent.cameraEvent 8", "wait 1", "scene"));
            }
            using (var run = Trench.Progress())
            {
                Assert.EndsWith("Map", run.Run("wait 1", "tap HomeUI.uiObjectBtnAction 0", "wait 1", "tap CameraEvent.cameraEvent 5", "wait 1", "scene"));
            }
        }

        [Fact]
        public void NewPlayerOnlyFightsAndActionTwelveFinishesTheTutorial()
        {
            using (var run = new GameRun())
            {
                run.Run("wait 1", "tap HomeUI.uiObjectBtnAction 3", "wait 1");
                // For a new player, button 3 leaves the store animation flag unset, and button 0
                // with event 5 leads to the grid scene "UI" rather than the map.
                Assert.False(((CameraEvent)Session.Find("CameraEvent")).cameraAnimators[0].GetBool("toStore"));
                Assert.EndsWith("UI", run.Run("tap HomeUI.uiObjectBtnAction 0", "wait 1", "tap CameraEvent.cameraEvent 5", "wait 1", "scene"));
            }
            using (var run = new GameRun())
            {
                // buttonAction 12 ends the tutorial at once: ttLevel becomes 100 and ttFinished 1.
                run.Run("wait 1", "tap HomeUI.buttonAction 12");
                Assert.Equal("100", run.Run("pref ttLevel"));
                Assert.Equal("1", run.Run("pref ttFinished"));
            }
            // At the loadout step a double tap closes its hint and the squad-mate hint follows.
            using (var run = new GameRun(() => { PlayerPrefs.SetInt("ttLevel", 3); PlayerPrefs.SetInt("storeTut", 3); }))
            {
                run.Run("wait 1", "tap HomeUI.uiObjectBtnAction 4", "wait 1");
                Assert.Equal("active", run.Show("HomeUI.doubleTapPopUp"));
                // Two one-pixel swipes in a row count as the double tap; after 1.5 seconds the
                // hint is gone and ttObjects[6] shows.
                run.Run("tap Finger.Swipe 1 0", "tap Finger.Swipe 1 0", "wait 1.5");
                Assert.Equal("inactive", run.Show("HomeUI.doubleTapPopUp"));
                Assert.Equal("active", run.Show("HomeUI.ttObjects[6]"));
            }
        }

        [Fact]
        public void RosterListsTheSquadShowsAMemberAndKeepsTheOrder()
        {
            using (var run = Trench.Progress(() => Trench.Member(1, 50, 2)))
            {
                run.Run("wait 1", "tap HomeUI.buttonAction 32", "wait 1");
                // Member 1 is in hospital but is still listed by name; roster slot 7 stays empty.
                Assert.Equal("PRIVATE JONES", run.Show("TrenchUI.rosterNames[1]"));
                Assert.Equal("", run.Show("TrenchUI.rosterNames[7]"));
                run.Run("tap InventerySMList.SMClicK 1");
                // Selecting member 1 fills both name fields and colours his roster box green.
                Assert.Equal("PRIVATE JONES", run.Show("TrenchUI.selectedSMName"));
                Assert.Equal("PRIVATE JONES", run.Show("InventerySMList.sMName"));
                Assert.Equal(Color.green, ((TrenchUI)Session.Find("TrenchUI")).rosterBoxes[1].color);
                // A member dropped on grid 4 (what Slot.OnDrop marks on the portrait).
                var roster = (InventerySMList)Session.Find("InventerySMList");
                var moved = roster.sMDragImages[1].GetComponent<InventrySMData>();
                moved.isChanged = true;
                moved.SMPoss = 4;
                // ChangedSMPos saves the changed portrait as "-2,4", pairing 2 with grid 4.
                run.Run("tap InventerySMList.ChangedSMPos");
                Assert.Equal("-2,4", run.Run("pref SMOrderList"));
            }
        }

        [Fact]
        public void TheHomeCameraTurnsUnderAFingerOnlyWhileTouchIsOn()
        {
            using (var run = Trench.Progress())
            {
                run.Run("wait 1");
                Transform view = ((CameraInGarage)Session.Find("CameraInGarage")).transform;
                run.Run("tap Finger.Swipe 120 0");
                float turned = view.localEulerAngles.y;
                // A 120-pixel horizontal swipe turns the camera's yaw by between 1 and 20 degrees;
                // once button 3 has started the move to the store, the same swipe leaves the angle
                // exactly where it was.
                Assert.InRange(turned, 1f, 20f);
                run.Run("tap HomeUI.uiObjectBtnAction 3", "tap Finger.Swipe 120 0");
                Assert.Equal(turned, view.localEulerAngles.y);
            }
        }

        [Fact]
        public void TrenchCameraEventsOpenTheirPanel()
        {
            using (var run = Trench.Progress())
            {
                run.Run("wait 1", "tap TrenchCamEvent.AnimCompleteEvent 2");
                var trench = ((TrenchCamEvent)Session.Find("TrenchCamEvent")).trenchUiScript;
                // Event 2 activates only the third of the four camera panels.
                Assert.Equal(new[] { false, false, true, false }, trench.cameraPanels.Select(p => p.activeSelf));
            }
        }

        [Fact]
        public void TouchingAMemberPosesHimAndOpensHisLoadout()
        {
            using (var run = Trench.Progress(() => Trench.Member(0, 50, 2)))
            {
                // Member 0 is in hospital, so slot 2 holds member 3, who stands (SQUADMATES column 1 is 3).
                StoreDataBase.Instance.editUserDetilas("SQUADMATES", 3, 1, "3");
                Trench.OpenLoadout(run);
                // Touching Squad2 sets the stand flag on its animator and opens the squad-mate
                // window with member 3's name; callFromHome 7 0 then hides that member's canvas
                // and sets Pose1.
                run.Run("tap Finger.Touch Squad2");
                Assert.True(GameObject.Find("Squad2").GetComponent<Animator>().GetBool("stand"));
                Assert.Equal("PRIVATE OWEN", run.Show("LoadOutCtrl.SMName[2]"));
                Assert.Equal("active", run.Show("LoadOutCtrl.SquadMateWindow"));
                run.Run("tap ObjectsInHomeEnv.callFromHome 7 0");
                Assert.Equal("inactive", run.Show("LoadOutCtrl.SMUICanavas[2]"));
                Assert.True(GameObject.Find("Squad2").GetComponent<Animator>().GetBool("Pose1"));
            }
        }
    }
}
