/*
 * Drives the game from scene 0 through GameRun sessions and checks the sign-in, the title data,
 * the save folder, the scene chosen for the home and the player events recorded by PlayFabServer.
 * Each test opens its own GameRun in a using block, so the run is disposed when the test ends. The
 * optional delegate given to GameRun sets PlayerPrefs before the start. Commands go to run.Run as
 * strings, and values come back through run.Show or as run.Run's result. RefusedSignInStaysOnLogin
 * changes the process-wide SystemInfo.deviceUniqueIdentifier and puts it back in a finally block,
 * so later tests see the real id again.
 */
using System;
using System.IO;
using System.Linq;
using Analytics;
using Host;
using PlayFab;
using PlayFab.AuthenticationModels;
using PlayFab.Internal;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        // Scene 0 signs in, takes the title data into PlayFabLogin and the trench home loads.
        [Fact]
        public void StartSignsInTakesTheTitleDataAndLoadsTheTrench()
        {
            using (var run = new GameRun())
            {
                // run.Run returns the output of its last command, which for "scene" is the name of
                // the loaded scene.
                Assert.Equal("UI_Trench", run.Run("scene"));
                Assert.True(PlayFabClientAPI.IsClientLoggedIn());
                // The login line in run.Output must carry the same id that PlayFabLogin stored,
                // which ties the log to this sign-in.
                Assert.Contains("PlayFab login: " + PlayFabLogin.playfabScript.playFabId, run.Output);
                string folder = Path.Combine(Session.Root, "TitleData");
                // Title data is compared character for character with the JSON files in the
                // TitleData folder, so any edit to those files changes what PlayFabLogin must
                // hold.
                Assert.Equal(File.ReadAllText(Path.Combine(folder, "SquadmateDB.json")), run.Show("PlayFabLogin.SquadmateDB"));
                Assert.Equal(File.ReadAllText(Path.Combine(folder, "E_HQLevel.json")), run.Show("PlayFabLogin.E_HQLevel"));
                // PlayFabEvent's object must be active once the home is reached, because the event
                // tests below tap its methods.
                Assert.Equal("active", run.Show("PlayFabEvent.gameObject"));
                // The first squad is saved in the game's save folder.
                Assert.True(File.Exists(Path.Combine(run.SaveFolder, "smData.xml")));
            }
        }

        // The home's day/evening rule: the evening trench only with TrenchDayMode 1 from ttLevel 6.
        [Theory]
        [InlineData(1, 6, "UI_Trench_Eve")]
        [InlineData(1, 5, "UI_Trench")]
        [InlineData(0, 6, "UI_Trench")]
        public void StartPicksTheDayOrEveningTrench(int dayMode, int ttLevel, string scene)
        {
            // The lambda runs before the start, so both prefs are in place when the home picks its
            // scene. The three rows cover the case where both conditions hold and each case where
            // one of them fails, e.g. ttLevel 5 with mode 1 still gives the day trench.
            using (var run = new GameRun(() => { PlayerPrefs.SetInt("TrenchDayMode", dayMode); PlayerPrefs.SetInt("ttLevel", ttLevel); }))
            {
                Assert.Equal(scene, run.Run("scene"));
            }
        }

        // A sign-in the service refuses: the error is reported, no title data, the start stays on Login.
        [Fact]
        public void RefusedSignInStaysOnLogin()
        {
            // The real id is kept so the finally block can restore it for the tests that follow.
            string device = SystemInfo.deviceUniqueIdentifier;
            // Dropping stored credentials first keeps the start from reusing an earlier session,
            // so the sign-in request really goes out.
            PlayFabHttp.ForgetAllCredentials();
            // An empty id makes the custom-id sign-in send no CustomId, which the service refuses
            // with the message checked below.
            SystemInfo.deviceUniqueIdentifier = "";
            try
            {
                using (var run = new GameRun())
                {
                    // Three frames give the failed request time to be reported before the scene is
                    // read.
                    Assert.Equal("Login", run.Run("frames 3", "scene"));
                    Assert.Contains("/Client/LoginWithCustomID: CustomId is required", run.Output);
                    Assert.False(PlayFabClientAPI.IsClientLoggedIn());
                    // Show prints "null" for a field that was never set, so no title data was
                    // taken.
                    Assert.Equal("null", run.Show("PlayFabLogin.SquadmateDB"));
                }
            }
            finally { SystemInfo.deviceUniqueIdentifier = device; }
        }

        // Every PlayFabEvent.OnEvent* writes its player event (version prefix) and, where the
        // code does, its Flurry event.
        [Fact]
        public void EveryPlayFabEventWritesItsPlayerEvent()
        {
            // Each row holds the tap command with its arguments, the expected player event name,
            // and the expected Flurry event, or null where none is logged.
            var calls = new[]
            {
                ("OnEventSensitivity 0.5", "0015Sensitivity", "Sensitivity"),
                ("OnEventGPU Adreno", "0015GPUNAME", "GPUNAME Adreno"),
                ("OnEventFeedBackQus Q A1 A2 A3 A4 A5 Survey", "0015Survey", null),
                ("OnEventFeedBackWave Std_Env_1 Wave2 5", "0015WaveDetails", null),
                ("OnEventSMCount Std_Env_1 4", "0015TD_SquadCount", null),
                ("OnEventAmmoSelection Std_Env_1 AP", "0015Special_Ammo", "Special_Ammo "),
                ("OnEventFeedBack Good", "0015FeedBack", "FeedBack"),
                ("OnEventTut FTUE_Home 1 2 3 info lvl type", "0015FTUE_Home", "FTUE_Home"),
                ("OnEventTutTD TD_Place 1 2 3 info lvl 1 2 3 4", "0015TD_Place", "TD_Place"),
                ("OnEventTutStore Armoury_Buy 1 2 3 MP18 SMG 1", "0015Armoury_Buy", "Armoury_Buy"),
                ("OnEventTutHospital FTUE_Hospital 1 2 3 HARRY", "0015FTUE_Hospital", "FTUE_Hospital"),
                ("OnEventTutRoster FTUE_Roster 1 2 3 HARRY", "0015FTUE_Roster", "FTUE_Roster"),
                ("OnEventGameOverNext GameOver 1 2 3 10 2 Std_Env_1 Win", "0015GameOver", "GameOver"),
                ("OnEventGameOverRevive Revive 1 2 3 Std_Env_1 2 MP18", "0015Revive", "Revive"),
                ("OnEventGameOverSMLose SMLose 1 2 3 2 MP18 7", "0015SMLose", "SMLose"),
                ("OnEventLoadOutEquip Loadout_Equip 1 2 3 MP18 SMG HARRY 4", "0015Loadout_Equip", "Loadout_Equip"),
                ("OnEventTD TD_Use 1 2 3 4", "0015TD_Use", "TD_Use"),
                ("OnEventOrder Order Cover", "0015Order", "Order"),
                ("OnEventGameoverClaim Claim 1 2 3 Std_Env_1 50 5", "0015Claim", "Claim"),
            };
            // The count check fails the test when a public OnEvent method is added or removed
            // without a matching row here.
            Assert.Equal(calls.Length, typeof(PlayFabEvent).GetMethods().Count(m => m.Name.StartsWith("OnEvent")));
            using (var run = new GameRun())
            {
                Flurry flurry = Flurry.Instance;
                // Flurry's session must have been started with the key StartScene holds.
                Assert.Equal(StartScene.FlurryKey, flurry.sessionApiKey);
                foreach (var (call, playFabName, flurryName) in calls)
                {
                    // Both counts are taken before each tap, so every tap must add exactly one
                    // player event and at most one Flurry event.
                    int events = PlayFabServer.Events.Count, logged = flurry.Events.Count;
                    run.Run("tap PlayFabEvent." + call);
                    Assert.Equal(playFabName, PlayFabServer.Events.Last().EventName);
                    Assert.Equal(events + 1, PlayFabServer.Events.Count);
                    Assert.Equal(PlayFabLogin.playfabScript.playFabId, PlayFabServer.Events.Last().PlayFabId);
                    Assert.Equal(flurryName == null ? logged : logged + 1, flurry.Events.Count);
                    if (flurryName != null) Assert.Equal(flurryName, flurry.Events.Last());
                }
                // The last row is the Claim event. Its serialized body must carry the arguments
                // Std_Env_1 and 50 as LevelName and WarBond_Reward, in that order.
                Assert.Contains("\"LevelName\":\"Std_Env_1\",\"WarBond_Reward\":50,", run.Run("show PlayFabServer.Events[" + (PlayFabServer.Events.Count - 1) + "].Body"));
            }
        }

        // The daily reward's claim hands its reminder to the device's notification service.
        [Fact]
        public void DailyRewardClaimSchedulesItsReminder()
        {
            using (var run = new GameRun())
            {
                // Counting first lets the test pick out the reminder this claim adds.
                int sent = LocalNotification.Scheduled.Count;
                // The 3 second wait lets the daily reward popup open before its claim button 1 is
                // tapped.
                run.Run("wait 3", "tap DailyRewardScript.BtnClick 1");
                Assert.Equal(sent + 1, LocalNotification.Scheduled.Count);
                Assert.Contains("Message=Collect Your Rewards: Daily rewards are Ready,", run.Run("show LocalNotification.Scheduled[" + sent + "]"));
                // The reminder's Due time must be about five minutes ahead. The range of 290 to
                // 300 seconds allows for the time the test itself takes.
                Assert.InRange((LocalNotification.Scheduled.Last().Due - DateTime.Now).TotalSeconds, 290, 300);
            }
        }

        // GetEntityToken answers with a token issued to the signed-in player; after
        // ForgetAllCredentials the call goes unauthenticated and is refused, and so are player events.
        [Fact]
        public void EntityTokenNeedsTheSignInThatForgetAllCredentialsDrops()
        {
            using (var run = new GameRun())
            {
                GetEntityTokenResponse token = null;
                // The next line reads token at once, so the callback must have run before
                // GetEntityToken returns. The error callback fails the test.
                PlayFabAuthenticationAPI.GetEntityToken(new GetEntityTokenRequest(), r => token = r, e => Assert.Fail(e.GenerateErrorReport()));
                Assert.Equal(PlayFabLogin.playfabScript.playFabId, token.Entity.Id);
                // The fake server's EntityTokens map must record this token as issued to the
                // signed-in player, and PlayFabHttp must hold the same token.
                Assert.Equal(token.Entity.Id, PlayFabServer.EntityTokens[token.EntityToken]);
                Assert.Equal(token.EntityToken, run.Run("show PlayFabHttp.EntityToken"));

                // Going through the run, ForgetAllCredentials must clear both the client sign-in
                // and the stored entity token.
                run.Run("tap PlayFabAuthenticationAPI.ForgetAllCredentials");
                Assert.False(PlayFabClientAPI.IsClientLoggedIn());
                Assert.Equal("null", run.Run("show PlayFabHttp.EntityToken"));
                PlayFabError error = null;
                PlayFabAuthenticationAPI.GetEntityToken(new GetEntityTokenRequest(), r => Assert.Fail("token issued"), e => error = e);
                // With no credentials the same request comes back as NotAuthenticated instead of
                // issuing a token.
                Assert.Equal(PlayFabErrorCode.NotAuthenticated, error.Error);

                int events = PlayFabServer.Events.Count;
                // Without a sign-in the event tap returns the error text, and the event count
                // checked next stays where it was.
                Assert.Contains("Must be logged in to call this method", run.Run("tap PlayFabEvent.OnEventSensitivity 1"));
                Assert.Equal(events, PlayFabServer.Events.Count);
            }
        }
    }
}
