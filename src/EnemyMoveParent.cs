/*
 * Drives a helper parent whose Animator carries a child enemy along a path chosen from its grid
 * slot and environment. normalEnemyMove and setMoveIndex pick a trigger name and send it through
 * playAnimation, which fires only while isMoving is set. "Lader" is started after a random delay
 * and, for heavy enemies, is swapped for a slow walk tied to the slot. laderAnimatorCall drops the
 * tagged children out as free physics bodies and clears isMoving. A separate mud path starts a
 * LeechSM trigger, pauses when asked, and passes timed callbacks to MudGolem until
 * stopAllAnimations freezes it.
 */
using UnityEngine;
using System;
using System.Collections;

public class EnemyMoveParent : MonoBehaviour {

    /// <summary>
    /// Assigned only in normalEnemyMove, setMoveIndex and mudLeechStarted. One of these must run
    /// before any trigger, speed change or stopAllAnimations call.
    /// </summary>
    private Animator moveWithAnmator;

    private int moveIndex = 0;
    private int currentEnv;

    [HideInInspector]
    public int myGridIndex;

    [HideInInspector]
    public bool isMoving = false;

    [HideInInspector]
    public bool isHeavy = false;

    private MudGolem leechObjScript;
    /// <summary>
    /// It is 1 while the enemy is in play. stopAllAnimations sets it to 0, so a pending goWalkToSM
    /// no longer restarts the animator.
    /// </summary>
    private int statusInGame = 1;

    private void Start() { }

    /// <summary>
    /// Only slots 0, 1, 4, 5 and 8 have WalkOver triggers. Other slots get no trigger, but the
    /// speed is still halved.
    /// </summary>
    private void moveForHeavy()
    {

        if(myGridIndex == 0)
        {
           moveWithAnmator.SetTrigger("WalkOver0");
        } else if(myGridIndex == 1)
        {
            moveWithAnmator.SetTrigger("WalkOver1");
        } else if (myGridIndex == 4)
        {
            moveWithAnmator.SetTrigger("WalkOver4");
        }
        else if (myGridIndex == 5)
        {
            moveWithAnmator.SetTrigger("WalkOver5");
        }
        else if (myGridIndex == 8)
        {
            moveWithAnmator.SetTrigger("WalkOver8");
        }


        moveWithAnmator.speed = 0.5f;
    }

    private IEnumerator playLaderAnim()
    {
        // The random 0.01–1.2 s wait keeps enemies released at the same moment from climbing in
        // step.
        float time = UnityEngine.Random.Range(0.01f, 1.2f);
        yield return new WaitForSeconds(time);
        if (!isHeavy)
        {
            moveWithAnmator.SetTrigger("Lader");
        }
        else { 
            moveForHeavy();
        }
    }

    private void playAnimation(string name)
    {
        // While isMoving is false every request is dropped, including the delayed "Lader".
        if (isMoving)
        {
            if (name == "Lader")
            {
                // The coroutine is started by name, so stopping it by name cancels a delayed start
                // still waiting. Repeated calls leave just one pending.
                StopCoroutine("playLaderAnim");
                StartCoroutine("playLaderAnim");
            }
            else
            {
                moveWithAnmator.SetTrigger(name);
            }
        }
    }

    public void normalEnemyMove(int currentEn) {

        currentEnv = currentEn;
        moveWithAnmator = this.GetComponent<Animator>();

        // In the city the trigger is "Bridge" plus the slot; slot 4, for example, plays "Bridge4".
        if (currentEnv == 6)  //City
        {
            city0NormalEn(myGridIndex);
        }
        else if (myGridIndex == 2 || myGridIndex == 3 || myGridIndex == 6 || myGridIndex == 7)
        {
            // Marks the move-out path, the same value setMoveIndex returns in this case.
            moveIndex = 11;

            if (Application.loadedLevelName == "Special_WarFactory" || Application.loadedLevelName == "Special_EnemyHQ")
            {
                warFactoryNormalEn(myGridIndex);
            }
            else {
                if (myGridIndex == 7)
                {
                    playAnimation("MoveOut1"); //Left to start
                }
                else if (myGridIndex == 3)
                {
                    playAnimation("MoveOut7"); //Right to start
                }
                else
                {
                    playAnimation("MoveOut2");
                }
            }

        }
        else
        {
            playAnimation("Lader");
        }
    }

    void city0NormalEn(int gridNo) {
        string objName = "Bridge" + gridNo;
        playAnimation(objName);
    }

    /// <summary>
    /// Only reached for slots 2, 3, 6 and 7, so the last branch serves slot 6.
    /// </summary>
    void warFactoryNormalEn(int gridNo) {
        if (gridNo == 7)
        {
            playAnimation("warFactory7"); //Left to start
        }
        else if (gridNo == 3)
        {
            playAnimation("warFactory4"); //Right to start
        }
        else if (gridNo == 2)
        {
            playAnimation("warFactory3"); //Center
        }
        else {
            playAnimation("warFactory6"); //LeftCenter
        }
    }

    /// <summary>
    /// Option 10 repeats the normalEnemyMove choice, option 11 picks the tank or BOSE path, and
    /// anything else climbs. A false needToMove makes playAnimation ignore all of them. Example:
    /// option 10, gridNo 3, environment 2 plays "MoveOut7" and returns 11.
    /// </summary>
    public int setMoveIndex(int envCurrent,int option, int gridNo, bool needToMove) {
        moveIndex = option;

        myGridIndex = gridNo;

        isMoving = needToMove;
        currentEnv = envCurrent;

        moveWithAnmator = this.GetComponent<Animator>();

        if (moveIndex == 10)
        {
            if (currentEnv == 6)  
            {
                city0NormalEn(myGridIndex);
            }
            else if (gridNo == 2 || gridNo == 3 || gridNo == 6 || gridNo == 7)
            {
                moveIndex = 11;

                if (Application.loadedLevelName == "Special_WarFactory" || Application.loadedLevelName == "Special_EnemyHQ")
                {
                    warFactoryNormalEn(gridNo);
                }else
                if (gridNo == 7)
                {
                    playAnimation("MoveOut1"); //Left to start
                }
                else if (gridNo == 3)
                {
                    playAnimation("MoveOut7"); //Right to start
                }
                else
                {
                    playAnimation("MoveOut2");
                }
            }
            else
            {
                playAnimation("Lader");
            }
        }
        else if (moveIndex == 11)
        {
            if (currentEnv == 8) //War
            {
                playAnimation("TankFromFactory");
            }
            else
            {
                playAnimation("BoseMove0");
            }
        }
        else
        {
            playAnimation("Lader");
        }

        return moveIndex;
    }

    public void playStartAnimation(int option) {
        // GetComponentsInChildren also returns this object's own transform, so the parent itself
        // is checked too.
        Transform[] previousTransform = this.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform currentChild in previousTransform)
        {
            if (currentChild.gameObject.CompareTag("EnemyObj") && currentChild.gameObject.name.Contains("Fighter"))
            {
                EnemyEvent script = currentChild.gameObject.GetComponent<EnemyEvent>();
                script.callAnimation(10);
            }
        }
    }

    //From Animator

    public void laderAnimatorCall(int option) {
        // Each rigidbody is given gravity and set non-kinematic before it is detached, so the
        // released enemy falls from where the animation left it. Clearing isMoving frees the slot
        // for InitialMovement's waiting queue.
        Transform[] previousTransform = this.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform currentChild in previousTransform)
        {
            if (currentChild.gameObject.CompareTag("EnemyObj") || currentChild.gameObject.CompareTag("Heavy"))
            {
                if (currentChild.gameObject.name.Contains("Fighter"))
                {
                    Rigidbody rb = currentChild.gameObject.GetComponent<Rigidbody>();
                    rb.useGravity = true;
                    rb.isKinematic = false;
                    EnemyEvent script = currentChild.gameObject.GetComponent<EnemyEvent>();
                    currentChild.parent = null;
                    script.callAnimation(12);
                    isMoving = false;
                }

            }
            else if (currentChild.gameObject.CompareTag("Bose") && (currentChild.gameObject.name.Contains("BOSE")))
            {
                VehicleEvent script = currentChild.gameObject.GetComponent<VehicleEvent>();
                Rigidbody rb = currentChild.gameObject.GetComponent<Rigidbody>();
                rb.useGravity = true;
                rb.isKinematic = false;
                if (script != null)
                {
                    script.animationCall(2);
                }
                currentChild.parent = null;
                isMoving = false;
            }

        }
    }

    //Starts - Mud - G2

    public void mudLeechStarted(int animationIndex, GameObject leechObj) {

        moveWithAnmator = this.GetComponent<Animator>();
        leechObjScript = leechObj.GetComponent<MudGolem>();

        // Only indices 0–7 have triggers, but the MudGolem link is stored in every case.
        if (animationIndex >= 0 && animationIndex <= 7) {
            moveWithAnmator.SetTrigger("LeechSM_" + animationIndex);
        }

    }

    private void goWalkToSM() {
        // Skipped once stopAllAnimations has run, so a stopped enemy is not set walking again.
        if (leechObjScript != null && statusInGame == 1)
        {
            leechObjScript.callFromLeechParent(1);
            moveWithAnmator.speed = 1.0f;
        }
    }

    private void startEndGas() {
        if (leechObjScript != null)
        {
            leechObjScript.callFromLeechParent(2);
        }
    }

    public void callFromLeechParentAnimator(int option) {
        // The pause lasts 10 s. At 9.75 s MudGolem gets option 2 through startEndGas, and at 10 s
        // it gets option 1 while the speed returns to 1. Other options do nothing.
        if (option == 0) //stop for a while
        {
            moveWithAnmator.speed = 0;

            if (leechObjScript != null) {
                leechObjScript.callFromLeechParent(0);
                Invoke("goWalkToSM", 10.0f);
                Invoke("startEndGas", 9.75f);
            }

        }

    }

    public void stopAllAnimations() {

        moveWithAnmator.speed = 0;
        statusInGame = 0;

    }

    //End - Mud - G2
}
