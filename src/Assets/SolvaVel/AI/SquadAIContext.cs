/*
 * Gives callers one fixed set of calls for a squad member, whatever ISquadAI behaviour it runs.
 * Act is meant to be called every frame; status, target, order and close-combat calls can come in
 * between. Nothing is checked here, so a null behaviour throws on its first call.
 */
using UnityEngine;

namespace Assets.SolvaVel.AI
{
    /// <summary>
    /// Passes each call through to the ISquadAI behaviour given at construction; it holds no state
    /// of its own.
    /// </summary>
    public class SquadAIContext
    {
        ISquadAI squadAI;

        public SquadAIContext(ISquadAI squadBehavior)
        {
            squadAI = squadBehavior;
        }

        public void Act()
        {
            // Lost targets are handled first. With SquadBehavior, a target that went inactive is
            // dropped and a new one requested before Attack aims and checks range in the same
            // frame.
            squadAI.checkEnemyActive();
            squadAI.Attack();
        }

        public void squadStatus(int status, int action)
        {
            squadAI.squadstatus(status, action);
        }

        public GameObject GetSquadObj()
        {
            // SquadBehavior returns the member's own GameObject here.
            return squadAI.SendMe();
        }

        public void squadTarget(GameObject target, Vector3 location, bool reset, int enemyStatus)
        {
            squadAI.squadTargetTo(target, location, reset, enemyStatus);
        }

        public void TakeActionFrom(int action)
        {
            squadAI.takeActionFromPlayer(action);
        }

        public void EnemyGenerateFn()
        {
            squadAI.enemyGenerateFn();
        }

        public void ShotGunFn()
        {
            squadAI.shotGunFn();
        }

        public void SquadCQCFn(GameObject target, int type)
        {
            squadAI.squadCQCFnFn(target, type);
        }

        public void SquadCQCEnemyDead()
        {
            squadAI.squadCQCEnemyDead();
        }

        public void HealthSliderFn(int action)
        {
            squadAI.squadSliderFn(action);
        }
    }
}
