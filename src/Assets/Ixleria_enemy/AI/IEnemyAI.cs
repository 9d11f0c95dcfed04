/*
 * Enemy AI contract covering movement, attack, integer status commands, targeting with attack,
 * index and special-enemy options, obstacle reactions, climbing, shooting, CQC calls and a fog-hit
 * query.
 */
using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    public interface IEnemyAI
    {
        void Move();
        void Attack();
        void enemystatus(int status,int action,int value);
        void enemyTargetTo(Transform target, Vector3 myLocation, bool isReset,int needToAttack,int index,int parentMoving, bool isSpecialEnemy, Transform specialEnemyPos, bool waitforDeath);
        void specialEnemyTargetTo(bool isSpecialEnemy,int typeOfEnemy);
        GameObject TargetMe();
        void DestroyAtObstacles(Vector3 obstaclePos,int obstacleStatus);
        /// <summary>
        /// Retargets with a type code and a left-direction flag.
        /// </summary>
        void newTarget(Transform target,int type,bool isLeftDirection);
        void enemyClimfun(int value);
        void enemyShootFn();
        void enemyCQCCall();
        bool isHitFogFn();

    }
}
