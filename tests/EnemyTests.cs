// Enemies: soldiers advance, climb, shoot, throw grenades and charge; are hit, die and the
// kill is reported; ride the slot carriers in; meeting obstacles is in BattleTests.
// From the start through the host (BattleTests.Battle); animation events and collisions are fired
// as the engine would, by calling the handler the clip or the physics would call.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EnemyTests
    {
        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        static EnemyEvent First(GameRun run)
        {
            run.Run("wait 2");
            BattleTests.ReleaseCarriers();
            return BattleTests.Soldiers().First(s => s.name == "Fighter0");
        }

        static SquadEvent Squad(int slot)
        {
            return Object.FindObjectsOfType<SquadEvent>().First(s => s.name == "Squad" + slot);
        }

        static Collider Thing(string tag)
        {
            return new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
        }

        // Released by his carrier, the soldier walks in, stops within range of the squad member
        // in his lane, plays his shot, and each shot's event may wound that squad member.
        [Fact]
        public void SoldierAdvancesStopsInRangeAndShootsTheSquad()
        {
            using (var run = BattleTests.Battle())
            {
                EnemyEvent soldier = First(run);
                run.Run("wait 3");
                Assert.InRange(soldier.transform.position.z, 34f, 36.5f);
                run.Run("wait 10");
                float z = soldier.transform.position.z;
                run.Run("wait 3");
                Assert.Equal(z, soldier.transform.position.z);
                Assert.InRange(Vector3.Distance(soldier.transform.position, Squad(0).transform.position), 29f, 30f);
                Assert.True(soldier.GetComponent<Animator>().GetBool("Shoot"));
                float health = Squad(0).DamageShow();
                Random.InitState(3);
                for (int i = 0; i < 8; i++)
                {
                    soldier.ShootNow();
                    run.Run("wait 1.2");
                }
                Assert.True(Squad(0).DamageShow() < health);
                Assert.Equal(0f, (health - Squad(0).DamageShow()) % 5f);
            }
        }

        // A grenadier closes to his throwing range and his throw's event sends a grenade at the
        // squad member.
        [Fact]
        public void GrenadierThrowsAGrenade()
        {
            using (var run = BattleTests.Battle())
            {
                run.Run("wait 8");
                foreach (EnemyEvent soldier in BattleTests.Soldiers()) BattleTests.Hit(soldier, 1000f);
                run.Run("wait 12");
                BattleTests.ReleaseCarriers();
                EnemyEvent grenadier = BattleTests.Soldiers().First(s => Field<int>(s, "enemyType") == 1);
                run.Run("wait 25");
                Assert.Equal(5, grenadier.GetComponent<Animator>().GetInteger("onHit"));
                grenadier.ThroughGrenade(0);
                Grenade grenade = Object.FindObjectsOfType<Grenade>().Single(g => g.name == "Ixleria");
                Assert.Equal(30f, grenade.grenadeDamage);
                Assert.NotEqual(Vector3.zero, grenade.GetComponent<Rigidbody>().velocity);
                // Each throw option throws, whatever other action shares its number.
                foreach (int option in new[] { 1, 3, 7, 10 })
                {
                    run.Run("wait 3");
                    grenadier.ThroughGrenade(option);
                    Assert.Single(Object.FindObjectsOfType<Grenade>(), g => g.name == "Ixleria");
                }
            }
        }

        // At the trench he climbs out on the climber and stands still; when the climb ends he
        // walks on.
        [Fact]
        public void SoldierClimbsOutOfATrenchAndWalksOn()
        {
            using (var run = BattleTests.Battle())
            {
                EnemyEvent soldier = First(run);
                run.Run("wait 1");
                Collider trench = Thing("Truench");
                var collision = new Collision(trench);
                collision.contacts[0].otherCollider = trench;
                soldier.SendMessage("OnCollisionEnter", collision);
                float z = soldier.transform.position.z;
                run.Run("wait 2");
                Assert.Equal(z, soldier.transform.position.z);
                Assert.Equal(1, soldier.checkAnimation(0));
                soldier.transform.root.GetComponent<EnemyMoveParent>().laderAnimatorCall(0);
                run.Run("wait 2");
                Assert.Null(soldier.transform.parent);
                Assert.True(soldier.transform.position.z < z - 2f);
            }
        }

        // With no squad member left standing the soldiers charge on past their range.
        [Fact]
        public void SoldiersChargeWhenTheSquadIsDown()
        {
            using (var run = BattleTests.Battle())
            {
                EnemyEvent soldier = First(run);
                run.Run("wait 14");
                float z = soldier.transform.position.z;
                foreach (SquadEvent squad in Object.FindObjectsOfType<SquadEvent>()) squad.Damage(1000f, Vector3.back, 0, true);
                run.Run("wait 4");
                Assert.True(soldier.transform.position.z < z - 4f);
            }
        }

        // A hit takes health and shows it; the lethal one takes him out of play, counts the kill
        // once (a second lethal hit adds nothing), shows his ragdoll and frees his wave's wait.
        [Fact]
        public void ShotSoldierDiesAndTheKillIsReportedOnce()
        {
            using (var run = BattleTests.Battle())
            {
                EnemyEvent soldier = First(run);
                BattleTests.Hit(soldier, 40f);
                Assert.Equal("60", soldier.EnemyHelathText.text);
                Assert.True(soldier.gameObject.activeSelf);
                BattleTests.Hit(soldier, 100f);
                BattleTests.Hit(soldier, 100f);
                Assert.False(soldier.gameObject.activeSelf);
                Assert.Equal("1", run.Show("InPutCtrl.enemyKillCount"));
                Assert.Single(Field<System.Collections.IEnumerable>(Object.FindObjectOfType<EffectCtrl>(), "refileManAQ"));
                run.Run("wait 6");
                Assert.Equal("4", run.Show("EnemyCtrl.waitCount"));
                Assert.Equal("1", run.Show("EnemyCtrl.killCount"));
            }
        }

        // Each enemy stays hidden until his slot's carrier takes him, rides it without walking,
        // and walks from where its climb ends; a rider shot on it frees the carrier.
        [Fact]
        public void EnemiesRideTheirSlotCarrierIn()
        {
            using (var run = BattleTests.Battle())
            {
                run.Run("wait 4");
                EnemyEvent[] riding = BattleTests.Soldiers();
                Assert.Equal(3, riding.Length);
                EnemyMoveParent carrier = riding[0].transform.root.GetComponent<EnemyMoveParent>();
                Assert.True(carrier.isMoving);
                float z = riding[0].transform.position.z;
                run.Run("wait 3");
                Assert.Equal(z, riding[0].transform.position.z);
                BattleTests.Hit(riding[0], 1000f);
                Assert.False(carrier.isMoving);
                riding[1].transform.root.GetComponent<EnemyMoveParent>().laderAnimatorCall(0);
                run.Run("wait 2");
                Assert.True(riding[1].transform.position.z < z - 2f);
            }
        }
    }
}
