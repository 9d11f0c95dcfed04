/*
 * Wraps one IZEnAI behavior and forwards each call to it unchanged, so callers drive an enemy
 * through this context while the concrete behavior is chosen at construction.
 */
using UnityEngine;
namespace Assets.Ixleria_enemy.AI
{
    public class ZEnAIContext
    {
        private IZEnAI zEnAI;

        /// <summary>
        /// The behavior is stored without a null check, so a null argument makes every later call
        /// throw.
        /// </summary>
        public ZEnAIContext(IZEnAI enemyBehavior){
            this.zEnAI = enemyBehavior;
        }
        public void UpdateEn(){
            zEnAI.EnUpdate();
        }
        public void zEnStatus(int status, int action, int value){
            zEnAI.zEnCurrentStatus(status, action, value);
        }
        public void zEnTarget(Transform target, Vector3 myLoc, bool isReset, int needToAttack, int index, int parentMoving, bool isWaitforDeath){
            zEnAI.zEnTargetTo(target, myLoc, isReset, needToAttack, index, parentMoving, isWaitforDeath);
        }
        public GameObject GetZEnObj(){
            return zEnAI.GiveZEn();
        }
        public bool isHitFogLayer(){
            return zEnAI.isHitFogFn();
        }
    }
}
