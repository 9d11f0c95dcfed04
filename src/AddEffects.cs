/*
 * Gives a rigidbody object its hit reactions. Type 0 and type 1 objects fetch their Animator in
 * Start, and type 1 also fires a repeating "Eye" trigger. Outside code calls setDir. Kill type 10
 * freezes the body, shows the burn particle and plays "Shoot". Any other kill type sets a fresh
 * random spin and decides whether spinning goes on; if it stops, the object is switched off half a
 * second later. Update applies the spin each frame while statusToShow is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class AddEffects : MonoBehaviour
{

    // 0 -> Stamp
    // 1 -> Rat

    public int typeOfObject = 0;
    private Rigidbody rb;
    private bool statusToShow;

    //Particle
    public GameObject BurnParticle;

    private Animator thisAnimator;

    private Vector3 dir = Vector3.zero;
    private Vector3 eulerAngleVelocity;

    /// <summary>
    /// Created once and reused by every hide coroutine, so hiding does not build a new wait each
    /// time.
    /// </summary>
    WaitForSeconds hideIn = new WaitForSeconds(0.5f);


    void callAnimationInDelay() {
        if (thisAnimator != null)
        {
            thisAnimator.SetTrigger("Eye");
        }
    }

    void Start() {
        rb = this.gameObject.GetComponent<Rigidbody>();
        if (typeOfObject == 0)
        {
            thisAnimator = this.gameObject.GetComponent<Animator>();
            statusToShow = true;
        }
        else if (typeOfObject == 1)
        {
            thisAnimator = this.gameObject.GetComponent<Animator>();
            // The interval is drawn once in Start, so after the first trigger at 5 s every later
            // one repeats at that same gap, for example every 7.3 s.
            InvokeRepeating("callAnimationInDelay", 5.0f, UnityEngine.Random.Range(6.0f,10.0f));
        }
    }

    private IEnumerator hideRatIfJustDown() {
        yield return hideIn;
        this.gameObject.SetActive(false);
    }

    public void setDir(Vector3 direction, bool status, int killType)
    {
        // This branch never touches the spin or the hide timer, and it fetches the Rigidbody and
        // Animator itself, so it does not depend on Start having run.
        if (killType == 10)
        {
            rb = this.gameObject.GetComponent<Rigidbody>();
            rb.isKinematic = true;
            BurnParticle.SetActive(true);
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.2f, this.gameObject.transform.position.z);
            if (thisAnimator == null)
            {
                thisAnimator = this.gameObject.GetComponent<Animator>();
            }
            thisAnimator.SetTrigger("Shoot");
        }
        else {
            dir = direction;
            statusToShow = status;
            
                // A false status also stops the spin in Update.
                if (!statusToShow)
                {
                    StopCoroutine(hideRatIfJustDown());
                    StartCoroutine(hideRatIfJustDown());
                }
            // Integer Range leaves out its upper bound, so the axes get 50–69, 10–14 and 5–9.
            eulerAngleVelocity = new Vector3(UnityEngine.Random.Range(50, 70), UnityEngine.Random.Range(10, 15), UnityEngine.Random.Range(5, 10));
        }
    }

	void Update () {

        if(statusToShow){
            // Scaled by deltaTime and 20, so a 60 on x turns about 1200 degrees per second. The
            // spin stays zero until setDir sets it.
            Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime * 20);
            rb.MoveRotation(rb.rotation * deltaRotation);

        }
	}
}
