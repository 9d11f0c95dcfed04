// The squad in battle (orders, targets and shots, wounds and death), run from the start
// through the host: sign-in, the trench home (whose loadout makes the squad's records), then level 0
// of Std_Env_1 with members 0-2 in slots 0-2 and the first wave walked into range. The members'
// animation events and the enemies' hits and triggers are fired here as the engine would; the
// shots' rays meet what the colliders hold.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class SquadTests
    {
        static GameRun Battle(Action<SquadData> equip = null)
        {
            var run = new GameRun(() =>
            {
                PlayerPrefs.SetInt("GamePlayTut", 1);
                PlayerPrefs.SetInt("levelSelected", 0);
                PlayerPrefs.SetString("SMOrderList", "x-0,0-1,1-2,2");
            });
            run.Run("frames 3");
            Kit(equip);
            SceneManager.LoadScene(2);
            run.Run("frames 3", "wait 8");
            BattleTests.ReleaseCarriers();
            run.Run("wait 30");
            return run;
        }

        /// <summary>equip changes the members' saved records before the battle, as the loadout does.</summary>
        internal static void Kit(Action<SquadData> equip)
        {
            if (equip == null) return;
            var data = UnityEngine.Object.FindObjectOfType<GameData>();
            SquadData squad = data.LoadSquad();
            equip(squad);
            data.saveSMDetails(1, squad);
        }

        static SquadEvent Member(int slot)
        {
            return UnityEngine.Object.FindObjectsOfType<SquadEvent>().First(e => e.name == "Squad" + slot);
        }

        static EnemyEvent NearestTo(SquadEvent member)
        {
            return BattleTests.Soldiers().OrderBy(s => Vector3.Distance(s.transform.position, member.transform.position)).First();
        }

        static float[] Record(int smNo)
        {
            return Host.BattleScene.dataHolder.GetComponent<GameData>().LoadSquad()._iSmDetails[smNo].otherValues;
        }

        static void Equip(SquadData squad, int smNo, int item, float value)
        {
            squad._iSmDetails[smNo].equipItemValues[item] = value;
        }

        /// <summary>The member's shot animation fires, then the gun's shot interval passes.</summary>
        static void Shoot(GameRun run, SquadEvent member)
        {
            member.ShootNow(0);
            run.Run("wait 2");
        }

        // Each member aims at the enemy nearest him; the shot animation's event fires a round (a
        // roll on the gun's accuracy: 20 damage or a miss), a full clip of 5 starts the reload, a
        // kill turns him to the next enemy, and the level's end saves his kills and health.
        [Fact]
        public void AMemberShootsTheNearestEnemyReloadsAndKeepsHisKills()
        {
            using (var run = Battle())
            {
                SquadEvent member = Member(0);
                Animator animator = member.GetComponent<Animator>();
                EnemyEvent first = NearestTo(member);
                Assert.True(member.isEnemyInRange);
                for (int shot = 1; shot <= 5; shot++)
                {
                    member.ShootNow(0);
                    Assert.Equal(shot < 5, animator.GetBool("Reloaded"));
                    Assert.Equal(0f, (100f - first.DamageShow()) % 20f);
                    run.Run("wait 2");
                }
                for (int shot = 0; shot < 20 && first.gameObject.activeSelf; shot++) Shoot(run, member);
                Assert.False(first.gameObject.activeSelf);

                EnemyEvent next = NearestTo(member);
                for (int shot = 0; shot < 10 && next.DamageShow() == 100f; shot++) Shoot(run, member);
                Assert.Equal(80f, next.DamageShow());

                run.Run("tap GameCtrl.sendMessageToInPut 2 lost");
                Assert.Equal(1f, Record(0)[8]);
                Assert.Equal(200f, Record(0)[4]);
                Assert.Equal(0f, Record(1)[8]);
            }
        }

        // The player's target becomes every member's target (the nearest one no longer is), and
        // cover keeps the squad from harm until its animation ends.
        [Fact]
        public void OrdersAttackThePlayersTargetAndTakeCover()
        {
            using (var run = Battle())
            {
                SquadEvent member = Member(0);
                EnemyEvent far = BattleTests.Soldiers().OrderBy(s => Vector3.Distance(s.transform.position, member.transform.position)).Last();
                run.Run("aim " + far.name, "tap InPutCtrl.OrderAction 1", "frames 2");
                Assert.Equal("1", run.Run("pref AttackMyTarget"));
                for (int shot = 0; shot < 10 && far.DamageShow() == 100f; shot++) Shoot(run, member);
                Assert.Equal(80f, far.DamageShow());
                Assert.Equal(100f, NearestTo(member).DamageShow());

                SquadEvent other = Member(1);
                run.Run("tap InPutCtrl.OrderAction 0", "wait 2");
                Assert.True(other.GetComponent<Animator>().GetBool("Cover"));
                Assert.Equal(200f, other.Damage(30f, Vector3.back, 0, true));
                other.animationEventCall(2);
                Assert.Equal(170f, other.Damage(30f, Vector3.back, 0, true));
            }
        }

        // Grenade, mask and bayonet orders reach only the members who carry the item; the
        // grenade thrown carries the damage of the member's grenade type to the soldiers, not to him.
        [Fact]
        public void ItemOrdersGoOnlyToMembersWhoCarryTheItem()
        {
            using (var run = Battle(squad => { Equip(squad, 0, 5, 2); Equip(squad, 0, 4, 1); Equip(squad, 0, 7, 1); }))
            {
                SquadEvent carrier = Member(0), bare = Member(1);
                Animator carrierAnim = carrier.GetComponent<Animator>(), bareAnim = bare.GetComponent<Animator>();
                // The second wave's grenadiers close in to their throwing range, within his throw.
                foreach (EnemyEvent soldier in BattleTests.Soldiers()) BattleTests.Hit(soldier, 1000f);
                run.Run("wait 12");
                BattleTests.ReleaseCarriers();
                run.Run("wait 25");

                run.Run("tap InPutCtrl.OrderAction 3", "wait 2");
                Assert.Equal(0.5f, carrierAnim.GetFloat("OrderNo"));
                Assert.True(carrierAnim.GetBool("Cover"));
                Assert.False(bareAnim.GetBool("Cover"));
                carrier.animationEventCall(7);
                Grenade grenade = UnityEngine.Object.FindObjectsOfType<Grenade>().Single(g => g.name == "Robin");
                Assert.Equal(new[] { 60f, 20f, 10f }, new[] { grenade.grenadeDamage, grenade.grenadeOuterDamage, grenade.radiusValue });
                // It leaves his hand at the 45 degrees of his throw, toward his target.
                Vector3 velocity = grenade.GetComponent<Rigidbody>().velocity;
                Assert.Equal(velocity.y, new Vector2(velocity.x, velocity.z).magnitude, 2);
                Assert.False(carrier.grenadeObj.activeSelf);
                float health = carrier.DamageShow();
                run.Run("wait 3");
                Assert.Contains(BattleTests.Soldiers(), e => e.EnemyHelathText.text != "100"); // it flies off his hand to them
                Assert.Equal(health, carrier.DamageShow());
                carrier.animationEventCall(4);

                run.Run("tap InPutCtrl.OrderAction 4", "wait 2");
                Assert.Equal(1f, carrierAnim.GetFloat("OrderNo"));
                Assert.True(carrier.maskObj[1].activeSelf);
                Assert.DoesNotContain(bare.maskObj, m => m.activeSelf);
                carrier.animationEventCall(5);

                run.Run("tap InPutCtrl.OrderAction 2", "wait 2");
                Assert.True(carrierAnim.GetBool("BayonetOrder"));
                Assert.False(bareAnim.GetBool("BayonetOrder"));
                Assert.Equal(0f, bareAnim.GetFloat("OrderNo"));
            }
        }

        // Enemy fire wears a member down (the slider in tenths of full health); at zero he falls,
        // leaves the squad's count and his slot's close-combat trigger, and the level's end saves
        // him with no health while the others keep theirs.
        [Fact]
        public void AMemberHitUntilDeadLeavesTheSquadAndIsSavedWounded()
        {
            using (var run = Battle())
            {
                SquadEvent member = Member(1);
                var squad = (SquadCtrl)Host.Session.Find("SquadCtrl");
                for (int hit = 0; hit < 3; hit++) run.Run("tap Squad1/SquadEvent.Damage 50 0,0,-1 0 1");
                Assert.Equal(50f, member.DamageShow());
                Assert.Equal(2f, member.healthSlider.value);
                Assert.True(member.gameObject.activeSelf);

                member.Damage(50f, Vector3.back, 0, true);
                run.Run("frames 2");
                Assert.False(member.gameObject.activeSelf);
                Assert.Equal(2, squad.SquadCount);
                Assert.False(squad.squadCQCCollider[1].activeSelf);

                run.Run("tap GameCtrl.sendMessageToInPut 2 lost");
                Assert.Equal(0f, Record(1)[4]);
                Assert.Equal(200f, Record(0)[4]);
            }
        }

        // Close combat: the trench rider charging down a member's lane enters his
        // bayonet zone ahead of his close-combat zone; a member with a fixed bayonet strikes him
        // there and the strike kills; one without meets him only at the close-combat zone, where
        // his bare strike deals the gun's damage.
        [Fact]
        public void AChargingRiderMeetsAFixedBayonetAheadOfCloseCombat()
        {
            foreach (bool bayonet in new[] { true, false })
            {
                using (var run = EnemyKindsTests.Battle("NeutralTough", squad: "x-0,0-1,1-2,2-3,3-4,4-5,5-6,6-7,7",
                    equip: bayonet ? squad => Equip(squad, 3, 7, 1) : (Action<SquadData>)null))
                {
                    SquadEvent member = Member(3);
                    EnemyKindsTests.Until(run, () => { BattleTests.ReleaseCarriers(); return member.GetComponent<Animator>().GetBool("BayonetAttack"); }, 60, "close combat");
                    EnemyEvent rider = BattleTests.Soldiers().Single(s => run.Show(s.name + "/EnemyEvent.enemyType") == "4");
                    Assert.Equal(member.transform.position.x, rider.transform.position.x);
                    Assert.Equal(bayonet, rider.transform.position.z > 2.5f);
                    member.animationEventCall(8);
                    if (bayonet) Assert.False(rider.gameObject.activeSelf);
                    else Assert.Equal(80f, rider.DamageShow());
                }
            }
        }

        // A zombie walking down a pistol carrier's lane enters his pistol zone, the pistol's
        // range ahead of him: he draws it, its rounds hurt the zombie until it falls, and he puts
        // the pistol away.
        [Fact]
        public void AZombieWalkingIntoAPistolCarriersZoneIsShotWithThePistol()
        {
            using (var run = EnemyKindsTests.Battle("AbbeySimple2", equip: squad => Equip(squad, 1, 6, 1)))
            {
                SquadEvent pistol = Member(1);
                GameObject gun = pistol.GetComponent<SquadWepon>().pistolPositions[0].GetChild(0).gameObject;
                run.Run("wait 7", "tap creeper3/ZEnEvent.zEnCallFromAnimator 0");
                ZEnEvent zombie = UnityEngine.Object.FindObjectsOfType<ZEnEvent>().Single(z => z.name == "creeper3");
                EnemyKindsTests.Until(run, () => gun.activeSelf, 30, "pistol drawn");
                Assert.Equal(pistol.transform.position.x, zombie.transform.position.x);
                Assert.InRange(zombie.transform.position.z, 9f, 12f);
                Assert.True(pistol.GetComponent<Animator>().GetBool("ChangePistol"));
                for (int shot = 0; shot < 30 && zombie.gameObject.activeSelf; shot++) pistol.pistolShoot();
                Assert.False(zombie.gameObject.activeSelf);
                Assert.False(gun.activeSelf);
            }
        }
    }
}
