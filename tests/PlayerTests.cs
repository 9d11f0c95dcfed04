// The player in battle: the battle of BattleTests.Battle, with the
// player's gun saved as the store saves it. The player aims with the typed `aim`, the gun's ray
// meets what the view points at; a grenade reaching the player is its collision.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class PlayerTests
    {
        /// <summary>The battle with the saved gun (index, magazine, coolant, range, damage, rate-of-fire level).</summary>
        static GameRun Battle(int gun = 0, int mag = 100, float damage = 10f, int fireRate = 0, Action setup = null)
        {
            Physics.RaycastHandler = null;
            return BattleTests.Battle(() =>
            {
                Data().saveGunDetails(gun, mag, 20, 100, damage, fireRate);
                if (setup != null) setup();
            });
        }

        static GameData Data()
        {
            var data = UnityEngine.Object.FindObjectOfType<GameData>();
            return data != null ? data : new GameObject("Save").AddComponent<GameData>();
        }

        /// <summary>The first wave's soldiers, released by their carriers and walked in.</summary>
        static EnemyEvent FirstSoldier(GameRun run)
        {
            run.Run("wait 8");
            BattleTests.ReleaseCarriers();
            run.Run("wait 8");
            return BattleTests.Soldiers().OrderBy(s => s.name).First();
        }

        static string Ammo(GameRun run) { return run.Show("InPutCtrl.textInUI[0]") + run.Show("InPutCtrl.textInUI[1]"); }
        static string FireButton(GameRun run) { return run.Show("InPutCtrl.InputBtn[0].interactable"); }

        // The fire button fires the saved gun at the rate of its level (450 a minute), each
        // round hits the aimed soldier for the gun's damage, and the kill is the player's.
        [Fact]
        public void FireButtonShootsTheAimedSoldierWithTheSavedGun()
        {
            using (var run = Battle())
            {
                Assert.Equal("100/100", Ammo(run));
                Assert.Equal("active", run.Show("ShootCtrl.gunObj"));
                Assert.Equal("Vicker0", run.Show("ShootCtrl.gunObj.name"));
                EnemyEvent soldier = FirstSoldier(run);
                run.Run("aim Fighter0", "tap InPutCtrl.fireBtnAction 1", "wait 1");
                Assert.InRange(soldier.DamageShow(), 20f, 40f);
                run.Run("wait 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.False(soldier.gameObject.activeSelf);
                Assert.Equal("1", run.Show("InPutCtrl.textInUI[4]"));
                Assert.Equal("1", run.Show("InPutCtrl.ttKills"));
                Assert.Equal("0", run.Show("InPutCtrl.headShots"));
                int left = int.Parse(run.Show("InPutCtrl.textInUI[0]"));
                Assert.InRange(left, 84, 90);
                run.Run("wait 1");
                Assert.Equal(left.ToString(), run.Show("InPutCtrl.textInUI[0]"));
                Assert.Equal("0", run.Show("InPutCtrl.heatSlider.value"));
                Assert.DoesNotContain("Exception", run.Output);
            }
        }

        // A kill through the head counts a headshot; a head hit that does not kill does not.
        [Fact]
        public void OnlyAKillingHeadHitCountsAHeadshot()
        {
            using (var run = Battle(damage: 60f))
            {
                EnemyEvent soldier = FirstSoldier(run);
                run.Run("aim Fighter0/Head", "tap InPutCtrl.fireBtnAction 1", "frames 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.Equal(40f, soldier.DamageShow());
                Assert.Equal("0", run.Show("InPutCtrl.headShots"));
                run.Run("wait 1", "tap InPutCtrl.fireBtnAction 1", "frames 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.False(soldier.gameObject.activeSelf);
                Assert.Equal("1", run.Show("InPutCtrl.headShots"));
                Assert.Equal("1", run.Show("InPutCtrl.textInUI[3]"));
            }
        }
        // Hits below lethal show blood where the rounds strike, one effect every sixth hit
        // (lodShootCount 5), on the soldier.
        [Fact]
        public void HitsBelowLethalShowBloodOnTheSoldier()
        {
            using (var run = Battle(damage: 1f))
            {
                EnemyEvent soldier = FirstSoldier(run);
                run.Run("aim Fighter0", "tap InPutCtrl.fireBtnAction 1", "wait 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.InRange(soldier.DamageShow(), 90f, 95f);
                var blood = (System.Collections.Generic.Queue<GameObject>)typeof(EffectCtrl).GetField("activeBMedeffects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Host.Session.Find("EffectCtrl"));
                GameObject first = blood.Peek();
                Assert.Equal(soldier.transform, first.transform.parent);
                Assert.Equal(soldier.GetComponent<Collider>().bounds.min.z, first.transform.position.z, 2);
                Assert.True(first.activeSelf);
            }
        }

        // The reload button turns the buttons off for the gun's reload time (3 s), then the
        // magazine is full again and the buttons come back.
        [Fact]
        public void ReloadButtonRefillsTheMagazineAfterTheReloadTime()
        {
            using (var run = Battle())
            {
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.NotEqual("100/100", Ammo(run));
                run.Run("tap InPutCtrl.relodBtnClick", "frames 1");
                Assert.Equal("False", FireButton(run));
                Assert.Equal("False", run.Show("InPutCtrl.reloadBtn.interactable"));
                run.Run("wait 2.8");
                Assert.Equal("False", FireButton(run));
                run.Run("wait 0.3");
                Assert.Equal("100/100", Ammo(run));
                Assert.Equal("True", FireButton(run));
                Assert.Equal("True", run.Show("InPutCtrl.reloadBtn.interactable"));
            }
        }

        // An empty magazine reloads by itself and stops the burst: after the reload the gun fires
        // again only on a new press.
        [Fact]
        public void AnEmptyMagazineReloadsByItselfAndEndsTheBurst()
        {
            using (var run = Battle(mag: 5))
            {
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 1");
                Assert.Equal("0/5", Ammo(run));
                Assert.Equal("False", FireButton(run));
                run.Run("wait 3.5");
                Assert.Equal("5/5", Ammo(run));
                Assert.Equal("True", FireButton(run));
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 0.3");
                Assert.NotEqual("5/5", Ammo(run));
            }
        }

        // Each round heats the gun by its OverheatPerShot (1%); released, it cools at its
        // CoolDownPerSecond (20%/s) raised by the saved coolant (20%). At 100% the overheat warning
        // turns the buttons off for GunDisabledDelay (3 s), and the gun comes back cold.
        [Fact]
        public void HeatCoolsWithTheCoolantAndOverheatingDisablesTheGun()
        {
            using (var run = Battle(mag: 250, fireRate: 3))
            {
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 1", "tap InPutCtrl.fireBtnAction 0");
                int ammo = int.Parse(run.Show("InPutCtrl.textInUI[0]"));
                float heat = float.Parse(run.Show("InPutCtrl.heatSlider.value"));
                Assert.Equal((250 - ammo) / 100f, heat, 3);
                run.Run("wait 0.25");
                Assert.Equal(heat - 0.24f * 0.25f, float.Parse(run.Show("InPutCtrl.heatSlider.value")), 2);
                run.Run("wait 1", "tap InPutCtrl.fireBtnAction 1", "wait 12");
                Assert.Equal("1", run.Show("InPutCtrl.heatSlider.value"));
                Assert.Equal("active", run.Show("InPutCtrl.otherObjs[1]"));
                Assert.Equal("False", FireButton(run));
                Assert.Equal(ammo - 100 + "/250", Ammo(run));
                run.Run("wait 3.1");
                Assert.Equal("inactive", run.Show("InPutCtrl.otherObjs[1]"));
                Assert.Equal("0", run.Show("InPutCtrl.heatSlider.value"));
                Assert.Equal("True", FireButton(run));
            }
        }
        // Special ammo comes as a fresh magazine (buttons off while it loads); armour-piercing
        // rounds hit twice as hard, and the next reload brings normal rounds back. The ammo event
        // names the type chosen.
        [Fact]
        public void SpecialAmmoLoadsAMagazineThatLastsUntilTheNextReload()
        {
            using (var run = Battle())
            {
                EnemyEvent soldier = FirstSoldier(run);
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 0.5", "tap InPutCtrl.fireBtnAction 0");
                run.Run("tap InPutCtrl.AmoSelection 1", "frames 1");
                Assert.Equal("2", run.Show("InPutCtrl.ammoPiercerCountTxt"));
                Assert.Equal("False", FireButton(run));
                PlayFab.Internal.PlayerEvent ammoEvent = PlayFab.Internal.PlayFabServer.Events.Last(e => e.EventName.EndsWith("Special_Ammo"));
                Assert.Equal("AP", ammoEvent.Body["AmmoType"].ToString());
                run.Run("wait 3.1");
                Assert.Equal("100/100", Ammo(run));
                Assert.Equal("True", FireButton(run));
                run.Run("aim Fighter0", "tap InPutCtrl.fireBtnAction 1", "frames 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.Equal(80f, soldier.DamageShow());
                run.Run("tap InPutCtrl.relodBtnClick", "wait 3.1", "tap InPutCtrl.fireBtnAction 1", "frames 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.Equal(70f, soldier.DamageShow());
                Assert.Equal("-100", run.Show("InPutCtrl.currentAmo"));
            }
        }
        // Each perk uses one of the saved perks (three of each from the first run): the howitzer shell flies from the battery to
        // the aim point and is gone after 3 s, the flare rises at its point and burns 40 s, the air
        // strike's aircraft comes in and fires at a soldier.
        [Fact]
        public void PerksFireTheHowitzerLightAFlareAndCallTheAirStrike()
        {
            using (var run = Battle())
            {
                EnemyEvent soldier = FirstSoldier(run);
                run.Run("aim Fighter0", "tap InPutCtrl.fireHowitzerBtn", "frames 1");
                HowitzerObj shell = UnityEngine.Object.FindObjectOfType<HowitzerObj>();
                Vector3 start = shell.transform.position;
                run.Run("wait 0.5");
                Assert.True(Vector3.Distance(shell.transform.position, soldier.transform.position) < Vector3.Distance(start, soldier.transform.position) - 15f);
                run.Run("wait 3");
                Assert.Null(UnityEngine.Object.FindObjectOfType<HowitzerObj>());
                Assert.Equal("2", run.Show("InPutCtrl.howitzerCountTxt"));

                run.Run("tap InPutCtrl.CallFlare 1", "frames 1");
                Assert.True(Vector3.Distance(new Vector3(0f, 30f, 40f), UnityEngine.Object.FindObjectOfType<FlareCtrl>().transform.position) < 0.01f);
                run.Run("wait 40");
                Assert.Null(UnityEngine.Object.FindObjectOfType<FlareCtrl>());

                run.Run("tap InPutCtrl.aircraftCall 1", "wait 3");
                Assert.Equal("active", run.Show("InPutCtrl.otherObjs[5]"));
                Assert.True(BattleTests.Soldiers().Any(s => s.DamageShow() < 100f));
                Assert.Equal(new[] { 2, 2, 2 }, new[] { "airStrikeCount", "fireHowitzerCount", "flareCount" }.Select(f =>
                    (int)typeof(PerksData.perksDetails).GetField(f).GetValue(Data().Loadperks()._iPerksDetails[0])));
            }
        }
        // The mask takes the hands off the gun until the mask shows on screen (the hand
        // animation, about 1.1 s); it then stays on for 8 s and comes off by itself.
        [Fact]
        public void GasMaskTakesTheHandsOffTheGunUntilItIsOnAndComesOffAfterEightSeconds()
        {
            using (var run = Battle())
            {
                run.Run("tap InPutCtrl.CallMask 1", "wait 0.5", "tap InPutCtrl.fireBtnAction 1", "wait 0.4", "tap InPutCtrl.fireBtnAction 0");
                Assert.Equal("100/100", Ammo(run));
                Assert.Equal("active", run.Show("ShootCtrl.maskObj"));
                run.Run("wait 0.3");
                Assert.Equal("inactive", run.Show("ShootCtrl.maskObj"));
                Assert.Equal("True", run.Show("InPutCtrl.Sounds[2].isPlaying"));
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 0.3", "tap InPutCtrl.fireBtnAction 0");
                Assert.NotEqual("100/100", Ammo(run));
                run.Run("wait 7.8");
                Assert.Equal("active", run.Show("ShootCtrl.maskObj"));
                Assert.Equal("False", run.Show("InPutCtrl.Sounds[2].isPlaying"));
                Assert.Equal("False", run.Show("InPutCtrl.maskStatus"));
            }
        }
        /// <summary>An enemy grenade lands on the player's body.</summary>
        static void GrenadeHitsPlayer(GameRun run)
        {
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Objects/Grenade")).transform.position = GameObject.Find("Player").transform.position;
            run.Run("frames 1");
        }

        // The player's health is the game data's PlayerHealth (100) at the start; each hit
        // takes its damage off, shows it and plays the hit; at 0 the player dies: the gun stops and
        // the defeat page comes up.
        [Fact]
        public void ThePlayerLosesTheGameDatasHealthAndDiesAtZero()
        {
            using (var run = Battle())
            {
                Assert.Equal("100", run.Run("pref PlayerHealth"));
                GrenadeHitsPlayer(run);
                Assert.Equal("75", run.Run("pref PlayerHealth"));
                Assert.Equal("75", run.Show("InPutCtrl.textInUI[2]"));
                Assert.Equal("inactive", run.Show("InPutCtrl.HealthLoseEffct"));
                GrenadeHitsPlayer(run);
                GrenadeHitsPlayer(run);
                Assert.Equal("active", run.Show("InPutCtrl.HealthLoseEffct"));
                Assert.Equal("0", run.Run("pref GameOver"));
                GrenadeHitsPlayer(run);
                run.Run("wait 1");
                Assert.Equal("1", run.Run("pref GameOver"));
                Assert.Equal("active", run.Show("InPutCtrl.pageInPlay[4]"));
                Assert.Equal("D E F E A T", run.Show("GameEndPage.gameEndTxts[0]"));
                Assert.Equal("True", run.Show("ShootCtrl.isDead"));
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 0.5");
                Assert.Equal("100/100", Ammo(run));
                Assert.DoesNotContain("Exception", run.Output);
            }
        }
        // After a win, collecting moves the level's rewards into the balances and opens the
        // squad screen, fallen members first (their own portrait and name); reviving the selected
        // fallen member costs the instant price in war bonds and brings him back at 50 health, his
        // kills and XP as they were. Short of war bonds, the popup opens and nobody is revived.
        [Fact]
        public void CollectRewardsThenReviveAFallenMember()
        {
            Physics.RaycastHandler = null;
            using (var run = new GameRun(() =>
            {
                PlayerPrefs.SetInt("GamePlayTut", 1);
                PlayerPrefs.SetInt("levelSelected", 0);
                PlayerPrefs.SetString("SMOrderList", "x-2,0-5,1");
                PlayerPrefs.SetInt("warBonds", 100);
                PlayerPrefs.SetInt("soverigns", 40);
            }))
            {
                run.Run("frames 3");
                GameData data = Data();
                SquadData squad = data.LoadSquad();
                squad._iSmDetails[5].otherValues[7] = 4;
                squad._iSmDetails[2].otherValues[6] = 3300f; // the last level's XP at the last level
                squad._iSmDetails[2].otherValues[9] = 19f;
                data.saveSMDetails(1, squad);
                SceneManager.LoadScene(2);
                run.Run("frames 3", "wait 2");
                UnityEngine.Object.FindObjectsOfType<SquadEvent>().First(m => m.name == "Squad1").Damage(250f, Vector3.back, 0, true);
                run.Run("frames 2", "tap GameCtrl.sendMessageToInPut 102 won", "wait 1");
                Assert.Equal("V I C T O R Y", run.Show("GameEndPage.gameEndTxts[0]"));
                Assert.Equal(19f, data.LoadSquad()._iSmDetails[2].otherValues[9]); // no level past the XP table

                run.Run("tap InPutCtrl.buttonAction 200", "frames 2");
                Assert.Equal(new[] { "101", "90", "0", "0" }, run.Run("pref warBonds", "pref soverigns", "pref TempwarBonds", "pref Tempsoverigns").Split('\n'));
                Assert.Equal("active", run.Show("InPutCtrl.squadRevivePanel"));
                Assert.Equal("PRIVATE ATKINSON", run.Show("InPutCtrl.squadName[0]"));
                Assert.Equal("squadSprite5", run.Show("InPutCtrl.squadImage[0].sprite.name"));
                Assert.Equal("CRITICAL", run.Show("InPutCtrl.WoondedText[0]"));
                Assert.Equal("squadSprite2", run.Show("InPutCtrl.squadImage[1].sprite.name"));

                PlayerPrefs.SetInt("warBonds", 20);
                run.Run("tap InPutCtrl.sMBtnActions 1", "tap InPutCtrl.sMBtnActions 9");
                Assert.Equal("active", run.Show("InPutCtrl.insuffientPopUp"));
                Assert.Equal(0f, data.LoadSquad()._iSmDetails[5].otherValues[4]);

                PlayerPrefs.SetInt("warBonds", 101);
                run.Run("tap InPutCtrl.sMBtnActions 11", "tap InPutCtrl.sMBtnActions 9");
                Assert.Equal("71", run.Run("pref warBonds"));
                float[] record = data.LoadSquad()._iSmDetails[5].otherValues;
                Assert.Equal(new[] { 50f, 1f, 0f, 4f, 0f }, new[] { record[4], record[5], record[6], record[7], record[8] });
                Assert.Equal("inactive", run.Show("InPutCtrl.sMReviveBtn"));
            }
        }
        // Pause stops time on the pause page and resuming brings the battle back; retry
        // restarts the level's battle scene, exit goes to the map.
        [Fact]
        public void PauseResumeRetryAndExit()
        {
            using (var run = Battle(setup: () => PlayerPrefs.SetInt("OptionTut", 1)))
            {
                run.Run("tap InPutCtrl.buttonAction 1");
                Assert.Equal(0f, Time.timeScale);
                Assert.Equal("active", run.Show("InPutCtrl.pageInPlay[1]"));
                Assert.Equal("False", run.Show("InPutCtrl.Sounds[1].isPlaying"));
                run.Run("tap InPutCtrl.buttonAction 0");
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal("inactive", run.Show("InPutCtrl.pageInPlay[1]"));
                Assert.Equal("active", run.Show("InPutCtrl.pageInPlay[0]"));

                GrenadeHitsPlayer(run);
                Assert.Equal("75", run.Run("pref PlayerHealth"));
                InPutCtrl before = (InPutCtrl)Host.Session.Find("InPutCtrl");
                run.Run("tap InPutCtrl.buttonAction 10", "frames 40");
                Assert.Equal("Std_Env_1", run.Run("scene"));
                Assert.True(before == null);
                run.Run("frames 3");
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal("100", run.Run("pref PlayerHealth"));

                run.Run("tap InPutCtrl.buttonAction 11", "frames 40");
                Assert.Equal("Map", run.Run("scene"));
            }
        }
        // The first battle walks through its tips: the fire button stays off until the swipe
        // tip is done, the first shot moves on, the first enemy in range and the second wave bring
        // the order tips, and two orders finish the tutorial.
        [Fact]
        public void TheBattleTutorialLeadsFromSwipeAndFireToTheOrders()
        {
            using (var run = Battle(setup: () => PlayerPrefs.SetInt("GamePlayTut", 0)))
            {
                run.Run("wait 1.1");
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[0]"));
                Assert.Equal("False", FireButton(run));
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 0.3", "tap InPutCtrl.fireBtnAction 0");
                Assert.Equal("100/100", Ammo(run));

                run.Run("tap InPutCtrl.TutBtnAction 0");
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[1]"));
                run.Run("tap InPutCtrl.TutBtnAction 1");
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[2]"));
                Assert.Equal("True", FireButton(run));
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 0.3", "tap InPutCtrl.fireBtnAction 0");
                Assert.NotEqual("100/100", Ammo(run));
                Assert.Equal("inactive", run.Show("InPutCtrl.gameplayTut[2]"));
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[7]"));

                run.Run("wait 8");
                BattleTests.ReleaseCarriers();
                run.Run("wait 30");
                Assert.Equal("inactive", run.Show("InPutCtrl.gameplayTut[7]"));
                foreach (EnemyEvent soldier in BattleTests.Soldiers())
                    run.Run("aim " + soldier.name, "tap InPutCtrl.fireBtnAction 1", "wait 2", "tap InPutCtrl.fireBtnAction 0");
                run.Run("wait 4");
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[3]"));
                run.Run("tap InPutCtrl.OrderAction 0");
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[4]"));
                run.Run("tap InPutCtrl.OrderAction 0", "wait 5.1");
                Assert.Equal("1", run.Run("pref GamePlayTut"));
                Assert.Equal("active", run.Show("InPutCtrl.gameplayTut[5]"));
                Assert.Contains(PlayFab.Internal.PlayFabServer.Events, e => e.EventName.EndsWith("FTUE_OrderGrenade"));
            }
        }
        // A typed swipe turns the battle camera and, with it, the player's gun (TrenchCamera),
        // within the level's yaw limit (65 degrees); a swipe on the fire button does not turn them.
        // In the editor the same swipe's mouse axes turn the camera, and
        // looking at the squad's side (yaw 200-300) shows the members' health bars once, until the
        // view leaves it.
        [Fact]
        public void DraggingTurnsTheCameraAndTheGunWithinTheLevelsLimits()
        {
            using (var run = Battle())
            {
                try
                {
                    Transform camera = GameObject.Find("CameraRoot").transform, gun = GameObject.Find("PlayerGun").transform;
                    run.Run("tap Finger.Swipe 1000 0");
                    float turned = camera.eulerAngles.y;
                    Assert.InRange(turned, 5f, 10f);
                    run.Run("tap Finger.Swipe 1200 100 -200 0");
                    Assert.Equal(turned, camera.eulerAngles.y);
                    run.Run("tap Finger.Swipe 10000 0", "tap Finger.Swipe 10000 0");
                    Assert.Equal(65f, camera.eulerAngles.y, 0);
                    Assert.Equal(65f, gun.eulerAngles.y, 0);

                    Application.platform = RuntimePlatform.LinuxEditor;
                    run.Run("tap Finger.Swipe -3000 0", "frames 20");
                    Assert.Equal(295f, camera.eulerAngles.y, 1);
                    Assert.Equal("True", run.Show("RotateCamera.isSquadSliderFn"));
                    run.Run("tap Finger.Swipe 600 0", "frames 20");
                    Assert.InRange(camera.eulerAngles.y, 0.1f, 45f);
                    Assert.Equal("False", run.Show("RotateCamera.isSquadSliderFn"));
                }
                finally { Application.platform = RuntimePlatform.Android; }
            }
        }
    }
}
