/*
 * Runs one enemy: its health and death, hit reactions, health slider, and trigger handling for
 * tunnel breach, barbwire, fog, squad line and close-combat zones. setZEnValues has to run first,
 * because it sets gameStatus to 1, the health values, the targets, the slider delay and the
 * hit-effect throttle. Start caches both animators and GameCtrl. gameStatus 1 means live. Death or
 * reaching the tunnel sets it to 0, which blocks a second death or tunnel handling. The class
 * reports outward through four events: delegate1 through callEvent1Fun with function numbers 4 and
 * 6, delegate0 on death, delegate2 for throttled hit effects and delegate3 when waitForDeath is
 * set. It also calls GameCtrl for close combat and fog crossing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ZEnEvent : MonoBehaviour
{
    public Slider healthSlider;
    public Text EnemyHelathText;
    private GameCtrl gameCtrlScript;
    private EnemyCtrl enemyCtrlScript;
    private Transform targetLocation;
    private Transform gunEnd;
    private GameObject smCQCObject;
    /// <summary>
    /// Inverted bitmask for the raycast in rayCastHit, so the ray tests every layer except those
    /// whose bits are set in the number.
    /// </summary>
    private int layerMask = ~163844;
    /// <summary>
    /// Current health. Damage subtracts from it, and at 0 or below the enemy dies while gameStatus
    /// is 1.
    /// </summary>
    public float myhealth = 1f;
    /// <summary>
    /// Denominator for the slider ratio in healthInSlider; setZEnValues sets it equal to the
    /// starting health.
    /// </summary>
    private float startHealth = 1f;
    private Animator enemyAnimator;
    private Animator sliderAnimator;
    /// <summary>
    /// 1 while live, 0 after death or tunnel arrival. getZenDetails(1) returns it, and most trigger
    /// branches require 1.
    /// </summary>
    private int gameStatus;
    /// <summary>
    /// Type 10 takes the creeper branch: its name is parsed as "creeperN" and it gets no
    /// hit-reaction animation. Every other type is parsed as "shamblerN".
    /// </summary>
    private int enemyType;
    /// <summary>
    /// 1 while moving, set from the animator callbacks; 0 when stopped. The "hit" trigger only
    /// plays while this is 1, and getZenDetails(0) returns it.
    /// </summary>
    private int enMoveStatus;
    /// <summary>
    /// At 0, any Tunnel contact while live counts as a breach.
    /// </summary>
    private int gridNo;
    /// <summary>
    /// 0/1 flag. Once it is 1, hits play no caliber animation and later BarbWire triggers are
    /// ignored until resetThis.
    /// </summary>
    private int collidingBarwire;
    /// <summary>
    /// True for 3 seconds after a hit reaction, through Invoke("ResetHitReaction"), so rapid hits
    /// do not restart the reaction.
    /// </summary>
    private bool IsHotReaction;
    /// <summary>
    /// Set on entering a "cqc" zone. It blocks hit reactions and resuming movement, and on death it
    /// makes Damage report CQCEnemyDead.
    /// </summary>
    private bool IsCqcCall;
    private bool isBayonetCQCStart;
    private bool isPistolCQC;
    /// <summary>
    /// Squad slot 0–7, taken from the "SquadN" zone name.
    /// </summary>
    private int CQCSMNo;
    private int CQCAttackNo;
    /// <summary>
    /// Child named "LegColider", disabled in playAnimation and re-enabled by attackHit on the final
    /// attack.
    /// </summary>
    private GameObject legCollider;
    private bool isEnemyInTunnel;
    private bool isCollideLine;
    /// <summary>
    /// Both start true and are refreshed by rayCastHit. A Tunnel contact ends the enemy when either
    /// is true, and the close-combat branches need ISSquadKilled false.
    /// </summary>
    private bool ISSquadKilled = true;
    private bool ISSquadUnKnown = true;
    /// <summary>
    /// Cached one-second WaitForSeconds, created in setZEnValues and used as the slider hide delay.
    /// </summary>
    private WaitForSeconds timeForReload;
    /// <summary>
    /// Incremented on each resetThis, counting how many times this enemy has been reset.
    /// </summary>
    public int countGenerateCount;
    /// <summary>
    /// When true, delegate3 is raised once the enemy dies or reaches the tunnel; no null check is
    /// made, so it needs a subscriber.
    /// </summary>
    private bool waitForDeath;
    /// <summary>
    /// The Fog trigger acts only while this is false. setZEnValues, resetThis and the trigger
    /// itself all set it to true.
    /// </summary>
    public bool isHitFog = true;    

    /// <summary>
    /// Raised on death with the death position, the layer-0 animator state, the enemy type,
    /// Vector3.zero as direction and damageBy as kill type.
    /// </summary>
    public delegate void ZenEventDelegate0(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir,int typeOfKill);//For POEReplacement

    /// <summary>
    /// Returns a GameObject; callEvent1Fun passes the result back, or null when no handler is
    /// attached.
    /// </summary>
    public delegate GameObject ZenEventDelegate1(int functionNo,int index,int action,int status);//For spawn index position
    public delegate void ZenEventDelegate2(Vector3 pointToShow, string tagName, Transform parent, int caliberType);
    public delegate void ZenEventDelegate3();
    
    public event ZenEventDelegate0 zEnEventDelegate0;//For POEReplacement
    public event ZenEventDelegate1 zEnEventDelegate1;//For spawn index position
    public event ZenEventDelegate2 zEnEventDelegate2;
    public event ZenEventDelegate3 zEnEventDelegate3;
    /// <summary>
    /// Counts non-lethal hits. Once it exceeds lodShootCount, delegate2 fires and the count resets.
    /// With lodShootCount 3, the fourth hit fires (1, 2, 3, 4 &gt; 3); with 0, every hit fires.
    /// </summary>
    int ShootCount = 0; //To trigger functions every 5 shoot by LOD
    //To trigger every 5 shoot by LOD level 0
    int lodShootCount = 5; 

    //------------------------------------------- Reset on Death ----------------------------------------------//
    public void resetThis()
    {
        // Restores per-life state but leaves gameStatus at 0, so setZEnValues is needed before
        // this enemy can take lethal damage or breach again.
        isEnemyInTunnel = false;
        enMoveStatus = 0;
        collidingBarwire = 0;
        myhealth = startHealth;
        // Turns gravity off and makes the body kinematic again, undoing the fall that
        // zEnCallFromAnimator(0) starts.
        changeRigdBody(false);
        IsHotReaction = false;
        IsCqcCall = false;
        isPistolCQC = false;
        isBayonetCQCStart = false;
        ISSquadKilled = true;
        ISSquadUnKnown = true;
        // 11 is one above the 10 that healthInSlider sets at full health.
        healthSlider.value = 11;
        isCollideLine = false;
        isHitFog = true;
        countGenerateCount += 1;
    }
    //------------------------------------------ Enemy Animator Control ---------------------------------------//
    //To make the creepers fall
    void changeRigdBody(bool gravity)
    {
        // Needs a Rigidbody on this object. Gravity on also makes the body non-kinematic so
        // physics moves it; gravity off makes it kinematic.
        Rigidbody rgd = gameObject.GetComponent<Rigidbody>();
        rgd.useGravity = gravity;
        rgd.isKinematic = !gravity;
    }

    void playAnimation(int animation)
    {
        #region Set start
        // Starts the attack animation and stops movement, then finds the "LegColider" child,
        // disables it and keeps it for attackHit.
        enemyAnimator.SetTrigger("Attack");
        enMoveStatus = 0;
        Transform[] colTrans = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in colTrans)
        {
            if (child.name == "LegColider")
            {
                child.gameObject.SetActive(false);
                legCollider = child.gameObject;
            }

        }
        #endregion
        if (enemyAnimator && animation == 2)//special attack
        {
            enemyAnimator.SetTrigger("Attack");
        }
    }
    //-------------------------------------Enemy Slide Func,Control
    IEnumerator hideSliderAfterDelay()
    {
        // Waits timeForReload, then hides the slider only if the enemy is still active, so a
        // deactivated enemy is left alone.
        yield return timeForReload;
        if (gameObject.activeSelf) {
            sliderAnimator.SetTrigger("HideSlider");
        }        
    }
    public void showSlider()
    {
        // sliderAnimator is null until Start runs. When layer 0 is already in "EnemySlider", the
        // show trigger and timer restart are skipped.
        if (gameObject.activeSelf && sliderAnimator != null) {
            if (!sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider"))
            {
                sliderAnimator.SetTrigger("ShowSlider");
                StopCoroutine(hideSliderAfterDelay());
                StartCoroutine(hideSliderAfterDelay());
            }
        }
    }
    void healthInSlider()
    {
        showSlider();
        // Health becomes a 0–10 integer: with startHealth 50 and myhealth 23, tmp is 4.6 and the
        // slider gets 4. With myhealth 2, tmp is 0.4, which truncates to 0 but is raised to 1.
        // Negative health is clamped to 0.
        float tmp = (myhealth / startHealth)*10;
        healthSlider.value = (int)tmp;
        if (tmp < 1 && tmp > 0) { healthSlider.value = 1; }//Not to show to 0 if enemy slightly has health
        if (healthSlider.value < 0) { healthSlider.value = 0; }
    }
    public float DamageShow()
    {
        return myhealth;
    }
    //------------------------------------------ When Attacked ---------------------------------------//

    public float Damage(float health, Vector3 hitDir, int damageBy, Vector3 hitPoint)
    {
        #region Damage check part for Mission 1
        // Both branches share the same death steps: report CQC death if engaged, deactivate, set
        // gameStatus to 0, raise delegate3 if waitForDeath, parse the number from the name
        // ("creeper12" gives 12; any other text makes int.Parse throw), send function 6, then
        // raise delegate0. Both return the remaining health.
        if (enemyType == 10)
        {
            myhealth -= health;
            //--For Damage Show
            healthInSlider();
            EnemyHelathText.text = myhealth.ToString();
            // The gameStatus check means a lethal hit after death only lowers health further and
            // takes the hit-effect path.
            if (myhealth <= 0 && gameStatus == 1)
            {

                //----To call the CQC dead
                if (IsCqcCall)
                {
                    gameCtrlScript.CQCEnemyDead(CQCSMNo);
                }
                //----
                gameObject.SetActive(false);
                gameStatus = 0;
                string index = "0";
                if (waitForDeath) { zEnEventDelegate3(); }
                index = gameObject.name.Replace("creeper", string.Empty);
                callEvent1Fun(6, int.Parse(index), enemyType, 0);//To refresh the displayed enemy for Enemy Couner
                zEnEventDelegate0(gameObject.transform.position, enemyAnimator.GetCurrentAnimatorStateInfo(0), enemyType, Vector3.zero, damageBy);
                return myhealth;
            }
            else
            {
                // damageBy 1000 skips the hit-effect throttle, so no hit effect is shown.
                if (damageBy != 1000)//DamageBy 1000 is a special case of dieing Without Hit
                {
                    //For LOD Effect - Slows down Show respect to LOD Efeect - It is between 5-1
                    ShootCount++;
                    if (ShootCount > lodShootCount) 
                    {
                        ShootCount = 0;
                        zEnEventDelegate2(hitPoint, "EnemyObj", gameObject.transform, damageBy);
                    }
                }
                return myhealth;
            }
        }
        #endregion
        #region Damage check part for Mission 2,3,4
        else
        {
            // Play damage reaction if not already playing
            if (enemyAnimator != null && IsHotReaction == false && IsCqcCall == false)
            {
                IsHotReaction = true;

                if (collidingBarwire == 0)
                {
                    // damageBy 10 sets the shotgun Caliber value; any other value sets Caliber 1.
                    if (damageBy == 10)
                    {
                        //shotgun
                        if (UnityEngine.Random.Range(0, 2) == 0) { enemyAnimator.SetFloat("Caliber", 0); }
                        else { enemyAnimator.SetFloat("Caliber", 0.5f); }
                        enemyAnimator.SetFloat("Caliber", 0);
                        if (enMoveStatus == 1)
                        {
                            enemyAnimator.SetTrigger("hit");
                        }
                    }
                    else
                    {
                        //rifle
                        enemyAnimator.SetFloat("Caliber", 1);
                        if (enMoveStatus == 1)
                        {
                            enemyAnimator.SetTrigger("hit");
                        }
                    }
                }
                // Clears IsHotReaction after 3 seconds so the next hit can react again.
                Invoke("ResetHitReaction", 3);
                enMoveStatus = 0;
            }
            myhealth -= health;
            //--For Damage Show
            healthInSlider();
            EnemyHelathText.text = myhealth.ToString();
            if (myhealth <= 0 && gameStatus == 1)
            {
                //----To call the CQC dead
                if (IsCqcCall)
                {
                    gameCtrlScript.CQCEnemyDead(CQCSMNo);
                }
                //----
                gameObject.SetActive(false);
                gameStatus = 0;
                string index = "0";
                // Shamblers are numbered by "shamblerN" names, and N is passed as the index for
                // function 6.
                index = gameObject.name.Replace("shambler", string.Empty);
                if (waitForDeath) { zEnEventDelegate3(); }
                callEvent1Fun(6, int.Parse(index), enemyType, 0);//To refresh the displayed enemy for Enemy Couner
                if (gameObject)
                {
                    zEnEventDelegate0(gameObject.transform.position, enemyAnimator.GetCurrentAnimatorStateInfo(0), enemyType, Vector3.zero, damageBy);
                }
                return myhealth;
            }
            else
            {
                if (damageBy != 1000) {
                    //For LOD Effect - Slow Show respect to LOD Efeect - It is between 5-1
                    ShootCount++;
                    if (ShootCount > lodShootCount)
                    {
                        ShootCount = 0;
                        zEnEventDelegate2(hitPoint, "EnemyObj", gameObject.transform, damageBy);
                    }
                }
                return myhealth;
            }
        }
        #endregion
    }
    
    void ResetHitReaction()
    {
        IsHotReaction = false;
    }
    //---------------------------------------- Call Normally --------------------------------------------//
    public int getZenDetails(int action)
    {
        // Action 0 returns the movement state and action 1 the game state; any other value returns
        // 0.
        if(action == 0)
        {
            return enMoveStatus;
        }
        else if(action == 1)
        {
            return gameStatus;
        }
        return 0;
    }

    public void zEnCallFromAnimator(int action)
    {
        //---------------Called From Shambler---------------
        if (action == 0)
        {
            // Animator callback. Action 0 starts physics and movement unless the enemy is in close
            // combat. Action 1 counts as tunnel arrival, but only while the enemy is live.
            if (!IsCqcCall)
            {
                changeRigdBody(true);
                enMoveStatus = 1;
            }
        }
        //---------------Called From From Ent_WaitingToquest,Ent_hmwait----------------
        else if (action == 1)
        {
            if (gameStatus == 1)
            {
                if (waitForDeath) { zEnEventDelegate3(); }
                // Function 4 with index 2 and the enemy type is raised before the enemy is
                // deactivated.
                callEvent1Fun(4, 2, enemyType, 0);//Trigger Breach Tunnel if need
                enemyReachedtunel();
            }
        }
        //---------------Call From Shambler,AgroEnemy After FallDamage----------------
        else if (action == 2)
        {
        }

    }
    //------------------------------------- Initial Commands -------------------------------------//
    public void setZEnValues(float healthValue, int typeOfEnemy, int currentGrid, Transform target, Transform gunPoss,float health,bool waitForDeathTemp)
    {
        // Sets health and startHealth from health, so the slider starts at full. Setting
        // gameStatus to 1 makes the enemy live.
        waitForDeath = waitForDeathTemp;
        isHitFog = true;
        myhealth = health;
        startHealth = myhealth;
        enemyType = typeOfEnemy;
        gameStatus = 1;
        gridNo = currentGrid;
        targetLocation = target;
        gunEnd = gunPoss;
        EnemyHelathText.text = myhealth.ToString();
        timeForReload = new WaitForSeconds(1);
        // PlayerPrefs.GetInt gives 0 for a missing "LODLevel", so the default is the 5-hit
        // throttle; 2–3 gives 3, and above 3 gives 0.
        if (PlayerPrefs.GetInt("LODLevel") > 3) { lodShootCount = 0; }//No need to call lod - if Ultra Setting
        else if(PlayerPrefs.GetInt("LODLevel") > 1) { lodShootCount = 3; }//LOD med
        else { lodShootCount = 5; }//LOD low
    }

    public void callZEnAnimation(int action)
    {
        //--------At the end of enters to the tunnel call, At the enter of entire model fall from creeper call
        if (action == 2)
        {
            // Action 2 plays the attack and stops movement; action 0 freezes the animator by
            // setting its speed to 0.
            enemyAnimator.SetTrigger("Attack");
            enMoveStatus = 0;
            playAnimation(2);
        }
        //---------------Called From Shambler---------------
        if(action == 0)
        {
            if (enemyAnimator)
            {
                enemyAnimator.speed = 0;
            }
        }
    }

    GameObject callEvent1Fun(int functionNo,int index, int action,int status)
    {
        // The null check lets this run with no handler attached; callers then get null.
        if(zEnEventDelegate1 != null)
        {
            return zEnEventDelegate1(functionNo,index, action, status);
        }
        return null;
    }
    
    //---------------------------------- Zen Events -------------------------------//
    void diasableEnemy()//needed
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same bookkeeping as death (gameStatus 0 and function 6 with the number parsed from the name)
    /// but without delegate0.
    /// </summary>
    void enemyReachedtunel()
    {
        gameObject.SetActive(false);
        if (enemyType == 10)
        {
            gameStatus = 0;
            string index = "0";
            index = gameObject.name.Replace("creeper", string.Empty);
            callEvent1Fun(6, int.Parse(index), enemyType, 0);//To refresh the displayed enemy for Enemy Couner
        }
        else
        {
            gameStatus = 0;
            string index = "0";
            index = gameObject.name.Replace("shambler", string.Empty);
            callEvent1Fun(6, int.Parse(index), enemyType, 0);//To refresh the displayed enemy for Enemy Couner
        }
    }
    IEnumerator LineColliderActivate()//For line Collider Show
    {
        // After 0.3 seconds, the SquadLine trigger may fire again.
        yield return new WaitForSeconds(0.3f);
        isCollideLine = false;
    }
    //-------------------------- Enemy Trigger Enter ---------------------//
    void OnTriggerEnter(Collider other)
    {
        //---------- Breach Event
        if (gameStatus == 1 && other.tag == "Tunnel" && gridNo == 0)//BreachTrigger && Already Not Reached
        {
            gameStatus = 0;
            if (waitForDeath) { zEnEventDelegate3(); }
            // A breach passes 1000 as the action, while the second tunnel branch passes the enemy
            // type.
            callEvent1Fun(4, 2,1000, 0);
            isEnemyInTunnel = true;
            enemyReachedtunel();//Destroy THe Enemy
        }
        //---------- Tunnel reached while the squad is down or unknown
        else if (gameStatus == 1 && other.tag == "Tunnel" && (ISSquadKilled || ISSquadUnKnown) && !isEnemyInTunnel)
        {
            if (waitForDeath) { zEnEventDelegate3(); }
            callEvent1Fun(4, 2, enemyType, 0);
            isEnemyInTunnel = true;
            enemyReachedtunel();
        }
        //---------- Barbwire
        else if (other.tag == "TankBlocker")
        {
            // Tank blockers and barbwire react even when gameStatus is 0.
            enemyAnimator.SetTrigger("TankBlocker");
        }
        else if (other.tag == "BarbWire" && collidingBarwire == 0)
        {
            if(enemyAnimator == null)
            {
                // Fetched lazily in case this trigger arrives before Start has cached the
                // animator.
                enemyAnimator = GetComponent<Animator>();
            }
            enemyAnimator.SetTrigger("BarbWire");
            enMoveStatus = 0;
            collidingBarwire = 1;
        }
        //---------- Fog Trigger
        else if (gameStatus == 1 && other.tag == "Fog" && isHitFog == false)
        {
            isHitFog = true;
            //---To Cross the Fog layer
            if (gameCtrlScript == null) { gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl)); }
            gameCtrlScript.crossFogLayer();
            //---
        }
        //---------- Line collider
        else if (gameStatus == 1 && other.tag == "SquadLine" && isCollideLine == false)
        {
            isCollideLine = true;
            // Started by name so that StopCoroutine by name can cancel a pending timer before it
            // restarts.
            StopCoroutine("LineColliderActivate");
            StartCoroutine("LineColliderActivate");
            //---To Cross the Fog layer
            if (gameCtrlScript == null) { gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl)); }
            gameCtrlScript.crossFogLayer();
            //---            
        }

        //------------------------------- Reached the CQC zone
        if (gameStatus == 1 && other.tag == "cqc" && IsCqcCall == false)
        {
            // The zone name "SquadN" picks slot N, and names outside Squad0–Squad7 are ignored.
            // rayCastHit runs first to refresh ISSquadKilled and smCQCObject. Only when a squad
            // member was hit does the enemy attack, enter close combat and call CqcFunctionCall
            // with mode 9 for type 10 or mode 10 otherwise.
            switch(other.gameObject.name)
            {
                case "Squad7":
                    rayCastHit();
                    if(!ISSquadKilled) {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 7;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(7, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(7, gameObject, 10); }
                    }                    
                    break;
                case "Squad6":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 6;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(6, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(6, gameObject, 10); }
                    }
                    break;
                case "Squad5":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 5;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(5, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(5, gameObject, 10); }
                    }
                    break;
                case "Squad4":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 4;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(4, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(4, gameObject, 10); }
                    }
                    break;
                case "Squad3":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 3;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(3, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(3, gameObject, 10); }
                    }
                    break;
                case "Squad2":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 2;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(2, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(2, gameObject, 10); }
                    }
                    break;
                case "Squad1":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 1;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(1, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(1, gameObject, 10); }
                    }
                    break;
                case "Squad0":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        callZEnAnimation(2);
                        IsCqcCall = true;
                        enMoveStatus = 0;
                        CQCSMNo = 0;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(0, gameObject, 9); }
                        else { gameCtrlScript.CqcFunctionCall(0, gameObject, 10); }
                    }
                    break;
                default:
                    break;
            }
            
        }
        //------------------------------- For Bayonet push
        if (gameStatus == 1 && other.tag == "BayonetCQCStart" && isBayonetCQCStart == false)
        {
            // Bayonet zones send mode 102 for both enemy types and set only isBayonetCQCStart,
            // leaving IsCqcCall and movement unchanged.
            switch(other.gameObject.name)
            {
                case "Squad7":
                    rayCastHit();
                    if(!ISSquadKilled) {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(7, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(7, gameObject, 102); }
                    }
                    break;
                case "Squad6":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(6, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(6, gameObject, 102); }
                    }
                    break;
                case "Squad5":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(5, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(5, gameObject, 102); }
                    }
                    break;
                case "Squad4":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(4, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(4, gameObject, 102); }
                    }
                    break;
                case "Squad3":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(3, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(3, gameObject, 102); }
                    }
                    break;
                case "Squad2":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(2, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(2, gameObject, 102); }
                    }
                    break;
                case "Squad1":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(1, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(1, gameObject, 102); }
                    }
                    break;
                case "Squad0":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isBayonetCQCStart = true;
                        if (enemyType == 10) { gameCtrlScript.CqcFunctionCall(0, gameObject, 102); }
                        else { gameCtrlScript.CqcFunctionCall(0, gameObject, 102); }
                    }
                    break;
                default:
                    break;
            }

        }
        //------------------------------- Pistol CQCZone
        if (gameStatus == 1 && other.tag == "PistolCQC" && isPistolCQC == false)
        {
            // Pistol zones send mode 100 and record the slot in CQCSMNo but do not set IsCqcCall,
            // so dying afterwards sends no CQCEnemyDead.
            switch(other.gameObject.name)
            {
                case "Squad7":
                    rayCastHit();
                    if(!ISSquadKilled) {
                        isPistolCQC = true;
                        CQCSMNo = 7;
                        gameCtrlScript.CqcFunctionCall(7, gameObject, 100);
                    }
                    break;
                case "Squad6":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 6;
                        gameCtrlScript.CqcFunctionCall(6, gameObject, 100);
                    }
                    break;
                case "Squad5":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 5;
                        gameCtrlScript.CqcFunctionCall(5, gameObject, 100);
                    }
                    break;
                case "Squad4":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 4;
                        gameCtrlScript.CqcFunctionCall(4, gameObject, 100);
                    }
                    break;
                case "Squad3":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 3;
                        gameCtrlScript.CqcFunctionCall(3, gameObject, 100);
                    }
                    break;
                case "Squad2":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 2;
                        gameCtrlScript.CqcFunctionCall(2, gameObject, 100);
                    }
                    break;
                case "Squad1":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 1;
                        gameCtrlScript.CqcFunctionCall(1, gameObject, 100);
                    }
                    break;
                case "Squad0":
                    rayCastHit();
                    if (!ISSquadKilled)
                    {
                        isPistolCQC = true;
                        CQCSMNo = 0;
                        gameCtrlScript.CqcFunctionCall(0, gameObject, 100);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    //--------------------------  When CQC Animation Attacks -------------------
    public void attackSM()
    {
        // Public entry point that forwards to attackHit.
        attackHit();
    }
    void attackHit()
    {
        bool isAttack = false;
        // smCQCObject must already be set by a successful rayCastHit. Each call deals 5 damage to
        // the squad member.
        if (smCQCObject.active)
        {
            isAttack = true;
            SquadEvent smObj = smCQCObject.GetComponent<SquadEvent>();
            if (smObj != null)
            {
                // When the value returned by SquadEvent.Damage is 10 or less, the final attack
                // plays and the leg collider is re-enabled. Otherwise, if the squad member has
                // started its own close-combat animation, this enemy leaves close combat and
                // resumes moving.
                if (smObj.Damage(5, Vector3.zero, 0, true) <= 10)
                {
                    CQCAttackNo++;
                    if (legCollider)
                    {
                        legCollider.SetActive(true);
                    }
                    enemyAnimator.SetTrigger("FinalAttack");
                }
                else if (smObj.isCQCAnimStart)
                {
                    IsCqcCall = false;
                    enMoveStatus = 1;
                }
            }
        }
    }

    //------------------------  To find Soldier is not there And Attack -----------
    void rayCastHit()
    {

        // The ray runs from gunEnd toward targetLocation, up to 30 units, through layerMask.
        // Hitting a SquadEvent stores it and marks the squad alive. Hitting anything else marks it
        // killed. A miss leaves ISSquadKilled unchanged.
        ISSquadUnKnown = false;
        RaycastHit hit;
        Vector3 direction = targetLocation.position - gunEnd.position;
        // Draws a line in the editor Scene view only; it does not affect the cast.
        Debug.DrawRay(targetLocation.position, gunEnd.forward * 30, Color.red);
        if (Physics.Raycast(gunEnd.position, direction, out hit, 30f, layerMask))
        {
            SquadEvent smObj = hit.collider.GetComponent<SquadEvent>();
            if (smObj != null)
            {
                smCQCObject = hit.collider.gameObject;
                ISSquadKilled = false;
                if (smObj.isCQCAnimStart)
                {
                    ISSquadKilled = false;
                }
            }
            else
            {
                ISSquadKilled = true;
            }
        }
    }
    //---------------------------------- Activate enemy If Barbwire / Tank Blocker-------------------------//
    void OnCollisionExit(Collision collision)
    {
        if (collision.transform.gameObject.tag == "BarbWire")
        {
        }
        else if (collision.transform.gameObject.tag == "TankBlocker")
        {
        }
    }
    public void BarbWireKill()//Called from enemy animator
    {
        // Dealing myhealth + 100 leaves health at exactly -100 (40 becomes -100), so the hit is
        // lethal whenever the enemy is live; damageBy 3 is sent as the kill type.
        if (gameObject.activeSelf)
        {
            Damage(myhealth + 100, Vector3.zero, 3, Vector3.zero);
        }
    }
    public void TankBlockerFinishCall()
    {
    }
    void OnCollisionEnter(Collision collision)
    {
        // Only the first contact's collider is checked for barbwire. Barbwire contact stops
        // movement and sets the flag that suppresses hit animations.
        ContactPoint contact = collision.contacts[0];
        if (contact.otherCollider.tag == "BarbWire")
        {
            // Set movement status 0
            enMoveStatus = 0;
            collidingBarwire = 1;
        }
        else if (collision.transform.gameObject.tag == "TankBlocker")
        {
        }
        else if (collision.transform.gameObject.tag == "FloorBase")
        {
            // A 500-point hit on landing, lethal only if health is 500 or less.
            Damage(500f, Vector3.zero, 0, Vector3.zero);
        }
    }
    public void ShamblerMoveStatus()//Called From animator
    {
        // Animator callback that resumes movement unless the enemy is engaged in close combat.
        if (!IsCqcCall)
        {
            enMoveStatus = 1;
        }
    }

    //-------------------------- Initial calls -------------------//
    
    void Start()
    {
        // Caches the slider and enemy animators and GameCtrl, which the damage, slider and
        // close-combat code use.
        healthSlider.value = 11;
        sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();
        enemyAnimator = GetComponent<Animator>();
        gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl));
    }

    public void EnemyPossCheck(int type)
    {
        // EnemyCtrl is found on first use, then this enemy's position and the type are passed to
        // possShow.
        if (enemyCtrlScript == null) { enemyCtrlScript = (EnemyCtrl)FindObjectOfType(typeof(EnemyCtrl)); }
        enemyCtrlScript.possShow(this.transform.position, type);
    }
}
