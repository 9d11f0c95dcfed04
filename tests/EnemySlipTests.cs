// Enemy slips whose own path is short: the hit effects hide on time, a shot rat's
// ragdoll spins, a zombie's health bar shows the hit it just took.
using UnityEngine;
using Xunit;
using static Tests.OtherScriptsTests;

namespace Tests
{
    public class EnemySlipTests
    {
        [Fact]
        public void BulletSparksAndSquadRagdollsHideLikeTheirSiblings()
        {
            using (var run = Start())
            {
                EffectCtrl effects = Spawn<EffectCtrl>("EffectCtrl");
                run.Run("frames 1");
                effects.shootEffectsAt(new Vector3(1, 0, 5), "Metal", null, 0);
                Assert.NotNull(GameObject.Find("Metal"));
                run.Run("wait 0.3");
                Assert.Null(GameObject.Find("Metal"));

                effects.showRagDolls(new Vector3(1, 0, 2), "squadRagdoll", null, default(AnimatorStateInfo), Vector3.back, 1);
                Assert.NotNull(GameObject.Find("squadRagdoll"));
                run.Run("wait 6.1");
                Assert.Null(GameObject.Find("squadRagdoll"));
            }
        }

        // The Elder God's blood, shown before any soldier's hit has set a calibre, and blood of
        // calibre 101, made anew as the medium pool is empty, hide on time.
        [Theory]
        [InlineData("ElderGod", 9)]
        [InlineData("EnemyObj", 101)]
        public void BloodHidesOnTimeWhateverItsCalibre(string tag, int calibre)
        {
            using (var run = Start())
            {
                EffectCtrl effects = Spawn<EffectCtrl>("EffectCtrl");
                run.Run("frames 1");
                effects.shootEffectsAt(new Vector3(1, 0, 5), tag, null, calibre);
                Assert.NotNull(GameObject.Find(tag));
                run.Run("wait 0.3");
                Assert.Null(GameObject.Find(tag));
            }
        }

        [Fact]
        public void ShotRatRagdollSpins()
        {
            using (var run = Start())
            {
                AddEffects rat = Spawn<AddEffects>("ratKill", c => { c.typeOfObject = 1; c.gameObject.AddComponent<Rigidbody>(); });
                run.Run("frames 1");
                int errors = EngineHost.Errors.Count;
                rat.setDir(Vector3.back, true, 5); // a rocket's kill sends it spinning
                run.Run("frames 5");
                Assert.Equal(errors, EngineHost.Errors.Count);
                Assert.True(Quaternion.Angle(Quaternion.identity, rat.transform.rotation) > 1f);
            }
        }

        [Fact]
        public void ZombieHealthBarShowsTheHitJustTaken()
        {
            using (var run = Start())
            {
                ZEnEvent zombie = Spawn<ZEnEvent>("shambler1", c => c.healthSlider.maxValue = 11);
                run.Run("frames 1");
                zombie.setZEnValues(100f, 1, 0, zombie.transform, zombie.transform, 100f, false);
                zombie.Damage(30f, Vector3.forward, 1, Vector3.zero);
                Assert.Equal(7f, zombie.healthSlider.value);
            }
        }
    }
}
