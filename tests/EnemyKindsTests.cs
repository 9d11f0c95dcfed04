// The other enemy kinds and the battle hazards, from the start through the host:
// sign-in, then a battle whose level wave object is a WaveEditor/ wave holding the kinds under
// test. Animation events are taps (or calls); collisions are sent as the engine would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class EnemyKindsTests
    {
        // Level 0 of a battle scene (Std_Env_1 unless given) whose wave object is the named wave;
        // three squad members in slots 0-2 unless given, their kit changed by equip.
        internal static GameRun Battle(string wave, int scene = 2, string objList = "", string squad = "x-0,0-1,1-2,2", Action<SquadData> equip = null)
        {
            var run = new GameRun(() =>
            {
                PlayerPrefs.SetInt("GamePlayTut", 1);
                PlayerPrefs.SetInt("levelSelected", 0);
                PlayerPrefs.SetString("SMOrderList", squad);
                PlayerPrefs.SetString("objList", objList);
            });
            run.Run("frames 3");
            SquadTests.Kit(equip);
            SceneManager.LoadScene(scene);
            run.Run("frames 1");
            UnityEngine.Object.FindObjectOfType<WaveEditor>().LevelWaveObj[0] = Resources.Load<GameObject>("WaveEditor/" + wave);
            run.Run("frames 2");
            return run;
        }

        static T[] All<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy).OrderBy(c => c.name).ToArray();
        }

        static SquadEvent[] Squad() { return All<SquadEvent>(); }

        static Collider Trigger(string tag)
        {
            var go = new GameObject("Trigger") { tag = tag };
            return go.AddComponent<BoxCollider>();
        }

        static int Count(GameRun run, string member) { return int.Parse(run.Show(member)); }

        internal static void Until(GameRun run, Func<bool> done, float seconds, string what)
        {
            for (float t = 0f; !done(); t += 0.5f)
            {
                if (t > seconds) throw new Xunit.Sdk.XunitException("no " + what + " within " + seconds + " s");
                run.Run("wait 0.5");
            }
        }

        const int Abbey = 16;

        static void NoExceptions(GameRun run)
        {
            Assert.Empty(run.Output.Split('\n').Where(l => l.StartsWith("Exception")));
        }

        // Zombies walk once their animation lets them; a side-lane one through the tunnel is a
        // breach; the others are shot: each kill counts and the wave (and level) ends with them.
        [Fact]
        public void ZombiesWalkBreachAndDie()
        {
            using (var run = Battle("AbbeySimple2"))
            {
                run.Run("wait 9");
                ZEnEvent[] zombies = All<ZEnEvent>();
                Assert.Equal(2, zombies.Count(z => z.name.StartsWith("creeper")));
                Assert.Equal(3, zombies.Count(z => z.name.StartsWith("shambler")));
                Vector3 start = zombies[0].transform.position;
                run.Run("wait 1");
                Assert.Equal(start, zombies[0].transform.position);
                foreach (ZEnEvent zombie in zombies) zombie.zEnCallFromAnimator(0);
                run.Run("wait 2");
                Assert.True(zombies[0].transform.position.z < start.z - 1f);
                ZEnEvent side = zombies.First(z => Math.Abs(z.transform.position.x) > 1f);
                side.SendMessage("OnTriggerEnter", Trigger("Tunnel"));
                run.Run("frames 2");
                Assert.False(side.gameObject.activeSelf);
                Assert.Equal("1", run.Show("EnemyCtrl.breachCount"));
                foreach (ZEnEvent zombie in zombies.Where(z => z != side)) zombie.Damage(1000f, Vector3.forward, 0, zombie.transform.position);
                run.Run("wait 4");
                Assert.Equal(4, Count(run, "EnemyCtrl.killCount"));
                Assert.Equal("1", run.Run("pref GameOver"));
                Assert.Equal("1", run.Run("pref lastLvlStatus"));
                NoExceptions(run);
            }
        }

        // The centre lane's tunnel loses the level at once; a zombie walking down a squad
        // member's lane meets his close-combat zone before the trench, sees him ahead and starts
        // the fight (the creeper's grapple), its attack event hurts him, and the player's aimed fire
        // reaches it.
        [Fact]
        public void ZombieInTheCentreLaneLosesAndOneInCloseCombatBites()
        {
            using (var run = Battle("AbbeySimple2"))
            {
                run.Run("wait 1");
                ZEnEvent centre = All<ZEnEvent>().Single(z => Math.Abs(z.transform.position.x) < 0.1f);
                centre.SendMessage("OnTriggerEnter", Trigger("Tunnel"));
                run.Run("frames 2");
                Assert.Equal("1", run.Run("pref GameOver"));
                Assert.Equal("0", run.Run("pref lastLvlStatus"));
            }
            using (var run = Battle("AbbeySimple2"))
            {
                run.Run("wait 7", "tap creeper3/ZEnEvent.zEnCallFromAnimator 0", "wait 26");
                ZEnEvent zombie = All<ZEnEvent>()[0];
                SquadEvent squad = Squad()[1];
                Assert.Equal(squad.transform.position.x, zombie.transform.position.x);
                Assert.InRange(zombie.transform.position.z, 2f, 3f);
                Assert.True(zombie.GetComponent<Animator>().GetBool("Attack"));
                run.Run("tap creeper3/ZEnEvent.attackSM");
                Assert.True(squad.isCQCAnimStart);
                Assert.True(squad.GetComponent<Animator>().GetBool("Creeper"));
                Assert.True(zombie.GetComponent<Animator>().GetBool("FinalAttack"));
                Assert.Equal("0", run.Show("EnemyCtrl.breachCount"));
                float health = zombie.DamageShow();
                run.Run("aim creeper3", "tap InPutCtrl.fireBtnAction 1", "wait 1", "tap InPutCtrl.fireBtnAction 0");
                Assert.True(zombie.DamageShow() < health); // the player's aimed fire reaches it
            }
        }

        // Rats run at their lanes' squad members, climb on and bite (their event); a shot rat
        // counts as a kill and leaves its body.
        [Fact]
        public void RatsClimbOnTheSquadBiteAndDie()
        {
            using (var run = Battle("AbbeySimple"))
            {
                RatEvents rat = RatOnSquad(run);
                Assert.Equal(2, All<RatEvents>().Length);
                SquadEvent bitten = rat.transform.root.GetComponent<SquadEvent>();
                run.Run("wait 1");
                float before = bitten.DamageShow();
                rat.animationIndex(0);
                Assert.True(bitten.DamageShow() < before);
                rat.Damage(1000f, 1, Vector3.back, 9);
                run.Run("frames 2");
                Assert.False(rat.gameObject.activeSelf);
                Assert.Equal(1, Count(run, "EnemyCtrl.killCount"));
                Assert.NotNull(GameObject.Find("ratKill"));
                NoExceptions(run);
            }
        }

        static RatEvents RatOnSquad(GameRun run)
        {
            for (int i = 0; i < 60; i++)
            {
                run.Run("wait 0.5");
                RatEvents rat = All<RatEvents>().FirstOrDefault(r => r.transform.root.GetComponent<SquadEvent>() != null);
                if (rat != null) return rat;
            }
            throw new Xunit.Sdk.XunitException("no rat reached the squad");
        }

        // When his squad member falls, the rat goes for the next one in its row.
        [Fact]
        public void RatMovesOnWhenItsSquadMemberFalls()
        {
            using (var run = Battle("AbbeySimple"))
            {
                RatEvents rat = RatOnSquad(run);
                SquadEvent first = rat.transform.root.GetComponent<SquadEvent>();
                string index = rat.name.Replace("RAT", "");
                string slot = run.Show("EnemyCtrl.ratGrids[" + index + "]");
                run.Run("wait 1");
                first.Damage(1000f, Vector3.zero, 0, true);
                run.Run("frames 2");
                Assert.Null(rat.transform.parent);
                rat.animationIndex(0);
                Assert.NotEqual(slot, run.Show("EnemyCtrl.ratGrids[" + index + "]"));
                Until(run, () => rat.transform.root.GetComponent<SquadEvent>() != null, 5, "next squad member");
                Assert.NotEqual(first, rat.transform.root.GetComponent<SquadEvent>());
            }
        }

        // The tank rolls in and fires missiles at the squad; a missile's hit leaves a blast that
        // hurts the squad member; the tank, shot down, counts as a kill and leaves its wreck.
        [Fact]
        public void TankFiresMissilesAndIsDestroyed()
        {
            using (var run = Battle("WFactoryTough"))
            {
                SquadEvent squad = Squad()[0];
                Until(run, () => All<Missile>().Any(), 30f, "missile");
                VehicleEvent tank = All<VehicleEvent>().Single();
                Assert.True(tank.transform.position.z < 38f);
                Missile missile = All<Missile>().Single();
                missile.SendMessage("OnTriggerEnter", squad.GetComponent<Collider>());
                Grenade blast = All<Grenade>().Single(g => g.name == "Larger");
                float before = squad.DamageShow();
                blast.SendMessage("OnTriggerEnter", squad.GetComponent<Collider>());
                Assert.Equal(before - 25f, squad.DamageShow());
                int kills = Count(run, "EnemyCtrl.killCount");
                tank.Damage(1000f, tank.transform.position, 9);
                run.Run("frames 2");
                Assert.False(tank.gameObject.activeSelf);
                Assert.Equal(kills + 1, Count(run, "EnemyCtrl.killCount"));
                Assert.NotNull(GameObject.Find("TANKEND"));
                Assert.Equal(tank.transform.position, All<DestoryTankScript>().Single().transform.position);
                NoExceptions(run);
            }
        }

        // A tank that reaches the tunnel loses the level, whatever its lane.
        [Fact]
        public void TankAtTheTunnelLosesTheLevel()
        {
            using (var run = Battle("WFactoryTough"))
            {
                run.Run("wait 12");
                All<VehicleEvent>().Single().SendMessage("OnTriggerEnter", Trigger("Tunnel"));
                run.Run("frames 2");
                Assert.Equal("0", run.Run("pref lastLvlStatus"));
                Assert.Equal("D E F E A T", run.Show("GameEndPage.gameEndTxts[0]"));
            }
        }

        // In range the mud golem catches a squad member (its event swaps him for a ragdoll in
        // its chain), its smash event hurts him; shot down by the player's gun, it falls and counts
        // as a kill.
        [Fact]
        public void MudGolemCatchesSmashesAndDies()
        {
            using (var run = Battle("AbbeyTough"))
            {
                SquadEvent[] squad = Squad();
                run.Run("wait 21");
                MudGolem golem = All<MudGolem>().Single();
                Assert.True(golem.GetComponent<Animator>().GetBool("Catch"));
                run.Run("tap MudGolem.callsFromAnimCtrl 3");
                Assert.False(squad[0].gameObject.activeSelf);
                Assert.NotNull(All<SquadRagDollNew>().Single());
                run.Run("tap MudGolem.callsFromAnimCtrl 4");
                Assert.Equal(195f, squad[0].DamageShow());
                int kills = Count(run, "EnemyCtrl.killCount");
                // The player's gun, aimed at the golem, fires two magazines (it reloads between).
                run.Run("aim " + golem.name);
                for (int i = 0; i < 2; i++) run.Run("tap InPutCtrl.fireBtnAction 1", "wait 5", "tap InPutCtrl.fireBtnAction 0", "wait 3");
                run.Run("wait 3");
                Assert.Equal(kills + 1, Count(run, "EnemyCtrl.killCount"));
                Assert.NotNull(GameObject.Find("GOLEMDEAD"));
                NoExceptions(run);
            }
        }

        // The leech gases 15 units before its range, the gas coming out 4 s into it; in
        // range it catches the squad member of its own lane first (slot 2, lane 3 here).
        [Fact]
        public void LeechGasesBeforeItCatches()
        {
            using (var run = Battle("AbbeyBoss"))
            {
                SquadEvent inLane = Squad()[2];
                Until(run, () => All<MudGolem>().Any(g => g.typeOfEnemy == 1 && g.leechGas.activeSelf), 20, "gas");
                MudGolem leech = All<MudGolem>().First(g => g.typeOfEnemy == 1);
                Assert.True(leech.GetComponent<Animator>().GetBool("GasAttack"));
                Until(run, () => leech.GetComponent<Animator>().GetBool("Catch"), 30, "catch");
                Assert.False(inLane.gameObject.activeSelf);
                NoExceptions(run);
            }
        }

        // In the ruins the star vampire flies in, EnemyCtrl makes it at the pillar; it comes at
        // a squad member through its flaring portals, its attack events kill him; shot down, it
        // counts as a kill, though no wave waits for it.
        [Fact]
        public void StarVampireFliesInKillsAndIsShotDown()
        {
            using (var run = Battle("AbbeySimple2", Abbey))
            {
                Until(run, () => All<StarVampireController>().Length == 1, 15, "star vampire");
                Assert.Empty(All<DummyStarVampire>());
                StarVampireController vampire = All<StarVampireController>()[0];
                Animator animator = vampire.GetComponentsInChildren<Animator>().First(a => a.GetBool("attack") || a.name == "StarVampaireAnimator");
                Until(run, () => All<StarFlare>().Any(f => f.spotLight.range > 0f), 3, "portal flare");
                Until(run, () => animator.GetBool("attack"), 40, "attack");
                SquadEvent[] squad = Squad();
                run.Run("tap AnimationEvents.AttackStart", "tap AnimationEvents.AttackMid", "tap AnimationEvents.SquadDead", "frames 2");
                Assert.Equal(squad.Length - 1, Squad().Length);
                int kills = Count(run, "EnemyCtrl.killCount"), waiting = Count(run, "EnemyCtrl.waitCount");
                vampire.Damage(50f, 1, vampire.transform.position, 9);
                Assert.True(animator.GetBool("death"));
                run.Run("wait 3.5");
                Assert.Equal(kills + 1, Count(run, "EnemyCtrl.killCount"));
                Assert.Equal(waiting, Count(run, "EnemyCtrl.waitCount"));
                run.Run("wait 2");
                Assert.False(vampire.gameObject.activeSelf);
                NoExceptions(run);
            }
        }

        // With no squad: the star vampire comes down on the player ("4P") and attacks him.
        [Fact]
        public void StarVampireWithNoSquadAttacksThePlayer()
        {
            using (var run = Battle("AbbeySimple2", Abbey, squad: ""))
            {
                Until(run, () => All<StarVampireController>().Length == 1 && run.Show("StarVampireController.isAttacking") == "True", 60, "attack");
                NoExceptions(run);
            }
        }

        // At the default switch gap a lane switch is tried every 2 s, though one takes 6 s: one
        // still running is not started again, so the star vampire shows, comes on and attacks.
        [Fact]
        public void StarVampireSwitchingLanesAtTheDefaultGapStillAttacks()
        {
            using (var run = Battle("AbbeySimple2", Abbey))
            {
                UnityEngine.Object.FindObjectOfType<EnemyCtrl>().starVampirePrefab.GetComponent<StarVampireController>().floatLineSwitchingTimeGap = 1f;
                Until(run, () => All<StarVampireController>().Length == 1 && run.Show("StarVampireController.isAttacking") == "True", 60, "attack");
                NoExceptions(run);
            }
        }

        // After its fly-in EnemyCtrl makes the winged horror; it circles, spits (its event),
        // swoops at a squad member whom its tail kills; shot down, it counts as a kill.
        [Fact]
        public void WingedHorrorSpitsSwoopsAndFalls()
        {
            using (var run = Battle("AbbeySimple2", Abbey))
            {
                Until(run, () => All<WingedHorrorController>().Any(w => w.name.StartsWith("WingedHorror(")), 20, "winged horror");
                Assert.Null(GameObject.Find("DumbWingedHorror"));
                WingedHorrorController horror = All<WingedHorrorController>().Single();
                horror.GetComponentInChildren<AnimationEventHandlerWH>().SpitCall();
                SpitScript spit = All<SpitScript>().Single();
                spit.SendMessage("OnTriggerEnter", Trigger("FloorGround"));
                Assert.False(spit.gameObject.activeSelf);
                Animator animator = horror.GetComponentsInChildren<Animator>().Single(a => a.name == "WHAnimator");
                Until(run, () => animator.GetBool("BiteTrigger") || animator.GetBool("TailAttackTrigger"), 40, "swoop");
                SquadEvent victim = Squad()[0];
                horror.GetComponentInChildren<WingedHorrorTail>().SendMessage("OnTriggerEnter", victim.GetComponent<Collider>());
                Assert.True(victim.DamageShow() <= 0f);
                int kills = Count(run, "EnemyCtrl.killCount");
                horror.Damage(5000f, 1, horror.transform.position, 9);
                run.Run("wait 2.5");
                Assert.Equal(kills + 1, Count(run, "EnemyCtrl.killCount"));
                NoExceptions(run);
            }
        }

        // A dive whose first points are ordinary ones (no turns) is flown point by point to the swoop.
        [Fact]
        public void WingedHorrorFliesADiveOfOrdinaryPoints()
        {
            using (var run = Battle("AbbeySimple2", Abbey))
            {
                Transform path = UnityEngine.Object.FindObjectOfType<EnemyCtrl>().wingedHorrorPrefab.transform.Find("WayPointsTransformParent");
                path.Find("Down0").tag = path.Find("Up0").tag = "Untagged";
                Until(run, () => All<WingedHorrorController>().Any(w => w.name.StartsWith("WingedHorror(")), 20, "winged horror");
                Animator animator = All<WingedHorrorController>().Single().GetComponentsInChildren<Animator>().Single(a => a.name == "WHAnimator");
                Until(run, () => animator.GetBool("BiteTrigger") || animator.GetBool("TailAttackTrigger"), 40, "swoop");
                NoExceptions(run);
            }
        }

        // The Elder God walks up and attacks: its event takes a squad member into its hand (a
        // ragdoll), the smash lands 8 s on, and only then (its attack rate, 5 s, being shorter)
        // comes the next attack, whose grab is smashed once; shot down, it counts as a kill,
        // though no wave waits for it.
        [Fact]
        public void ElderGodGrabsSmashesAndDies()
        {
            using (var run = Battle("AbbeySimple2", Abbey))
            {
                SquadEvent[] squad = Squad();
                ElderGodController god = All<ElderGodController>().Single();
                Animator animator = god.GetComponentInChildren<EventsHandleEG>().GetComponent<Animator>();
                Until(run, () => animator.GetBool("attack"), 10, "attack");
                Assert.True(god.transform.position.z <= 26f);
                run.Run("tap EventsHandleEG.AttackStart", "frames 2");
                SquadEvent caught = squad.Single(s => !s.gameObject.activeSelf);
                SquadRagDoll held = All<SquadRagDoll>().Single();
                run.Run("wait 2");
                Assert.Equal(god.handEnd, held.transform.parent);
                Until(run, () => Count(run, "ElderGodController.count") == 2, 10, "second attack");
                Assert.Equal(195f, caught.DamageShow());
                run.Run("tap EventsHandleEG.AttackStart", "frames 2");
                SquadEvent second = squad.Single(s => s != caught && !s.gameObject.activeSelf);
                run.Run("wait 8.5");
                Assert.Equal(195f, caught.DamageShow());
                Assert.Equal(195f, second.DamageShow());
                int kills = Count(run, "EnemyCtrl.killCount"), waiting = Count(run, "EnemyCtrl.waitCount");
                god.Damage(5000f, 1, god.transform.position, 9);
                run.Run("wait 5.5");
                Assert.Equal(kills + 1, Count(run, "EnemyCtrl.killCount"));
                Assert.Equal(waiting, Count(run, "EnemyCtrl.waitCount"));
                NoExceptions(run);
            }
        }

        // With the only member on its side already grabbed, the Elder God's next attack finds
        // no one and starts no grab.
        [Fact]
        public void ElderGodGrabsNoOneWhenNoneIsLeftOnItsSide()
        {
            using (var run = Battle("AbbeySimple2", Abbey, squad: "x-0,0"))
            {
                Animator animator = All<ElderGodController>().Single().GetComponentInChildren<EventsHandleEG>().GetComponent<Animator>();
                Until(run, () => animator.GetBool("attack"), 10, "attack");
                run.Run("tap EventsHandleEG.AttackStart", "frames 2");
                animator.ResetTrigger("attack");
                Until(run, () => Count(run, "ElderGodController.count") == 2, 10, "second attack");
                Assert.False(animator.GetBool("attack"));
            }
            // Nor does its first, when the member on its side has fallen and the other stands across.
            using (var run = Battle("AbbeySimple2", Abbey, squad: "x-0,0-7,7"))
            {
                Animator animator = All<ElderGodController>().Single().GetComponentInChildren<EventsHandleEG>().GetComponent<Animator>();
                Until(run, () => run.Show("ElderGodController.elderGodState") == "entry", 5, "entry");
                Squad().Single(s => s.name == "Squad0").Damage(1000f, Vector3.back, 0, true);
                Until(run, () => Count(run, "ElderGodController.count") == 1, 10, "first attack");
                Assert.False(animator.GetBool("attack"));
                NoExceptions(run);
            }
        }

        // The dragon circles the ruins, turns to dive at the squad line biting, and flies back.
        [Fact]
        public void DragonCirclesDivesAndBites()
        {
            using (var run = Battle("AbbeySimple2", Abbey))
            {
                DragonMoves dragon = All<DragonMoves>().Single();
                Vector3 start = dragon.transform.position;
                run.Run("wait 0.5");
                Assert.NotEqual(start, dragon.transform.position);
                Assert.Equal(6f, Vector3.Distance(dragon.transform.position, dragon.center.position), 2);
                Animator animator = dragon.dragonObj.GetComponent<Animator>();
                Until(run, () => animator.GetBool("Bite1"), 10, "bite");
                Until(run, () => Vector3.Distance(dragon.transform.position, dragon.randomBack.position) < 0.1f, 10, "flight back");
                run.Run("tap DragonEvent.dragonAnimEvent 2");
                Assert.True(animator.GetBool("attack0"));
                NoExceptions(run);
            }
        }

        // In the war factory the pillboxes come up and fire (type 0 at the enemies, type
        // 1 at the squad, whose members it wears down until they fall); a shot-up one goes down.
        [Fact]
        public void PillboxesComeUpAndFire()
        {
            using (var run = Battle("AbbeySimple2", 17))
            {
                run.Run("wait 1");
                ZEnEvent zombie = All<ZEnEvent>().Single();
                SquadEvent[] squad = Squad();
                Assert.Empty(All<Aircraft>());
                run.Run("wait 9");
                Aircraft[] pillboxes = All<Aircraft>();
                Assert.Equal(2, pillboxes.Length);
                Assert.True(zombie.DamageShow() < 100f);
                Assert.Contains(squad, s => s.DamageShow() < 200f);
                run.Run("wait 15");
                Assert.Contains(squad, s => !s.gameObject.activeSelf);
                pillboxes[0].Damage(20f, 0);
                Assert.False(pillboxes[0].gameObject.activeSelf);
                Assert.NotNull(GameObject.Find("PillBox"));
                NoExceptions(run);
            }
        }

        // A shot shambler leaves its ragdoll (EffectCtrl's pool) where it fell: animated, then
        // falling 0.1 s on, put away 7 s on; a fallen squad member leaves his own.
        [Fact]
        public void RagdollsFallWhereTheyDiedAndArePutAway()
        {
            using (var run = Battle("AbbeySimple2"))
            {
                run.Run("wait 1");
                ZEnEvent zombie = All<ZEnEvent>().Single();
                zombie.Damage(1000f, Vector3.forward, 0, zombie.transform.position);
                RagDoll body = All<RagDoll>().Single(r => r.name == "Shambler");
                Assert.Equal(zombie.transform.position, body.transform.position);
                Assert.All(body.GetComponentsInChildren<Rigidbody>(), b => Assert.True(b.isKinematic));
                run.Run("wait 0.3");
                Assert.All(body.GetComponentsInChildren<Rigidbody>(), b => Assert.True(b.useGravity && !b.isKinematic));
                run.Run("wait 7");
                Assert.False(body.gameObject.activeSelf);
                Squad()[0].Damage(1000f, Vector3.back, 0, true);
                run.Run("frames 2");
                Assert.Single(All<RagDoll>(), r => r.name == "squadRagdoll");
                NoExceptions(run);
            }
        }

        // A burning kill (type 2) burns the body 5 s before it falls.
        [Fact]
        public void BurntZombieFallsOnlyAfterItBurns()
        {
            using (var run = Battle("AbbeySimple2"))
            {
                run.Run("wait 1");
                ZEnEvent zombie = All<ZEnEvent>().Single();
                zombie.Damage(1000f, Vector3.forward, 2, zombie.transform.position);
                RagDoll body = All<RagDoll>().Single(r => r.name == "Shambler");
                run.Run("wait 1");
                Assert.True(body.GetComponent<Animator>().GetBool("Shoot"));
                Assert.True(body.burnParticle.gameObject.activeSelf);
                Assert.True(body.GetComponent<Rigidbody>().isKinematic);
                run.Run("wait 4.5");
                Assert.False(body.GetComponent<Rigidbody>().isKinematic);
            }
        }

        // The grid's hazards (the mine: BattleTests): a wire shot through is gone (counted);
        // the flame thrower burns for 15 s, then rests 5.
        [Fact]
        public void WireAndFlameThrowerHurtAndAreSpent()
        {
            using (var run = Battle("AbbeySimple2", objList: "1,3,0-5,0,5"))
            {
                run.Run("wait 1");
                ZEnEvent zombie = All<ZEnEvent>().Single();
                Obstacle wire = All<Obstacle>().Single(o => o.CompareTag("BarbWire"));
                Assert.Equal(50f, wire.setDamageWith(100f, true, 0));
                wire.setDamageWith(100f, true, 0);
                Assert.False(wire.gameObject.activeSelf);
                Assert.Equal("1", run.Show("GameCtrl.barbareCount"));
                FireWeapon flame = UnityEngine.Object.FindObjectsOfType<FireWeapon>().Single();
                flame.SendMessage("OnTriggerStay", zombie.GetComponent<Collider>());
                Assert.Equal(99.9f, zombie.DamageShow(), 3);
                Assert.True(flame.gameObject.activeSelf);
                run.Run("wait 15");
                Assert.False(flame.gameObject.activeSelf);
                run.Run("wait 5");
                Assert.True(flame.gameObject.activeSelf);
                NoExceptions(run);
            }
        }

        // Blasts tear barb wire, a thrown grenade passes over it; a missile flies on
        // through the squad line and the fog and bursts on anything else (the squad member).
        [Fact]
        public void BlastsTearWireWhileGrenadesAndMissilesPassTheLines()
        {
            using (var run = Battle("AbbeySimple2", objList: "1,3,0"))
            {
                run.Run("frames 2");
                Obstacle wire = All<Obstacle>().Single();
                UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Objects/Grenade")).transform.position = wire.transform.position;
                run.Run("frames 1");
                Assert.Equal(150f, wire.setDamageWith(0f, true, 0));
                UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Objects/LGrenadeTank")).transform.position = wire.transform.position;
                run.Run("frames 1");
                Assert.Equal(125f, wire.setDamageWith(0f, true, 0));
                SquadEvent squad = Squad()[0];
                Trigger("SquadLine").transform.position = new Vector3(squad.transform.position.x, 1.2f, 20f);
                Trigger("Fog").transform.position = new Vector3(squad.transform.position.x, 1.2f, 15f);
                Missile missile = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Objects/Missile")).GetComponent<Missile>();
                missile.startMissileFromTank(new Vector3(squad.transform.position.x, 1.2f, 30f), squad.transform, 10f);
                run.Run("wait 1");
                Assert.True(missile.gameObject.activeSelf);
                Assert.True(missile.transform.position.z < 15f);
                run.Run("wait 2");
                Assert.False(missile);
                Assert.True(squad.DamageShow() < 200f);
                NoExceptions(run);
            }
        }
    }
}
