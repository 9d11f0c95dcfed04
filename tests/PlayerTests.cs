// The player in battle (B2-B6, B10, B12-B14, B16): the battle of BattleTests.Battle, with the
// player's gun saved as the store saves it. Where the aim ray hits is the engine's part
// (Physics.RaycastHandler); a grenade reaching the player is its collision.
using System;
using System.Linq;
using UnityEngine;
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

        /// <summary>The aim ray hits this collider while it is active, 20 ahead.</summary>
        static void Aim(Collider target)
        {
            Physics.RaycastHandler = ray => target != null && target.gameObject.activeInHierarchy
                ? new RaycastHit { collider = target, point = target.transform.position, distance = 20f }
                : (RaycastHit?)null;
        }

        static EnemyEvent FirstSoldier(GameRun run)
        {
            run.Run("wait 8");
            return BattleTests.Soldiers().OrderBy(s => s.name).First();
        }

        static Collider Head(EnemyEvent soldier)
        {
            var head = new GameObject("Head") { tag = "EHead" };
            head.transform.SetParent(soldier.transform, false);
            return head.AddComponent<SphereCollider>();
        }

        static string Ammo(GameRun run) { return run.Show("InPutCtrl.textInUI[0]") + run.Show("InPutCtrl.textInUI[1]"); }
        static string FireButton(GameRun run) { return run.Show("InPutCtrl.InputBtn[0].interactable"); }

        // B2: the fire button fires the saved gun at the rate of its level (450 a minute), each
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
                Aim(soldier.GetComponent<Collider>());
                run.Run("tap InPutCtrl.fireBtnAction 1", "wait 1");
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
            }
        }

        // A kill through the head counts a headshot; a head hit that does not kill does not.
        [Fact]
        public void OnlyAKillingHeadHitCountsAHeadshot()
        {
            using (var run = Battle(damage: 60f))
            {
                EnemyEvent soldier = FirstSoldier(run);
                Aim(Head(soldier));
                run.Run("tap InPutCtrl.fireBtnAction 1", "frames 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.Equal(40f, soldier.DamageShow());
                Assert.Equal("0", run.Show("InPutCtrl.headShots"));
                run.Run("wait 1", "tap InPutCtrl.fireBtnAction 1", "frames 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.False(soldier.gameObject.activeSelf);
                Assert.Equal("1", run.Show("InPutCtrl.headShots"));
                Assert.Equal("1", run.Show("InPutCtrl.textInUI[3]"));
            }
        }
        // B3: the reload button turns the buttons off for the gun's reload time (3 s), then the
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
                Assert.Equal("0.1", run.Show("InPutCtrl.heatSlider.value"));
                run.Run("wait 0.25");
                Assert.InRange(float.Parse(run.Show("InPutCtrl.heatSlider.value")), 0.035f, 0.045f);
                run.Run("wait 1", "tap InPutCtrl.fireBtnAction 1", "wait 10");
                Assert.Equal("1", run.Show("InPutCtrl.heatSlider.value"));
                Assert.Equal("active", run.Show("InPutCtrl.otherObjs[1]"));
                Assert.Equal("False", FireButton(run));
                Assert.Equal("150/250", Ammo(run));
                run.Run("wait 3.1");
                Assert.Equal("inactive", run.Show("InPutCtrl.otherObjs[1]"));
                Assert.Equal("0", run.Show("InPutCtrl.heatSlider.value"));
                Assert.Equal("True", FireButton(run));
            }
        }
    }
}
