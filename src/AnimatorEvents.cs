/*
 * Drives a squad member's Animator from numeric action codes and passes shoot events to any
 * subscriber of animatorCall. InitAnimation must run first, because it caches the Animator and
 * builds the two shared WaitForSeconds delays that the reload, delayed-shoot and rat-bite
 * coroutines yield on. squadAnimation dispatches each code and restarts coroutines by name, so a
 * new request replaces a pending one. playAnimation is where triggers fire together with the OnHit
 * integer, and it drops every request while a rat bite is in progress. Code 3 resets and
 * reactivates the character even when it is inactive; the other codes act only while the
 * GameObject is active.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Animations Events In Squad Member
/// </summary>
public class AnimatorEvents : MonoBehaviour {

    /// <summary>
    /// True while the rat-bite countdown runs; while it is set, playAnimation ignores every
    /// request.
    /// </summary>
    private bool isRateBiting;
    /// <summary>
    /// Set once the gun-take effect has played, so code 7 does not play it again; reSetSquad clears
    /// it.
    /// </summary>
    private bool gunBack;
    public delegate int AnimatorCall(int value);
    /// <summary>
    /// Raised by sendMessageToCharCtrl with an action number; the return value is discarded.
    /// </summary>
    public event AnimatorCall animatorCall;
    private Animator animator;
    WaitForSeconds timeForReload;//for reload afer emptying gun for squad
    /// <summary>
    /// InitAnimation builds this once with a random length between 0.3 and 1 second; delayed
    /// shooting, the optional extra reload wait and each rat-bite step all share it.
    /// </summary>
    WaitForSeconds startShootAfterDelay;//for soldiers in cover system for squad
    private int charStatus;
    /// <summary>
    /// Remaining rat-bite steps; rateBite decrements it before each wait and ends the bite once it
    /// is zero or below.
    /// </summary>
    private int ratBite;
    /// <summary>
    /// Character type stored by InitAnimation; only type 0 forwards ShootNow to subscribers.
    /// </summary>
    private int charType;
    /// <summary>
    /// Restores a character for reuse. It fetches the Animator if none is cached, re-arms the
    /// CanHit, MyTarget and Reloaded flags, reactivates the object and clears the rat-bite state.
    /// </summary>
    void reSetSquad()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        charStatus = 1; //set character Alive
        animator.SetBool("CanHit", true);
        animator.SetBool("MyTarget", true);
        animator.SetBool("Reloaded", true);
        gameObject.SetActive(true);
        string animName;
        // The integer Range excludes 8, so values run 0 to 7: 0 to 3 start in Idle and 4 to 7 in
        // AimWalk, an even split.
        int ranNo = UnityEngine.Random.Range(0, 8);
        if (ranNo < 4)
        {
            animName = "Idle";
        }
        else { animName = "AimWalk"; }
        // This runs before the rat-bite flag is cleared below, so if a bite was still active,
        // playAnimation drops this starting animation.
        playAnimation(1, animName);
        isRateBiting = false;
        gunBack = false;
        ratBite = 0;
    }

    /// <summary>
    /// Detaches rat and mud-golem children. Rats get gravity and non-kinematic physics back so they
    /// fall, and golem pieces are hidden. The child array is collected first, so unparenting inside
    /// the loop does not disturb the iteration.
    /// </summary>
    void removeRatsFromBody()
    {
        Transform[] childrens = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in childrens)
        {
            if (child.CompareTag("Rat"))
            {
                Rigidbody childRigid = child.gameObject.GetComponent<Rigidbody>();
                childRigid.useGravity = true;
                childRigid.isKinematic = false;
                child.transform.parent = null;
            }
            else if (child.CompareTag("MudGolem"))
            {
                child.gameObject.SetActive(false);
                child.transform.parent = null;
            }
        }
    }

    /// <summary>
    /// Counts the bite down one step per shared delay. With ratBite 2: it drops to 1, waits and
    /// stays positive; it drops to 0, waits, then the gun-take effect plays and the loop ends.
    /// </summary>
    IEnumerator rateBite()
    {
        while (isRateBiting)
        {
            ratBite--;
            yield return startShootAfterDelay;
            if (ratBite <= 0)
            {
                isRateBiting = false;
                playGunTakeEffect();
            }
        }
    }

    /// <summary>
    /// Ends the bite on the Animator with the RatBiteEnd bool and the RatEnd trigger, zeroes the
    /// counter and marks the gun as back.
    /// </summary>
    void playGunTakeEffect()
    {
        StopCoroutine(rateBite());
        animator.SetBool("RatBiteEnd", true);
        animator.SetTrigger("RatEnd");
        ratBite = 0;
        isRateBiting = false;
        gunBack = true;
    }

    /// <summary>
    /// Reports whether layer 0 is in one of the hit or rat-bite states; code 7 uses this to decide
    /// whether the gun-take effect is still needed.
    /// </summary>
    bool checkSquadAnimIsRatAnim()
    {
        bool returnValue = false;
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Hitted")||
        animator.GetCurrentAnimatorStateInfo(0).IsName("RatBite")||
        animator.GetCurrentAnimatorStateInfo(0).IsName("Loop0")||
        animator.GetCurrentAnimatorStateInfo(0).IsName("Loop1")
        )
        {
            returnValue = true;
        }
        return returnValue;
    }

    /// <summary>
    /// Sets OnHit to onHit and then fires the trigger animName; Shoot sets Reloaded to true and
    /// Reload sets it to false. Requests made during a rat bite are dropped, not queued.
    /// </summary>
    void playAnimation(int onHit, string animName)
    {
        if (!isRateBiting)
        {
            if (animName == "Shoot")
            {
                animator.SetBool("Reloaded", true);
            }
            else if (animName == "Reload")
            {
                animator.SetBool("Reloaded", false);
            }
            animator.SetInteger("OnHit", onHit);
            animator.SetTrigger(animName);
        }        
    }

    /// <summary>
    /// Picks ShowIdle from 2 to 9 (10 is excluded) and plays Reload. It then waits two
    /// timeForReload periods of 2.5 s each, 5 s in total. Values 0, 1 and 2 out of 0 to 9 add one
    /// extra shared delay, a 3-in-10 chance, and then Shoot plays.
    /// </summary>
    IEnumerator reloadTime()
    {
        int needToShowIdle = UnityEngine.Random.Range(2, 10);
        animator.SetInteger("ShowIdle", needToShowIdle);
        playAnimation(2, "Reload");
        yield return timeForReload;
        yield return timeForReload; //more time to reload so no need of invoke
        if (UnityEngine.Random.Range(0, 10) < 3)
        {
            yield return startShootAfterDelay;
        }
        playAnimation(0, "Shoot");
    }

    /// <summary>
    /// MyTarget is raised at once, but the Shoot trigger waits for the shared delay.
    /// </summary>
    IEnumerator shootAfterDelay()
    {
        animator.SetBool("MyTarget", true);
        yield return startShootAfterDelay;
        playAnimation(0, "Shoot");
    }

    /// <summary>
    /// Action codes are 0 reload, 1 delayed shoot, 2 stop all coroutines, 3 full reset, 4 aim-walk,
    /// 5 idle without a target, 6 bayonet attack, and 7 end the rat bite and drop attached rats.
    /// Any other code does nothing.
    /// </summary>
    public void squadAnimation(int action)
    {
            //execute after full resets
            if (action == 3)
            {
                // Handled before the active check because reSetSquad reactivates the object
                // itself.
                reSetSquad();
                return;
            }
            
                // Coroutines cannot start on an inactive GameObject, so every other code is
                // ignored while the object is inactive.
                if (gameObject.activeSelf)
                {
                    if (action == 0)//reloads
                    {
					//when hit happens the animation resets
					StopCoroutine("reloadTime");
                        // Stopping and then starting by name keeps at most one reload running;
                        // StopCoroutine with a string only stops coroutines that were started with
                        // a string.
                        StartCoroutine("reloadTime");
                    }
                    else if (action == 1)//shoots
                    {
					//when hit happens the animation resets
					StopCoroutine("shootAfterDelay");
                        StartCoroutine("shootAfterDelay");
                    }
                    else if (action == 2)//cancel
                    {
					//when hit happens the animation resets
					StopAllCoroutines();
                    }
                    else if (action == 4)
                    {
					playAnimation(1, "AimWalk");
                    }
                    else if (action == 5)
                    {
					// Leaves the character hittable but without a target, then returns it to idle.
					animator.SetBool("CanHit", true);
                        animator.SetBool("MyTarget", false);
                        playAnimation(1, "Idle");
                    }
                    else if (action == 6)
                    {
					// Blocks hits while the bayonet attack plays; codes 5 and 3 set CanHit back to
					// true.
					animator.SetBool("CanHit", false);
                        animator.SetTrigger("BayonetAttack");
                    }
                    else if (action == 7)//uninstall rats from body
                    {
					// The gun-take effect plays only if it has not played yet, a bite is active, a
					// hit or rat state is showing and the state is not already TakeGun. The rats
					// are removed in every case.
					if (!gunBack)
					{
						if (isRateBiting)
						{
							if (checkSquadAnimIsRatAnim())
							{
								//just check the gun is tacked or not
								if (!animator.GetCurrentAnimatorStateInfo(0).IsName("TakeGun"))
								{
									playGunTakeEffect();
								}
							}
						}
					}
					removeRatsFromBody();
                    }
                }
    }

    public void smAnimatorEvents(int eventNo)
    {
        // BasicChar calls this with code 1 during setup.
        squadAnimation(eventNo);
    }

    public void enAnimatorCalls(string message, int value)
    {
    }

    public void playAnim(int animNo) {
    }
    /// <summary>
    /// Raises animatorCall only when it has subscribers; BasicChar subscribes and turns the number
    /// into a weapon attack.
    /// </summary>
    void sendMessageToCharCtrl(int actionNo)
    {
        if (animatorCall != null)
        {
            animatorCall(actionNo);
        }
    }

    public void walkStatus(int walkStatus)
    {
        
    }

    /// <summary>
    /// Only character type 0 forwards the option; other types ignore it.
    /// </summary>
    public void ShootNow(int option)
    {
        if (charType == 0)
        {
            sendMessageToCharCtrl(option);
        }
    }

    public void ThroughGrenade(int option)
    {

    }

    /// <summary>
    /// Must run before any other call. timeForReload becomes 5 / 2 = 2.5 s, and one random delay is
    /// fixed for this character's lifetime. The Animator is taken from charObj, not from this
    /// component's own object.
    /// </summary>
    public void InitAnimation(GameObject charObj,int typeOfChar)
    {
        charType = typeOfChar;
        float waitTime = 5f;
        isRateBiting = false;
        timeForReload = new WaitForSeconds(waitTime / 2);
        float randomTime = Random.Range(0.3f, 1f); //default value
        startShootAfterDelay = new WaitForSeconds(randomTime);
        animator = charObj.GetComponent<Animator>();
    } 
}
