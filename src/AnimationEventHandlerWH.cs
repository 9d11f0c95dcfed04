/*
 * Relays an animation event to the parent's WingedHorrorController, which then spits.
 */
using UnityEngine;

public class AnimationEventHandlerWH : MonoBehaviour
{
    public void SpitCall()
    {
        this.transform.parent.GetComponent<WingedHorrorController>().makeSpit();

    }
}
