/*
 * AI contract driven by explicit EnUpdate calls, with integer status commands, targeting options,
 * GameObject accessor and fog-hit query.
 */
using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    public interface IZEnAI
    {
        void EnUpdate();
        GameObject GiveZEn();
        void zEnCurrentStatus(int status, int action, int value);
        void zEnTargetTo(Transform target, Vector3 myLocation, bool isReset, int needToAttack, int index, int parentMoving, bool isWaitforDeath);
        bool isHitFogFn();
    }
}
