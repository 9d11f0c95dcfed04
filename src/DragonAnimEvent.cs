/*
 * Fires bite triggers on dragonAnimator: callDragonAction(0) starts a coroutine that sets Bite1
 * after 1.1 seconds, 1 sets Bite2 at once, and any other value does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonAnimEvent : MonoBehaviour
{

    public Animator dragonAnimator;
    WaitForSeconds timeFor1 = new WaitForSeconds(1.1f);

    // Use this for initialization
    void Start()
    {

    }
    private void playAnimation(string name)
    {
        dragonAnimator.SetTrigger(name);
    }
    IEnumerator changeStatus()
    {
        yield return timeFor1;
        playAnimation("Bite1");

    }

    public void callDragonAction(int action)
    {
        if (action == 0)
            StartCoroutine("changeStatus");
        else if (action == 1)
            playAnimation("Bite2");

    }

}
