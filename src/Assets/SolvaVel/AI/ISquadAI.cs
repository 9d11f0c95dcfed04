/*
 * Squad AI contract: attack, status and player-issued action codes, targeting a GameObject, enemy
 * generation, shotgun firing, active-enemy checks, CQC with a target and type, and slider actions.
 */
using UnityEngine;

namespace Assets.SolvaVel.AI
{
    public interface ISquadAI 
    {
        void Attack();
        GameObject SendMe();
        void squadstatus(int status, int action);
        void squadTargetTo(GameObject target, Vector3 myLocation, bool isRest, int enemystatus);
        void takeActionFromPlayer(int action);
        void enemyGenerateFn();
        void shotGunFn();
        void checkEnemyActive();
        void squadCQCFnFn(GameObject targetObj,int type);
        void squadCQCEnemyDead();
        void squadSliderFn(int action);



    }
}
