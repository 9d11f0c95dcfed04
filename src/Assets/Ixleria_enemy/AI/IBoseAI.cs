/*
 * AI contract: move, attack, integer status commands, targeting with spawn object and float
 * settings, and a GameObject accessor.
 */
using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    public interface IBoseAI
    {
        void Move();
        void Attack();
        void boseAction(int status,int action,int value);
        void enemyTargetTo(Transform target, Vector3 myLocation, bool isReset,int isParentMovimg,GameObject SpwanPos,bool waitforDeath,float[] values,int poss);
        GameObject TargetMe();

    }
}
