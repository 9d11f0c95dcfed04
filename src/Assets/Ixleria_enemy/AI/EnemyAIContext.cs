using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    /// <summary>
    /// Passes each call through to the IEnemyAI behaviour given at construction; it holds no state
    /// of its own.
    /// </summary>
    public class EnemyAIContext
    {
        IEnemyAI enemyAI;
 
        
        // constructor
        public EnemyAIContext(IEnemyAI enemyBehavior)
        {
            enemyAI = enemyBehavior; 
        }


        /// <summary>
        /// Act this instance.
        /// </summary>
        public void Act() {
		enemyAI.Attack ();
		enemyAI.Move ();
	}
        /// <summary>
        /// Enemies the status.
        /// </summary>
        /// <param name="status">Status.</param>
        /// 
        public void EnemyStatus(int status, int action, int value)
        {
            enemyAI.enemystatus(status, action, value);
        }
        /// <summary>
        /// Enemies the target.
        /// </summary>
        /// <param name="target">Target.</param>

        public void EnemyTarget(Transform target, Vector3 myLoc, bool isReset,
           int needToAttack, int index, int parentMoving,
           bool isSpecialEnemy, Transform specialEnemyPos,bool waitforDeath)
        {
            enemyAI.enemyTargetTo(target, myLoc, isReset, needToAttack, index, parentMoving, isSpecialEnemy, specialEnemyPos,waitforDeath);
        }

        /// <summary>
        /// Specials the enemy target.
        /// </summary>
        /// <param name="isSpecialEnemy">If set to <c>true</c> is special enemy.</param>
        /// <param name="typeOfEnemy">1 for whether</param>
        public void SpecialEnemyTarget(bool isSpecialEnemy,int typeOfEnemy){
            enemyAI.specialEnemyTargetTo(isSpecialEnemy,typeOfEnemy);
        }

        /// <summary>
        /// New target
        /// </summary>
        /// <param name="target">Target</param>
        public void EnemyNewTarget(Transform target,int type, bool isLeftDirection)
        {
            this.enemyAI.newTarget(target,type, isLeftDirection);
        }

        /// <summary>
        /// Enemies the climbfun
        /// </summary>
        /// <param name="value">Value.</param>
        public void EnemyClimfun (int value){
            enemyAI.enemyClimfun(value);
        }


        /// <summary>
        /// Enemies the shoot fn.
        /// </summary>
        public void EnemyShootFnCall()
        {
            enemyAI.enemyShootFn();
        }
        /// <summary>
        /// Enemies the CQC call.
        /// </summary>
        public void EnemyCQCCall()
        {
            enemyAI.enemyCQCCall();
        }

        /// <summary>
        /// Return the enemy object
        /// </summary>
        /// <returns></returns>
        public GameObject GetEnemyObj()
        {
            return enemyAI.TargetMe();
        }

        public bool isHitFogLayer()
        {
            return enemyAI.isHitFogFn();
        }

        /// <summary>
        /// Barkk the obstacles dude..
        /// </summary>
        public void DestroyObstacles(Vector3 obstaclePos, int obstacleStatus) {
		enemyAI.DestroyAtObstacles (obstaclePos, obstacleStatus);
	}
    }
}
