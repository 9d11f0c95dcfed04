/*
 * Rat AI contract: move, attack, reposition, integer status commands, targeting with attack flag
 * and index, GameObject accessor.
 */
using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    public interface IRatAI
    {
        void Move();
        void Attack();

        void RatChangePosTo();
        void RatstatusTo(int status, int action, int value);
        void RatTargetTo(Transform target, Vector3 myLocation, bool isReset,int needToAttack  ,int index);
        GameObject TargetMe();
    }
}
