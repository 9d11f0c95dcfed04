/*
 * Runs one squad member's behaviour through its Animator: health and damage, the timing of shots
 * and reloads, hit and rat-bite reactions, queued orders and death. A controller configures it
 * with setSquadValues and then drives it with squadAnimation, takeOrderFromPlayer,
 * checkForAnyOrder and Damage. Animator-side callers such as ShootNow, ReloadEventChecks,
 * animationEventCall and BayonetAttackEnd report back in. Results leave through the
 * smEventDelegate events, most often smEventDelegate1 carrying BehaviorCount and a small code.
 * Shared flags (isReloadStart, isMauerShoot, isSenemyShoot, isRatBiteShootDelay, isRateBiting,
 * doingAnyOrderAndCannotStop) decide whether a Shoot, Reload or order trigger may fire at a given
 * moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SquadEvent : MonoBehaviour
{
    public Slider healthSlider;
    public GameObject[] maskObj;
    public GameObject grenadeObj;

    Animator squadAnimator;
    /// <summary>
    /// Order codes waiting to run. takeOrderFromPlayer adds a code only if it is absent,
    /// checkForAnyOrder rotates the front code to the back instead of dropping it, and only
    /// orderFinished removes a code.
    /// </summary>
    Queue<int> myOrders = new Queue<int>();
    /// <summary>
    /// Defaults to 5 until setSquadValues replaces it; timeForReload waits half of it, so 5 gives
    /// 2.5 s.
    /// </summary>
    float ReloadTime = 5;
    float myhealth = 3;
    /// <summary>
    /// 1 while the squad can still report its death; it is set to 0 on death, on freeze (action 8)
    /// or when grabbed, so sendMessageToCtrl reports only once.
    /// </summary>
    int myStatus = 1;
    Animator sliderAnimator;
    WaitForSeconds timeForReload;
    WaitForSeconds startShootAfterDelay;
    WaitForSeconds maskRemoveTime;
    float startHealth;
    int killedBy;
    /// <summary>
    /// Countdown for rateBite, lowered once per startShootAfterDelay wait. Acid sets it to 6; each
    /// killBy 101 hit resets it to 1.
    /// </summary>
    int ratBite;
    /// <summary>
    /// Mask order progress: 1 after order 4 puts the mask on, 2 while removeMask runs, 3 when order
    /// 6 may start, and 4 once removal has begun.
    /// </summary>
    int maskStatus;
    bool isRateBiting = false;
    /// <summary>
    /// Set by playGunTakeEffect and cleared by reSetSquad; squadAnimation action 7 plays the
    /// gun-take only while it is false.
    /// </summary>
    bool gunBack = false;
    /// <summary>
    /// While true, Damage ignores hits unless killBy is 101 or the amount exceeds 500, and random
    /// hit reactions are skipped.
    /// </summary>
    bool coverOrder = false;
    Vector3 lastHitDir;
    /// <summary>
    /// Selects the maskObj pair that toggles: 1 uses entries 0 and 1, 2 uses entries 2 and 3; other
    /// values toggle none.
    /// </summary>
    float maskIndex;
    int smIndex;
    float smGunClipSize = 1;
    /// <summary>
    /// Shells counted by ShotGunBulletLoad since reloadTime last zeroed it.
    /// </summary>
    float shotGunReloadCount = 0;
    float shotGunDamage;
    WaitForSeconds hideTime = new WaitForSeconds(0.5f);
    /// <summary>
    /// Identifier passed as the first argument of most outgoing events, so the controller can tell
    /// squads apart.
    /// </summary>
    int BehaviorCount;
    /// <summary>
    /// The order code being carried out, or -1 for none. While it is not -1, playAnimation refuses
    /// every trigger, and Damage allows hit reactions only while it is below 2.
    /// </summary>
    int doingAnyOrderAndCannotStop = -1;
    /// <summary>
    /// Watchdog length: stuckOnOrderCheck ends any order still running after 20 s.
    /// </summary>
    WaitForSeconds orderMasTime = new WaitForSeconds(20);
    int CQCAttackNO = 0;
    /// <summary>
    /// Copied to each pellet spawned by ShootNow.
    /// </summary>
    [HideInInspector]
    public bool isEnemyInRange;
    public GameObject sampleObj;
    [HideInInspector]
    public Rigidbody rb;
    Transform gunTipPosition;
    public GameObject SpecialRagDol;
    public GameObject hitEffect;
    public GameObject armourHitEffect;
    /// <summary>
    /// True from a bayonet attack start until BayonetAttackEnd or action 5; it blocks reload and
    /// shoot triggers in the coroutines.
    /// </summary>
    bool IsBayonetAttack = false;
    int smGunIndex;
    public AudioSource ReloadSound;
    public AudioClip StarWampareCtach;
    /// <summary>
    /// Set when a reload begins and cleared when it ends or is interrupted; while set, no Shoot
    /// trigger fires and ShootNow sends no event for single-shot guns.
    /// </summary>
    bool isReloadStart = false;
    bool isPistolCQC;
    /// <summary>
    /// 0 means no close-combat finish is armed; squadAnimation actions 9 and 10 set 1 or 2, which
    /// Damage uses to start the Creeper or Shambler animation.
    /// </summary>
    int typeOfCQC = 0;
    bool isSecondaryWepon;
    /// <summary>
    /// Pistol kind from setSquadValues; only 1 and 4 change the pistolShootType blend values.
    /// </summary>
    float pistolindexNo = 0;
    public SkinnedMeshRenderer[] squadBodyMesh;
    public Material[] materialType;
    public GameObject acidSmokeEffect;
    /// <summary>
    /// Latch for guns 3 and 13 that stops shootAfterDelay from firing again. MauserShootFnMiss
    /// clears it 10 s after it is set if nothing else does first.
    /// </summary>
    bool isMauerShoot = false;
    AudioSource gunShootSound;
    public bool isCQCAnimStart;
    /// <summary>
    /// Debounce for ShootNow on guns other than 4 and 12; ResetShootAnim clears it after a
    /// gun-specific delay.
    /// </summary>
    bool isSenemyShoot = false;
    /// <summary>
    /// Set when the rat-bite animation starts and cleared 1 s after the gun is taken back; while
    /// set, the coroutines fire no Shoot.
    /// </summary>
    bool isRatBiteShootDelay = false;
    /// <summary>
    /// Toggled on every reload of gun 10 so the FirstReload parameter alternates between true and
    /// false.
    /// </summary>
    bool isburtonGunLelaod;
    /// <summary>
    /// Killing-hit counter for the hit effect; with lodShootCount 2 the effect shows on every third
    /// qualifying hit (counts 1 and 2 skip, 3 shows and resets).
    /// </summary>
    int ShootCount = 0;
    int lodShootCount = 0;
    /// <summary>
    /// Death report: position, current animator state, a fixed enemy type of 0, last non-zero hit
    /// direction, killer code and BehaviorCount.
    /// </summary>
    public delegate void SMEventDelegate0(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir, int killedBy, int squadIndex);

    /// <summary>
    /// Raising an event with no subscriber throws NullReferenceException, so the controller must
    /// subscribe to every event this class raises before driving it.
    /// </summary>
    public event SMEventDelegate0 smEventDelegate0;

    /// <summary>
    /// General message to the controller: BehaviorCount plus a code such as 2, 4, 5, 6, 101, 200 or
    /// the option passed to ShootNow.
    /// </summary>
    public delegate void SMEventDelegate1(int para0, int para1);

    public event SMEventDelegate1 smEventDelegate1;

    public delegate void SMEventDelegate7(int para0, int para1);

    public event SMEventDelegate7 smEventDelegate7;

    public delegate void SMEventDelegate10(int squadIndex);
    public event SMEventDelegate10 smEventDelegate10;

    public delegate void SMEventDelegate11(int para0, int para1);

    public event SMEventDelegate11 smEventDelegate11;

    public delegate void SMEventDelegate8(int type);
    public event SMEventDelegate8 smEventDelegate8;

    public delegate void SMEventDelegate2(int para0, float para1, int para2);

    public event SMEventDelegate2 smEventDelegate2;

    /// <summary>
    /// Calls left before checkForAnyOrder may start an order; it is re-randomized to 0–29 once it
    /// reaches zero or below.
    /// </summary>
    private int delayInOrderPerform = 0;

    public delegate void SMEventDelegate9(Vector3 pointToShow, string tagName, Transform parent, int caliberType);

    public event SMEventDelegate9 smEventDelegate9;
    /// <summary>
    /// Resets the squad.
    /// </summary>
    void reSetSquad()
    {
        // setSquadValues calls this and then uses squadAnimator, so the Animator is fetched here
        // in case Start has not run yet.
        if (squadAnimator == null)
        {
            squadAnimator = GetComponent<Animator>();
        }
        healthSlider.value = 11;
        maskObj[0].SetActive(false);
        maskObj[1].SetActive(false);
        maskObj[2].SetActive(false);
        maskObj[3].SetActive(false);
        myStatus = 1;
        squadAnimator.SetBool("CanHit", true);
        squadAnimator.SetBool("MyTarget", true);
        squadAnimator.SetBool("Reloaded", true);
        squadAnimator.SetFloat("HitType", 0);
        // Death paths deactivate the object, so resetting re-enables it.
        gameObject.SetActive(true);

        // Random.Range with ints excludes the upper bound, so 0–7 gives Idle and AimWalk each half
        // the time. This runs before the flags below are cleared, so if a rat bite or order was
        // still active, playAnimation skips the start animation.
        int loopIndex = Random.Range(0, 8);
        if (loopIndex < 4)
        {
            playAnimation(1, "Idle");
        }
        else
        {
            playAnimation(1, "AimWalk");
        }
        isRateBiting = false;
        gunBack = false;
        ratBite = 0;
        doingAnyOrderAndCannotStop = -1;
        coverOrder = false;
        squadAnimator.SetBool("BayonetOrder", false);
        isReloadStart = false;
        isMauerShoot = false;
        isRatBiteShootDelay = false;
    }
    /// <summary>
    /// Reloads the event fn.
    /// </summary>
    void ReloadMisEvent()
    {
        // Fallback for guns 3 and 13, run 5 s after a reload begins unless the reload-end call
        // cancels it first; it clears the shooting flags so firing can resume.
        isReloadStart = false;
        isMauerShoot = false;
        isSenemyShoot = false;
        CancelInvoke("MauserShootFnMiss");
    }
    /// <summary>
    /// Reloads the event checks.
    /// </summary>
    /// <param name="type">Type.</param>
    public void ReloadEventChecks(int type)
    {


        // Type 0 marks a reload as begun; any other value marks it finished.
        if (type == 0)
        {
            // Guns 3 and 13 arm the 5 s fallback, restarting it if it was already pending.
            if (smGunIndex == 3 || smGunIndex == 13)
            {
                CancelInvoke("ReloadMisEvent");
                Invoke("ReloadMisEvent", 5);
            }
            isReloadStart = true;
            // Guns 4 and 12 clear Recock so ShotGunBulletLoad can set it again once enough shells
            // are in.
            if (smGunIndex == 4 || smGunIndex == 12)
            {
                squadAnimator.SetBool("Recock", false);
            }
        }
        else
        {

            isMauerShoot = false;

            CancelInvoke("MauserShootFnMiss");
            // When a reload that was marked as begun ends, every gun except 3 and 13 resumes
            // firing through shootAfterDelay.
            if (isReloadStart && smGunIndex != 3 && smGunIndex != 13)
            {
                StopCoroutine(shootAfterDelay());
                StartCoroutine(shootAfterDelay());
            }
            isReloadStart = false;
            CancelInvoke("ReloadMisEvent");
        }

    }

    IEnumerator ResetShootAnim()
    {

        // Per-gun pause before ShootNow may send another shot event, for example 0.09 s for gun 8
        // and 5 s for gun 3. Indices outside 0–13 wait 1.5 s.
        if (smGunIndex == 0)
            yield return new WaitForSeconds(1.9f);
        else if (smGunIndex == 1)
            yield return new WaitForSeconds(.1f);
        else if (smGunIndex == 2)
            yield return new WaitForSeconds(.7f);
        else if (smGunIndex == 3)
            yield return new WaitForSeconds(5);
        else if (smGunIndex == 4)
            yield return new WaitForSeconds(3f);
        else if (smGunIndex == 5)
            yield return new WaitForSeconds(.24f);
        else if (smGunIndex == 6)
            yield return new WaitForSeconds(.15f);
        else if (smGunIndex == 7)
            yield return new WaitForSeconds(1.9f);
        else if (smGunIndex == 8)
            yield return new WaitForSeconds(.09f);
        else if (smGunIndex == 9)
            yield return new WaitForSeconds(.24f);
        else if (smGunIndex == 10)
            yield return new WaitForSeconds(.075f);
        else if (smGunIndex == 11)
            yield return new WaitForSeconds(.01f);
        else if (smGunIndex == 12)
            yield return new WaitForSeconds(2);
        else if (smGunIndex == 13)
            yield return new WaitForSeconds(2);
        else
            yield return new WaitForSeconds(1.5f);

        isSenemyShoot = false;

    }

    /// <summary>
    /// Reloads the end events.
    /// </summary>
    public void RelodEndEvents()
    {

    }
    /// <summary>
    /// Mausers the shoot animation.
    /// </summary>
    public void mauserShootAnimation()
    {

        // Restarts a 5 s timer, so NextShootStart fires only 5 s after the last of several calls.
        CancelInvoke("NextShootStart");
        Invoke("NextShootStart", 5f);
    }

	/// <summary>
	/// Nexts the start of shoot.
	/// </summary>
    void NextShootStart()
    {
        // Code 200 asks the controller to start the next shot; ShootStartDelay sends the same
        // code.
        smEventDelegate1(BehaviorCount, 200);
    }
    /// <summary>
    /// Shotguns the bullet load.
    /// </summary>
    public void ShotGunBulletLoad()
    {
        // Gun 4 sets Recock when the count reaches the clip size; other guns set it two shells
        // early. With a clip of 8, gun 4 recocks on the 8th shell and the others on the 6th.
        shotGunReloadCount++;
        if (smGunIndex == 4)
        {

            if (shotGunReloadCount >= smGunClipSize)
            {
                squadAnimator.SetBool("Recock", true);

            }
        }
        else
        {
            if (shotGunReloadCount + 2 >= smGunClipSize)
            {
                squadAnimator.SetBool("Recock", true);

            }
        }
    }
    /// <summary>
    /// Plaies the animation.
    /// </summary>
    /// <param name="onHit">If set to <c>true</c> on hit.</param>
    /// <param name="animName">Animator name.</param>
    void playAnimation(int onHit, string animName)
    {

        // Central gate for state triggers: nothing plays while dead, rat-biting or carrying out an
        // order. Shoot marks the gun loaded, Reload and ReloadRight mark it empty, and onHit is
        // passed to the Animator as an int before the trigger.
        if (myhealth > 0 && isRateBiting == false && doingAnyOrderAndCannotStop == -1)
        {
            if (animName == "Shoot")
            {
                squadAnimator.SetBool("Reloaded", true);
            }
            else if (animName == "Reload" || animName == "ReloadRight")
            {
                squadAnimator.SetBool("Reloaded", false);
            }
            squadAnimator.SetInteger("OnHit", onHit);
            squadAnimator.SetTrigger(animName);

        }

    }

    /// <summary>
    /// Plaies the other animation.
    /// </summary>
    /// <param name="option">Option.</param>
    void playOtherAnimation(int option)
    {
        // Plays special animations by option code even during an order, but never once health is
        // at or below zero. Most options also clear the reload and shot-debounce flags so that
        // shooting can restart afterwards.
        if (myhealth > 0)
        {
            if (option == 0)
            {
                // Option 0 starts a bayonet attack and stops the shooting coroutines started by
                // name; IsBayonetAttack then blocks shots until the attack ends.
                IsBayonetAttack = true;
                StopCoroutine("shootAfterDelay");
                StopCoroutine("reloadTime");
                squadAnimator.SetBool("CanHit", false);
                squadAnimator.SetBool("BayonetOrder", false);
                squadAnimator.SetTrigger("BayonetAttack");
                isReloadStart = false;
                isSenemyShoot = false;

            }
            else if (option == 1)
            {
                // Options 1 and 10 are the close-combat finishes started from Damage; both disable
                // hits and notify the controller through smEventDelegate7 with the index parsed
                // from the object name.
                squadAnimator.SetBool("CanHit", false);
                squadAnimator.SetTrigger("Creeper");
                isReloadStart = false;
                isSenemyShoot = false;
                smEventDelegate7(getMyIndex(), BehaviorCount);
            }
            else if (option == 2)
            {
                squadAnimator.SetTrigger("RatEnd");
                isReloadStart = false;
                isSenemyShoot = false;
            }
            else if (option == 3)
            {
                squadAnimator.SetTrigger("Hitted");
                isReloadStart = false;
                isSenemyShoot = false;
            }
            else if (option == 4)
            {
                // Option 4 leaves isSenemyShoot as it is and holds shots with isRatBiteShootDelay
                // until ShootStartDelay clears it.
                squadAnimator.SetTrigger("RatBite");
                isReloadStart = false;
                isRatBiteShootDelay = true;
            }
            else if (option == 5)
            {
                squadAnimator.SetTrigger("Cover");
                isReloadStart = false;
                isSenemyShoot = false;
            }
            else if (option == 6)
            {
                // Option 6 does nothing while a bayonet attack is already under way.
                if (IsBayonetAttack == false)
                {
                    squadAnimator.SetBool("BayonetOrder", true);
                    squadAnimator.SetTrigger("BayonetAttack");
                    isReloadStart = false;
                    isSenemyShoot = false;
                }

            }
            else if (option == 7)
            {
                squadAnimator.SetTrigger("RemoveMask");
                isReloadStart = false;
                isSenemyShoot = false;
            }
            else if (option == 10)
            {
                squadAnimator.SetBool("CanHit", false);
                squadAnimator.SetTrigger("Shambler");
                isReloadStart = false;
                isSenemyShoot = false;
                smEventDelegate7(getMyIndex(), BehaviorCount);
            }
        }
    }

    /// <summary>
    /// Mausers the shoot fn miss.
    /// </summary>
    void MauserShootFnMiss()
    {
        // Timeout for the gun 3 and 13 latch; it runs 10 s after the latch is set unless
        // cancelled.
        isMauerShoot = false;
    }

    /// <summary>
    /// Reloads the time.
    /// </summary>
    /// <returns>The time.</returns>
    IEnumerator reloadTime()
    {
        // Sequence: trigger a reload unless a bayonet attack or reload is already running, wait
        // half ReloadTime, wait again 30% of the time (values 0–2 of 0–9), then fire unless
        // reloading, already shooting or holding after a rat bite.
        if (myhealth > 0)
        {
            if (IsBayonetAttack == false && isReloadStart == false)
            {
                shotGunReloadCount = 0;
                playAnimation(2, "Reload");
                // Gun 10 alternates FirstReload on each pass before triggering the reload.
                if (smGunIndex != 10)
                {
                    playAnimation(2, "Reload");
                }
                else
                {
                    if (isburtonGunLelaod)
                    {
                        isburtonGunLelaod = false;
                        squadAnimator.SetBool("FirstReload", false);
                        playAnimation(2, "Reload");
                    }
                    else
                    {
                        isburtonGunLelaod = true;
                        squadAnimator.SetBool("FirstReload", true);
                        playAnimation(2, "Reload");
                    }
                }
            }


            yield return timeForReload;
            if (Random.Range(0, 10) < 3)
            {
                yield return startShootAfterDelay;
            }

            if (IsBayonetAttack == false && isReloadStart == false)
            {

                if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false)
                {
                    // Guns 3 and 13 set the latch, arm its 10 s timeout and stop. During a
                    // rat-bite hold they drop to the last branch, whose isRatBiteShootDelay check
                    // also blocks the shot.
                    if (smGunIndex == 3 || smGunIndex == 13)
                    {
                        if (isRatBiteShootDelay == false)
                        {
                            isMauerShoot = true;
                            playAnimation(0, "Shoot");
                            CancelInvoke("MauserShootFnMiss");
                            Invoke("MauserShootFnMiss", 10);
                            yield break;
                        }

                    }
                    if (smGunIndex == 4 || smGunIndex == 12)
                    {
                        if (isReloadStart == false)
                        {
                            if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false && isRatBiteShootDelay == false)
                            {
                                playAnimation(0, "Shoot");
                            }

                        }
                    }
                    else if (isReloadStart == false)
                    {
                        if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false && isRatBiteShootDelay == false)
                        {
                            playAnimation(0, "Shoot");
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Shoots the after delay.
    /// </summary>
    /// <returns>The after delay.</returns>
    IEnumerator shootAfterDelay()
    {
        if (myhealth > 0)
        {
            // Waits the per-squad random delay of 0.3–1 s chosen in Start, then triggers Shoot
            // under the same gun-specific gates as reloadTime.
            squadAnimator.SetBool("MyTarget", true);
            yield return startShootAfterDelay;
            if (IsBayonetAttack == false)
            {
                // Guns 3 and 13 also require the latch to be clear, so a second call within the
                // latch window fires nothing.
                if (smGunIndex == 3 || smGunIndex == 13)
                {
                    if (isReloadStart == false && isMauerShoot == false && isRatBiteShootDelay == false)
                    {
                        if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false)
                        {
                            isMauerShoot = true;
                            playAnimation(0, "Shoot");
                            CancelInvoke("MauserShootFnMiss");
                            Invoke("MauserShootFnMiss", 10);
                        }

                    }
                }
                else if (smGunIndex == 4 || smGunIndex == 12)
                {
                    if (isReloadStart == false)
                    {
                        if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false && isRatBiteShootDelay == false)
                        {
                            playAnimation(0, "Shoot");
                        }

                    }

                }
                else if (isReloadStart == false)
                {
                    if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false && isRatBiteShootDelay == false)
                    {
                        playAnimation(0, "Shoot");
                    }

                }
            }
        }
    }
    /// <summary>
    /// Shoots the end.
    /// </summary>
    public void ShootEnd(int option)
    {
        if (IsBayonetAttack == false && isReloadStart == false)
        {
            if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false)
            {
            }
        }
    }
    /// <summary>
    /// Changes the index of the shoot angle.
    /// </summary>
    /// <param name="targetTran">Target tran.</param>
    /// <param name="smPosition">Sm position.</param>
    public void changeSmShootAngle(Transform targetTran, Transform smPosition)
    {
        // Vector3.Angle gives 0–180 degrees from the squad's forward. The value (180 − angle) / 20
        // is capped at 0.6, so a target straight ahead gives 9 and is capped, one at 170 degrees
        // gives 0.5, and one directly behind gives 0. Only angles above 168 degrees come in below
        // the cap.
        Vector3 ourVector = targetTran.position - smPosition.position;
        float angleBetween = Vector3.Angle(ourVector, smPosition.forward);
        angleBetween = (180 - angleBetween) / 20;
        if (angleBetween > .6f)
        {

            squadAnimator.SetFloat("Angle", .6f);
        }
        else
        {
            squadAnimator.SetFloat("Angle", angleBetween);
        }

    }
    /// <summary>
    /// Enemies the range check.
    /// </summary>
    /// <returns>The range check.</returns>
    IEnumerator EnemyRangeCheck()
    {

        yield return new WaitForSeconds(3);
    }
    /// <summary>
    /// Squads the animation.
    /// </summary>
    /// <param name="action">Action.</param>
    public void squadAnimation(int action)
    {
        // Health must be above zero even for reset, so after a kill it has to be restored first,
        // by setSquadValues or by Damage with reduseHeath false.
        if (myhealth > 0)
        {
            // Action 3 bypasses the active check because reSetSquad re-enables the object itself.
            if (action == 3)
            {
                reSetSquad();
            }
            else if (gameObject.activeSelf)
            {
                if (action == 0)
                {
                    StopCoroutine(reloadTime());
                    StartCoroutine(reloadTime());
                }
                else if (action == 1)
                {        
                    // Action 1 starts a shot unless the Shoot state is already playing, and always
                    // re-arms the 5 s NextShootStart timer.
                    if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Shoot") == false)
                    {
                        StopCoroutine(shootAfterDelay());
                        StartCoroutine(shootAfterDelay());
                    }
                    CancelInvoke("NextShootStart");
                    Invoke("NextShootStart", 5f);
                }
                else if (action == 2)
                {
                    // Action 2 halts every coroutine on this component, including rateBite, the
                    // order watchdog, mask removal and slider hiding.
                    StopAllCoroutines();
                }
                else if (action == 4)
                {
                    playAnimation(1, "AimWalk");
                }
                else if (action == 5)
                {
                    // Action 5 ends a bayonet attack the same way BayonetAttackEnd does, but
                    // raises no event.
                    IsBayonetAttack = false;
                    squadAnimator.SetBool("CanHit", true);
                    squadAnimator.SetBool("MyTarget", false);
                    isReloadStart = false;
                    isMauerShoot = false;

                    playAnimation(1, "Idle");

                }
                else if (action == 6)
                {
                    squadAnimator.SetFloat("BayonetAttackType", 1);
                    playOtherAnimation(0);
                }
                else if (action == 7)
                {

                    // The gun-take plays only while rat-biting, in a rat animation state, not
                    // already in TakeGun and not yet taken back. Rats and clinging objects are
                    // removed either way.
                    if (!gunBack && isRateBiting && checkSquadAnimIsRatAnim())
                    {
                        if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("TakeGun"))
                        {
                            playGunTakeEffect();
                        }
                    }
                    removeRatsFromBody();
                    isReloadStart = false;
                    isMauerShoot = false;
                    CancelInvoke("MauserShootFnMiss");
                }
                else if (action == 8)
                {
                    // Action 8 freezes the Animator. Setting myStatus to 0 also stops
                    // sendMessageToCtrl from reporting this squad's death and stops a type 1
                    // finish from arming in Damage.
                    squadAnimator.speed = 0;
                    myStatus = 0;
                }
                else if (action == 9)
                {
                    // Actions 9 and 10 arm close-combat finish type 1 or 2 for the next qualifying
                    // Damage call.
                    CQCAttackNO = 0;
                    squadAnimator.SetFloat("BayonetAttackType", 0);
                    typeOfCQC = 1;
                }
                else if (action == 10)
                {
                    CQCAttackNO = 0;
                    squadAnimator.SetFloat("BayonetAttackType", 0);
                    typeOfCQC = 2;
                }
                else if (action == 11)
                {
                    squadAnimator.SetBool("CanHit", false);
                    squadAnimator.SetTrigger("StarVampireAttack");
                }

            }
        }
    }
    /// <summary>
    /// Stars the vampire attack event.
    /// </summary>
    public void StarVampireAttackEvent()
    {
    }
    /// <summary>
    /// Gets my index.
    /// </summary>
    /// <returns>The my index.</returns>
    public int getMyIndex()
    {
        // Object names are expected as "Squad" followed by an integer, so "Squad3" gives 3; any
        // other remainder makes int.Parse throw FormatException.
        string tempName = gameObject.name.Replace("Squad", string.Empty);
        return int.Parse(tempName);
    }
    /// <summary>
    /// Shoots the now.
    /// </summary>
    /// <param name="option">Option.</param>
    public void ShootNow(int option)
    {
        if (myhealth > 0 && gameObject.activeSelf)
        {
            // Guns 4 and 12 spawn 9 pellets at the gun tip, all using the squad's rotation, and
            // play the shot sound only at normal time scale.
            if (smGunIndex == 4 || smGunIndex == 12)
            {

                for (int shotIndex = 0; shotIndex < 9; shotIndex++)
                {
                    GameObject bullObj = Instantiate(sampleObj, gunTipPosition.position, transform.rotation);
                    ShotGunBulletScript shotScp = bullObj.GetComponent<ShotGunBulletScript>();
                    shotScp.isEnemyInRange = isEnemyInRange;
                    shotScp.parentSquad = gameObject;
                    shotScp.shotGunDamage = shotGunDamage;

                }
                if (Time.timeScale == 1)
                    gunShootSound.Play();
            }
            if (smGunIndex != 4 && smGunIndex != 12)
            {

                // Other guns send one event per debounce window. While reloading, the window is
                // still set and ResetShootAnim still started, but no event is sent.
                if (isSenemyShoot == false)
                {

                    isSenemyShoot = true;
                    StartCoroutine("ResetShootAnim");
                    if (isReloadStart == false)
                    {
                        smEventDelegate1(BehaviorCount, option);
                    }



                }
            }
            else
            {
                // Guns 4 and 12 have no debounce and report every call.
                smEventDelegate1(BehaviorCount, option);
            }

        }
    }

	/// <summary>
	/// Pistols the shoot.
	/// </summary>
    public void pistolShoot()
    {
        if (gameObject.activeSelf)
        {
            // Code 101 reports a pistol shot.
            smEventDelegate1(BehaviorCount, 101);
        }
    }

    /// <summary>
    /// Shootends the fn.
    /// </summary>
    public void ShootendFn()
    {
    }
    /// <summary>
    /// Pistols the animation.
    /// </summary>
    /// <param name="type">Type.</param>
    public void pistiolAnimation(int type)
    {


        // Types 0–2 fire pistol triggers. Types 3 and 4 set pistolShootType for pistol 1 (0.3 and
        // 0) or pistol 4 (1 and 0.6); any other pistol keeps its value.
        switch (type)
        {
            case 0:
                isPistolCQC = true;
                squadAnimator.SetTrigger("pistolShoot");

                break;
            case 1:
                squadAnimator.SetTrigger("pistolReload");
                break;
            case 2:
                squadAnimator.SetTrigger("ChangePistol");
                break;
            case 3:
                if (pistolindexNo == 1)
                {
                    squadAnimator.SetFloat("pistolShootType", .3f);
                }
                else
                {
                    if (pistolindexNo == 4)
                    {
                        squadAnimator.SetFloat("pistolShootType", 1f);
                    }
                }
                break;
            case 4:
                if (pistolindexNo == 1)
                {
                    squadAnimator.SetFloat("pistolShootType", 0f);
                }
                else
                {
                    if (pistolindexNo == 4)
                    {
                        squadAnimator.SetFloat("pistolShootType", .6f);
                    }
                }
                break;

        }
    }
    /// <summary>
    /// I need enemy to kill.
    /// </summary>
    public void iNeedEnemyToKill()
    {
        // Code 2 asks the controller for a new target at once; SquadNeedEnemy sends the same
        // request after 1 s.
        smEventDelegate1(BehaviorCount, 2);
    }
    /// <summary>
    /// Squads the need enemy.
    /// </summary>
    public void SquadNeedEnemy()
    {
        StartCoroutine("NeedEnemyDelay");
    }

    /// <summary>
    /// Needs the enemy delay.
    /// </summary>
    /// <returns>The enemy delay.</returns>
    IEnumerator NeedEnemyDelay()
    {
        yield return new WaitForSeconds(1);
        smEventDelegate1(BehaviorCount, 2);
    }
    /// <summary>
    /// Removes the rats from body.
    /// </summary>
    void removeRatsFromBody()
    {
        // GetComponentsInChildren includes this object's own transform and skips inactive
        // children. Rat-tagged children must carry a Rigidbody; they are made physics-driven and
        // detached so they fall. MudGolem-tagged children are hidden and detached.
        Transform[] allKids = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform tmpKid in allKids)
        {
            if (tmpKid.CompareTag("Rat"))
            {
                Rigidbody tempRB = tmpKid.gameObject.GetComponent<Rigidbody>();
                tempRB.useGravity = true;
                tempRB.isKinematic = false;
                tmpKid.transform.parent = null;
            }
            else if (tmpKid.CompareTag("MudGolem"))
            {
                tmpKid.gameObject.SetActive(false);
                tmpKid.transform.parent = null;
            }
        }
    }
    /// <summary>
    /// Checks if any rats in body.
    /// </summary>
    /// <returns><c>true</c>, if any rats in body was checked, <c>false</c> otherwise.</returns>
    bool checkAnyRatsInBody()
    {
        // Returns true at the first Rat-tagged transform found.
        Transform[] allKids = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform tmpKid in allKids)
        {
            if (tmpKid.CompareTag("Rat"))
            {
                return true;


            }
        }
        return false;
    }
    /// <summary>
    /// Gets the SM ctrl.
    /// </summary>
    void getSMCtrl()
    {
        
    }
    /// <summary>
    /// Sends the message to ctrl.
    /// </summary>
    void sendMessageToCtrl()
    {
        removeRatsFromBody();
        getSMCtrl();
        // The myStatus check makes the death report happen once even if several killing calls
        // arrive.
        if (myStatus == 1)
        {
            myStatus = 0;
            // A normal death sends the full report. A death during a close-combat finish instead
            // notifies through smEventDelegate7 and spawns SpecialRagDol at the squad's position.
            if (isCQCAnimStart == false)
            {
                smEventDelegate0(gameObject.transform.position, squadAnimator.GetCurrentAnimatorStateInfo(0), 0, lastHitDir, killedBy, BehaviorCount);
            }
            else
            {
                smEventDelegate7(getMyIndex(), BehaviorCount);
                GameObject tmpSpRP = Instantiate(SpecialRagDol);
                tmpSpRP.transform.position = transform.position;
            }
        }

    }

    IEnumerator hideSliderAfterDelay()
    {
        // Reuses the reload wait, so the slider hides half of ReloadTime after it is shown.
        yield return timeForReload;
        sliderAnimator.SetTrigger("HideSlider");
    }
    void showSQSlider()
    {
        if (gameObject.activeSelf)
        {
            if (sliderAnimator != null)
            {
                // The slider is shown again, and its hide timer restarted, only when the slider
                // Animator is not in the EnemySlider state.
                if (sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider") == false)
                {
                    sliderAnimator.SetTrigger("ShowSlider");
                    StopCoroutine(hideSliderAfterDelay());
                    StartCoroutine(hideSliderAfterDelay());
                }
            }
        }

    }
    /// <summary>
    /// Healths the in slider.
    /// </summary>
    void healthInSlider()
    {
        showSQSlider();
        // Health is scaled to 0–10 against the first squadmate's base Health and truncated. Health
        // 35 of 100 gives 3.5, shown as 3; health 5 of 100 gives 0.5, which is raised to 1 so a
        // living squad never shows empty.
        float minhealth = myhealth / StoreJson.Instance.SquadmateData[0].Health * 10;
        healthSlider.value = (int)minhealth;
        if (minhealth < 1 && minhealth > 0)
        {
            healthSlider.value = 1;
        }
        if (healthSlider.value < 0)
        {
            healthSlider.value = 0;
        }
    }
	/// <summary>
	/// Plays the gun take effect.
	/// </summary>
    void playGunTakeEffect()
    {
        // Ends a rat-bite or acid state: stops the countdown, removes rats, plays the recovery
        // trigger and marks the gun as back. After 1 s ShootStartDelay lifts the shot hold and
        // asks for the next shot.
        StopCoroutine("rateBite");
        removeRatsFromBody();
        squadAnimator.SetBool("RatBiteEnd", true);
        isReloadStart = false;
        isMauerShoot = false;
        CancelInvoke("MauserShootFnMiss");
        playOtherAnimation(2);
        ratBite = 0;
        isRateBiting = false;
        gunBack = true;
        Invoke("ShootStartDelay", 1f);
    }
    /// <summary>
    /// Shoots the start delay.
    /// </summary>
    void ShootStartDelay()
    {
        // Clears the hold set by the rat-bite animation and sends code 200.
        isRatBiteShootDelay = false;
        smEventDelegate1(BehaviorCount, 200);
    }
    /// <summary>
    /// Rates the bite.
    /// </summary>
    /// <returns>The bite.</returns>
    IEnumerator rateBite()
    {
        // Decrements before each wait and tests after it. A start of 6 ends after six waits of
        // 0.3–1 s; a start of 1 ends after one. Each new killBy 101 hit resets the count to 1, so
        // biting ends one wait after the last such hit.
        while (isRateBiting)
        {
            ratBite--;
            yield return startShootAfterDelay;
            if (ratBite <= 0)
            {
                isRateBiting = false;
                playGunTakeEffect();

                // Restarts the NextShootStart timer at 1 s.
                CancelInvoke("NextShootStart");
                Invoke("NextShootStart", 1f);

            }
        }
    }
    /// <summary>
    /// Checks the squad animation is rat mimation.
    /// </summary>
    /// <returns><c>true</c>, if squad animation is rat mimation was checked, <c>false</c> otherwise.</returns>
    bool checkSquadAnimIsRatAnim()
    {

        // Hitted, RatBite, Loop0 and Loop1 all count as rat-bite states for the checks in Damage
        // and action 7.
        if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Hitted") ||
            squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("RatBite") ||
            squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Loop0") ||
            squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Loop1")
            )
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Zns the enemy attack.
    /// </summary>
    public void ZnEnemyAttack()
    {
        // Instant kill that skips Damage and sendMessageToCtrl. No smEventDelegate0 report is
        // sent; the controller gets smEventDelegate7 and smEventDelegate10, and a SpecialRagDol is
        // spawned before the object is hidden.
        myhealth -= 1000;
        myhealth = 0;
        myStatus = 0;
        smEventDelegate7(getMyIndex(), BehaviorCount);
        GameObject tmpSpRP = Instantiate(SpecialRagDol);
        tmpSpRP.transform.position = transform.position;

        smEventDelegate10(BehaviorCount);
        gameObject.SetActive(false);

    }
    /// <summary>
    /// Z nes the enemy active.
    /// </summary>
    /// <param name="type">Type.</param>
    public void ZNEnemyActive(int type)
    {
        // Type 0 only lowers health by 1000 and runs no death handling here. Any other type
        // reports through smEventDelegate11 and blends to Idle over 0.1 s.
        if (type == 0)
        {
            myhealth -= 1000;
        }
        else
        {
            smEventDelegate11(getMyIndex(), BehaviorCount);
            squadAnimator.CrossFade("Idle", .1f);
        }
    }
    /// <summary>
    /// Wings the horror acid attack.
    /// </summary>
    public void WingedHorrorAcidAttack()
    {
        // Swaps both body meshes to material 1, shows smoke and starts a 6-count rateBite. After 3
        // s RemoveAcidEffect restores everything and forces the gun-take, whatever count is left.
        squadBodyMesh[0].material = materialType[1];
        squadBodyMesh[1].material = materialType[1];
        acidSmokeEffect.SetActive(true);
        playOtherAnimation(4);
        ratBite = 6;
        isRateBiting = true;
        StopCoroutine("rateBite");
        StartCoroutine("rateBite");
        Invoke("RemoveAcidEffect", 3f);
    }
    /// <summary>
    /// Removes the acid effect.
    /// </summary>
    void RemoveAcidEffect()
    {
        squadBodyMesh[0].material = materialType[0];
        squadBodyMesh[1].material = materialType[0];
        acidSmokeEffect.SetActive(false);
        ratBite = 0;
        isRateBiting = false;
        playGunTakeEffect();
        // Restarts the NextShootStart timer at 1 s.
        CancelInvoke("NextShootStart");
        Invoke("NextShootStart", 1f);
    }
    /// <summary>
    /// Damages the show.
    /// </summary>
    /// <returns>The show.</returns>
    public float DamageShow()
    {
        return myhealth;
    }

    /// <summary>
    /// Shows the shoot effect.
    /// </summary>
    /// <returns>The shoot effect.</returns>
    IEnumerator ShowShootEffect()
    {
        // Shows the hit effect for hideTime (0.5 s), checking before each change that the squad is
        // still active.
        if (gameObject.activeSelf)
        {
            hitEffect.transform.gameObject.SetActive(true);
        }

        yield return hideTime;
        if (gameObject.activeSelf)
        {
            hitEffect.transform.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the shoot armour effect.
    /// </summary>
    /// <returns>The shoot armour effect.</returns>
    IEnumerator ShowShootArmourEffect()
    {
        yield return hideTime;
        armourHitEffect.transform.gameObject.SetActive(false);

    }
    /// <summary>
    /// Armours the hit effect.
    /// </summary>
    public void ArmourHitEffect()
    {
        if (myhealth >= 0)
        {
            armourHitEffect.transform.gameObject.SetActive(true);
            // Moves the shared armour effect to body height and restarts its 0.5 s hide timer;
            // HelmetHitEffect uses the same object placed higher.
            armourHitEffect.transform.localPosition = new Vector3(0, 1.457f, .133f);
            StopCoroutine("ShowShootArmourEffect");
            StartCoroutine("ShowShootArmourEffect");
        }
    }
    public void HelmetHitEffect()
    {
        if (myhealth >= 0)
        {
            armourHitEffect.transform.gameObject.SetActive(true);
            armourHitEffect.transform.localPosition = new Vector3(0, 1.8f, .133f);
            StopCoroutine("ShowShootArmourEffect");
            StartCoroutine("ShowShootArmourEffect");
        }
    }

	/// <summary>
	/// Damage the specified health.
	/// </summary>
	/// <param name="health">Health.</param>
	/// <param name="dir">Dir.</param>
	/// <param name="killBy">Kill by.</param>
	/// <param name="reduseHeath">If set to <c>true</c> reduse heath.</param>
    public float Damage(float health, Vector3 dir, int killBy, bool reduseHeath)
    {

        // reduseHeath false restores full health instead of dealing damage, while the hit type,
        // effect and slider steps below still run.
        if (reduseHeath)
        {
            if ((coverOrder == true && (killBy == 101 || health > 500)) || coverOrder == false)
            {
                // Health only drops once the GamePlayTut preference is at least 1; a missing key
                // reads as 0, so no damage is taken until it is set.
                if (PlayerPrefs.GetInt("GamePlayTut") >= 1)
                {

                    myhealth -= health;
                }
                // A zero vector keeps the previous direction; grenades and HideSquad pass zero.
                if (dir.x != 0 || dir.y != 0 || dir.z != 0)
                {
                    lastHitDir = dir;
                }
                killedBy = killBy;
                if (isCQCAnimStart == false)
                {
                    // While a finish is armed (type 2, or type 1 with myStatus 1), health is
                    // forced to 5, so the check below always passes and this hit starts the
                    // finish. For example, type 1 with 80 health hit for 10 drops to 70, is set to
                    // 5 and plays Creeper. After isCQCAnimStart is set, this block is skipped and
                    // health falls normally from 5.
                    if (typeOfCQC == 2 || (typeOfCQC == 1 && myStatus == 1))
                    {
                        myhealth = 5;
                    }
                    if (myhealth <= 10 && typeOfCQC == 2)
                    {
                        CQCAttackNO++;
                        isCQCAnimStart = true;
                        StopCoroutine("shootAfterDelay");
                        StopCoroutine("reloadTime");
                        squadAnimator.SetBool("MyTarget", false);
                        playOtherAnimation(10);
                    }
                    else if (myhealth <= 10 && typeOfCQC == 1)
                    {
                        CQCAttackNO++;
                        isCQCAnimStart = true;
                        StopCoroutine("shootAfterDelay");
                        StopCoroutine("reloadTime");
                        squadAnimator.SetBool("MyTarget", false);
                        playOtherAnimation(1);
                    }

                }

            }
        }
        else
        {
            myhealth = startHealth;
        }

        // killBy 2 selects hit type 1. killBy 3 triggers a choke unless the choke state is already
        // playing; every other code resets the hit type to 0.
        if (killBy == 2)
        {
            squadAnimator.SetFloat("HitType", 1);

        }
        else if (killBy == 3)
        {
            if (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("SMChokeAnim") == false)
            {
                squadAnimator.SetTrigger("Choke");
            }
            else
            {
                squadAnimator.SetFloat("HitType", 0);
            }
        }
        else
        {
            squadAnimator.SetFloat("HitType", 0);
        }
        // Small hits under 100 flash the hit effect while health is not below zero.
        if (myhealth >= 0)
        {
            if (health < 100)
            {
                StopCoroutine("ShowShootEffect");
                StartCoroutine("ShowShootEffect");
            }
        }
        healthInSlider();
        isMauerShoot = false;
        CancelInvoke("MauserShootFnMiss");
        if (squadAnimator != null && reduseHeath)
        {
            // With no cover order, not a rat bite, not already in Hitted and the order code below
            // 2, a hit has a 1 in 3 chance to play the Hitted reaction.
            if ((coverOrder == false && killBy != 101 && (squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("Hitted") == false) && doingAnyOrderAndCannotStop < 2))
            {

                if (Random.Range(0, 3) == 0)
                {
                    playOtherAnimation(3);
                }

            }
            else if (killBy == 101 && doingAnyOrderAndCannotStop < 2)
            {
                if (checkSquadAnimIsRatAnim() == false)
                {
                    doingAnyOrderAndCannotStop = -1;
                    coverOrder = false;
                    playOtherAnimation(4);
                }

                ratBite = 1;


                if (isRateBiting == false)
                {
                    if (gameObject.activeSelf)
                    {
                        isRateBiting = true;
                        StopCoroutine("rateBite");
                        StartCoroutine("rateBite");

                    }

                }

            }
        }
        // A killing hit that leaves health at exactly 0 with an amount under 100 shows the effect
        // only every lodShootCount + 1 hits. Every death then reports, raises smEventDelegate10
        // and deactivates the object.
        if (myhealth <= 0 && reduseHeath)
        {
            if (myhealth >= 0)
            {
                if (health < 100)
                {
                    ShootCount += 1;
                    if (ShootCount > lodShootCount)
                    {
                        ShootCount = 0;
                        StopCoroutine("ShowShootEffect");
                        StartCoroutine("ShowShootEffect");

                    }



                }
            }
            sendMessageToCtrl();
            smEventDelegate10(BehaviorCount);
 
            gameObject.SetActive(false);
        }
        return myhealth;
    }

    /// <summary>
    /// Sliders the fn.
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void sliderFn(bool value)
    {
        if (value)
        {
            healthInSlider();
        }
    }

    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
    {
        // A grenade deals 100 with killBy 1 and no direction.
        if (other.tag == "Grenade")
        {


            Damage(100, Vector3.zero, 1, true);
        }
        else if (other.tag == "wingedHorrorHead")
        {
            // Being grabbed parents the squad to the attacker and sends the death report at once
            // with killBy 202. HideSquad follows 1 s later, and the cleared myStatus keeps
            // sendMessageToCtrl from sending a second report.
            removeRatsFromBody();
            if (myStatus == 1)
            {
                myStatus = 0;
            }
            transform.parent = other.gameObject.transform;
            smEventDelegate0(gameObject.transform.position, squadAnimator.GetCurrentAnimatorStateInfo(0), 0, lastHitDir, 202, BehaviorCount);
            Invoke("HideSquad", 1f);
        }
    }
    /// <summary>
    /// Hides the squad.
    /// </summary>
    void HideSquad()
    {
        // A 1000-point hit exceeds the cover threshold of 500, so it applies even under a cover
        // order.
        Damage(1000, Vector3.zero, 1, true);
        smEventDelegate10(BehaviorCount);
 
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Checks the can take bayonet.
    /// </summary>
    void checkCanTakeBayonet()
    {
        // The bayonet order runs only when hits are enabled and no bayonet state is playing;
        // otherwise the order is dropped at once so the queue can move on. Starting it also raises
        // sound code 7.
        if (squadAnimator.GetBool("CanHit"))
        {
            if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("BayonetTakking"))
            {
                if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("BayonetAttack"))
                {
                    playOtherAnimation(6);
                    smEventDelegate8(7);
                }
                else
                {
                    doingAnyOrderAndCannotStop = -1;
                }
            }
            else
            {
                doingAnyOrderAndCannotStop = -1;
            }

        }
        else
        {
            doingAnyOrderAndCannotStop = -1;
        }
    }
    /// <summary>
    /// Performs the order.
    /// </summary>
    void performOrder()
    {
        // Orders 0, 3 and 4 share this check and end in the Cover trigger, with OrderNo blending
        // 0, 0.5 or 1. Order 0 turns on coverOrder; order 4 shows the mask for maskIndex 1 or 2
        // and sets maskStatus to 1.
        if (squadAnimator.GetBool("CanHit"))
        {
            if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("BayonetTakking"))
            {
                if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("BayonetAttack"))
                {
                    if (doingAnyOrderAndCannotStop == 0)
                    {
                        squadAnimator.SetFloat("OrderNo", 0f);
                        isReloadStart = false;
                        isMauerShoot = false;
                        CancelInvoke("MauserShootFnMiss");
                        coverOrder = true;
                    }
                    else if (doingAnyOrderAndCannotStop == 3)
                    {
                        squadAnimator.SetFloat("OrderNo", 0.5f);
                    }
                    else if (doingAnyOrderAndCannotStop == 4)
                    {
                        squadAnimator.SetFloat("OrderNo", 1f);
                        isReloadStart = false;
                        isMauerShoot = false;
                        CancelInvoke("MauserShootFnMiss");
                        if (maskIndex == 1)
                        {
                            maskObj[1].SetActive(true);
                        }
                        if (maskIndex == 2)
                        {
                            maskObj[3].SetActive(true);
                        }
                        maskStatus = 1;

                    }
                    playOtherAnimation(5);
                }
                else
                {
                    doingAnyOrderAndCannotStop = -1;
                }

            }
            else
            {
                doingAnyOrderAndCannotStop = -1;
            }
        }
        else
        {
            doingAnyOrderAndCannotStop = -1;
        }
    }
    /// <summary>
    /// Shoots my target as order.
    /// </summary>
    void shootMyTargetAsOrder()
    {
        // When the squad could act, order 1 plays nothing and its code stays set. Unlike orders 0,
        // 2, 3, 4 and 6, it does not stop checkForAnyOrder from replacing it.
        if (squadAnimator.GetBool("CanHit"))
        {
            if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("BayonetTakking"))
            {
                if (!squadAnimator.GetCurrentAnimatorStateInfo(0).IsName("BayonetAttack"))
                {

                }
                else
                {
                    doingAnyOrderAndCannotStop = -1;
                }

            }
            else
            {
                doingAnyOrderAndCannotStop = -1;
            }
        }
        else
        {
            doingAnyOrderAndCannotStop = -1;
        }
    }
    /// <summary>
    /// Stucks the on order check.
    /// </summary>
    /// <returns>The on order check.</returns>
    IEnumerator stuckOnOrderCheck()
    {
        // Ends whichever order is current after 20 s. Each new order restarts this timer through
        // setStuckOrderChecker.
        yield return orderMasTime;
        if (doingAnyOrderAndCannotStop != -1)
        {
            orderFinished(doingAnyOrderAndCannotStop);
        }

    }
    /// <summary>
    /// Sets the stuck order checker.
    /// </summary>
    void setStuckOrderChecker()
    {
        StopCoroutine("stuckOnOrderCheck");
        StartCoroutine("stuckOnOrderCheck");
    }
    public void SoundFnCall(int type)
    {
        // Type 0 sends sound code 8; any other type sends 11.
        if (type == 0)
        {
            smEventDelegate8(8);
        }
        else
        {
            smEventDelegate8(11);
        }
    }
    public void checkForAnyOrder()
    {
        // Counts down one per call and acts only when the count hits exactly 0, then redraws 0–29
        // once the count is at or below zero. A redraw of 0 goes to −1 on the next call and is
        // redrawn, so that roll starts nothing.
        delayInOrderPerform -=1;
        if (delayInOrderPerform==0&&doingAnyOrderAndCannotStop != 6 && doingAnyOrderAndCannotStop != 2 && doingAnyOrderAndCannotStop != 3 && doingAnyOrderAndCannotStop != 4 && doingAnyOrderAndCannotStop != 0 && myOrders.Count > 0 && isRateBiting == false)
        {

            // The order is rotated to the back rather than removed, so it stays queued until
            // orderFinished removes it. With several orders queued, they are tried in turn.
            doingAnyOrderAndCannotStop = myOrders.Dequeue();
            myOrders.Enqueue(doingAnyOrderAndCannotStop);
            if (gameObject.activeSelf)
            {
                setStuckOrderChecker();
            }

            if (doingAnyOrderAndCannotStop == 4 || doingAnyOrderAndCannotStop == 3 || doingAnyOrderAndCannotStop == 0)
            {
                performOrder();

            }
            else if (doingAnyOrderAndCannotStop == 2)
            {
                checkCanTakeBayonet();

            }
            else if (doingAnyOrderAndCannotStop == 1)
            {

                shootMyTargetAsOrder();

            }
            else if (doingAnyOrderAndCannotStop == 6)
            {

                // Order 6 starts mask removal only once removeMask has set maskStatus to 3.
                if (maskStatus == 3)
                {
                    StopCoroutine("removeMaskAnimation");
                    StartCoroutine("removeMaskAnimation");
                }

            }

        }
        if (delayInOrderPerform <= 0)
        {
            delayInOrderPerform = Random.Range(0,30);
        }
    }
    /// <summary>
    /// Removes the mask animation.
    /// </summary>
    /// <returns>The mask animation.</returns>
    IEnumerator removeMaskAnimation()
    {
        // Plays the removal trigger with the worn mask shown, then after 0.5 s changes the other
        // object of the pair.
        maskStatus = 4;
        playOtherAnimation(7);
        if (maskIndex == 1)
        {
            maskObj[1].SetActive(true);
        }
        if (maskIndex == 2)
        {
            maskObj[3].SetActive(true);
        }
        yield return maskRemoveTime;
        if (maskIndex == 1)
        {
            maskObj[0].SetActive(false);
        }
        if (maskIndex == 2)
        {
            maskObj[2].SetActive(true);
        }
    }
	/// <summary>
	/// Removes the mask.
	/// </summary>
	/// <returns>The mask.</returns>
    IEnumerator removeMask()
    {
        // Swaps the maskIndex pair, waits three reload waits (1.5 × ReloadTime, so 7.5 s for 5),
        // then allows and queues order 6.
        if (maskIndex == 1)
        {
            maskObj[0].SetActive(true);
            maskObj[1].SetActive(false);

        }
        else if (maskIndex == 2)
        {
            maskObj[2].SetActive(true);
            maskObj[3].SetActive(false);
        }
        for (int loop = 0; loop < 3; loop++)
        {
            yield return timeForReload;
        }
        maskStatus = 3;
        takeOrderFromPlayer(6);
    }

    /// <summary>
    /// Orders the finished.
    /// </summary>
    /// <param name="orderNo">Order no.</param>
    void orderFinished(int orderNo)
    {
        // The side effects depend on the current order: order 4 starts mask removal and order 0
        // ends cover. Removal from the queue uses orderNo and deletes every copy while keeping the
        // others in their order.
        if (doingAnyOrderAndCannotStop == 4)
        {
            maskStatus = 2;

            StopCoroutine("removeMask");
            StartCoroutine("removeMask");
        }
        else if (doingAnyOrderAndCannotStop == 0)
        {
            coverOrder = false;
        }
        doingAnyOrderAndCannotStop = -1;
        int counter = myOrders.Count;
        while (counter > 0)
        {
            counter--;
            int tmpVal = myOrders.Dequeue();
            if (tmpVal != orderNo)
            {
                myOrders.Enqueue(tmpVal);
            }
        }
    }
    /// <summary>
    /// Takes the order from player.
    /// </summary>
    /// <param name="action">Action.</param>
    public void takeOrderFromPlayer(int action)
    {
        // One full rotation checks for the code without changing the queue order; the code is
        // appended only if it was absent.
        bool containOrder = true;
        int counter = myOrders.Count;
        while (counter > 0)
        {

            counter--;
            int tmpVal = myOrders.Dequeue();
            if (tmpVal == action)
            {

                containOrder = false;
            }
            myOrders.Enqueue(tmpVal);
        }
        if (containOrder)
        {
            myOrders.Enqueue(action);
        }



    }
    /// <summary>
    /// Animations the event call.
    /// </summary>
    /// <param name="option">Option.</param>
    public void animationEventCall(int option)
    {
        // Option 0 restarts reloadTime for guns 3 and 13 and ends rat-biting. Options 2–5 finish
        // orders 0, 2, 3 and 4, and option 9 hides every mask and finishes order 6.
        if (option == 0)
        {
            if (smGunIndex == 3 || smGunIndex == 13)
            {
                StopCoroutine(reloadTime());
                StartCoroutine(reloadTime());
            }
            isRateBiting = false;

        }
        else if (option == 1)
        {
            //do nothing
        }
        else if (option == 2)
        {
            orderFinished(0);

        }
        else if (option == 3)
        {
            orderFinished(2);
        }
        else if (option == 4)
        {
            orderFinished(3);
        }
        else if (option == 5)
        {
            orderFinished(4);
        }
        else if (option == 7)
        {
            // Option 7 hides the grenade and sends code 5; option 8 sends code 6.
            grenadeObj.SetActive(false);
            smEventDelegate1(BehaviorCount, 5);

        }
        else if (option == 8)
        {
            smEventDelegate1(BehaviorCount, 6);

        }
        else if (option == 9)
        {
            maskObj[0].SetActive(false);
            maskObj[1].SetActive(false);
            maskObj[2].SetActive(false);
            maskObj[3].SetActive(false);
            orderFinished(6);

        }
	}

	/// <summary>
	/// Bayonets the attack end.
	/// </summary>
    public void BayonetAttackEnd()
    {
        // Notifies the controller, then clears the bayonet state, re-enables hits and returns to
        // Idle.
        smEventDelegate11(getMyIndex(), BehaviorCount);
        IsBayonetAttack = false;
        squadAnimator.SetBool("CanHit", true);
        squadAnimator.SetBool("MyTarget", false);
        isReloadStart = false;
        isMauerShoot = false;
        CancelInvoke("MauserShootFnMiss");
        playAnimation(1, "Idle");
    }
    /// <summary>
    /// Creates the object for sm.
    /// </summary>
    /// <returns>The object for sm.</returns>
    /// <param name="objName">Object name.</param>
    public GameObject createObjforSM(string objName)
    {

        // Loads a prefab from a Resources path and clones it; a path with no prefab makes
        // Resources.Load return null and Instantiate throw.
        return Instantiate(Resources.Load(objName, typeof(GameObject))) as GameObject;
    }
    /// <summary>
    /// Sets the squad values.
    /// </summary>
    /// <param name="gunIndex">Gun index.</param>
    /// <param name="healthValue">Health value.</param>
    /// <param name="reloadTime">Reload time.</param>
    /// <param name="gunaudio">Gunaudio.</param>
    /// <param name="index">Index.</param>
    /// <param name="smOriginalIndex">Sm original index.</param>
    /// <param name="ROF">ROF.</param>
    /// <param name="reloadSpeed">Reload speed.</param>
    /// <param name="gunTip">Gun tip.</param>
    /// <param name="ClipSize">Clip size.</param>
    /// <param name="Damage">Damage.</param>
    /// <param name="behaviorCount">Behavior count.</param>
    /// <param name="pistolIndex">Pistol index.</param>
    /// <param name="bayonetIndex">Bayonet index.</param>
    public void setSquadValues(int gunIndex, float healthValue, float reloadTime, AudioSource gunaudio, float index, int smOriginalIndex, float ROF, float reloadSpeed, Transform gunTip, float ClipSize, float Damage, int behaviorCount, float pistolIndex, float bayonetIndex, float pistolROF)
    {
        smGunIndex = gunIndex;
        gunShootSound = gunaudio;
        startHealth = healthValue;
        // Health is set before reSetSquad and the StartAnim trigger because playAnimation plays
        // nothing while health is zero or below.
        myhealth = healthValue;

        ReloadTime = reloadTime;
        // Rebuilt here because the reload time has changed; Start builds it the same way, so
        // either call order gives the same wait.
        timeForReload = new WaitForSeconds(ReloadTime / 2);
        maskIndex = index;
        smIndex = smOriginalIndex;
        reSetSquad();
        squadAnimator.SetFloat("PistolROF", pistolROF);
        squadAnimator.SetFloat("ReloadSpeed", reloadSpeed);
        squadAnimator.SetFloat("ROF", ROF);
        gunTipPosition = gunTip;
        smGunClipSize = ClipSize;
        shotGunDamage = Damage;
        BehaviorCount = behaviorCount;

        // Any pistol or bayonet index above zero marks a secondary weapon.
        if (pistolIndex > 0 || bayonetIndex > 0)
        {
            isSecondaryWepon = true;
        }

        // Pistol 1 selects blend 0 and shoot type 0; pistol 4 selects 1 and 0.6. Other indices
        // leave both parameters unchanged.
        if (pistolIndex == 1)
        {
            squadAnimator.SetFloat("PistolIndex", 0);
            squadAnimator.SetFloat("pistolShootType", 0);
        }
        else
        {

            if (pistolIndex == 4)
            {
                squadAnimator.SetFloat("PistolIndex", 1f);
                squadAnimator.SetFloat("pistolShootType", 0.6f);
            }

        }

        pistolindexNo = pistolIndex;
        playAnimation(1, "StartAnim");
        if (maskIndex == 2)
        {
            maskObj[2].SetActive(true);
            maskObj[3].SetActive(false);
        }
        // LOD above 3 shows every killing-hit effect, LOD 2–3 every third and lower levels every
        // fourth.
        if (PlayerPrefs.GetInt("LODLevel") > 3)
        {
            lodShootCount = 0;
        }
        else if (PlayerPrefs.GetInt("LODLevel") > 1)
        {
            lodShootCount =2;
        }
        else
        {
            lodShootCount =3;
        }
    }
    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {

        // Caches the Animators and the reused waits. The shot delay is drawn once here (0.3–1 s),
        // so each squad keeps its own fixed delay, and the order countdown starts at a random
        // point so squads do not act in step.
        sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();
        getSMCtrl();
        squadAnimator = GetComponent<Animator>();
        timeForReload = new WaitForSeconds(ReloadTime / 2);
        maskRemoveTime = new WaitForSeconds(.5f);
        float startTime = Random.Range(.3f, 1f);
        startShootAfterDelay = new WaitForSeconds(startTime);
        delayInOrderPerform = Random.Range(0, 30);
    }

    /// <summary>
    /// Updates the SM details.
    /// </summary>
    /// <param name="killCount">Kill count.</param>
    public void UpdateSMDetails(int killCount)
    {
        // Reports the squad's original index, current health and the given kill count.
        smEventDelegate2(smIndex, myhealth, killCount);
    }

	/// <summary>
	/// Shotguns the kill count.
	/// </summary>
    public void ShotGunKillCount()
    {
        // Code 4 reports a kill made with the multi-pellet gun.
        smEventDelegate1(BehaviorCount, 4);
    }
	/// <summary>
	/// Primaries the gun shoot angle change.
	/// </summary>
	/// <param name="value">Value.</param>
    public void primaryGunShootAngleChange(float value)
    {
        // Sets the aim blend directly, without the 0.6 cap that changeSmShootAngle applies.
        squadAnimator.SetFloat("Angle", value);
    }
	/// <summary>
	/// Restarts the next shoot timer.
	/// </summary>
    public void AimAnimEventCall()
    {
        // Restarts the NextShootStart timer at 1 s, replacing any pending longer one.
        CancelInvoke("NextShootStart");
        Invoke("NextShootStart", 1f);
    }
}
