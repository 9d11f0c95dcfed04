/*
 * Controls one flying enemy that picks a random target through StarVampireAdmin and flies toward
 * it. It switches lanes through portals on a timer or on meeting another vampire, and climbs over
 * barbed wire and tank blockers. Awake schedules a health reset at 1 second and Start schedules
 * setup at 1.2 seconds; Update does nothing until setup has set initIsDone. Near the target the
 * repeating lane switch is cancelled, the enemy descends and attacks, and squad targets get a
 * close-combat call through GameCtrl. Damage drives the health slider and text. Death turns the
 * body into a ragdoll, reports to EnemyCtrl and hides the object.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Assets.Ixleria_enemy.AI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flags isDead, hiden and isAttacking decide each frame whether the enemy flies, switches lanes or
/// attacks.
/// </summary>
public class StarVampireController : MonoBehaviour
{
    private Animator camShake;

    #region Start_Values
    /// <summary>
    /// Cruising height the enemy descends back to; AttackStart lowers it to 1.9, and lane switches
    /// place the enemy 0.5 above it.
    /// </summary>
    private float yValue = 2.5f;
    /// <summary>
    /// Serves both as the distance to the target at which lane switching stops and as the z margin
    /// used when placing the enemy after a switch.
    /// </summary>
    private float zOffSet = 5f;
    /// <summary>
    /// Read once when the repeating lane switch is scheduled, so later changes do not alter the
    /// period.
    /// </summary>
    public float floatLineSwitchingTimeGap = 1f;
    /// <summary>
    /// The z position at Start, used as one bound of the random z after a lane switch.
    /// </summary>
    private float startZValue;
    /// <summary>
    /// 1 while alive; Damage sets it to 0 on death so the death sequence runs only once.
    /// </summary>
    private int movestatus = 1;
    /// <summary>
    /// 1 until the enemy dies or reaches a tunnel; the tunnel report and LastMovement both require
    /// 1.
    /// </summary>
    int statusInGame = 1;
    private Transform whichSM;
    /// <summary>
    /// One cached wait of 2.5 seconds, reused by every slider-hide coroutine.
    /// </summary>
    WaitForSeconds timeForReload = new WaitForSeconds(2.5f);
    public GameObject bloodEffect;
    public Text EnemyHelathText;
    #endregion Start_Values
    #region OBJECTS
    private StarVampireAdmin admin;
    private Transform mainPlayer;
    private Vector3 myIntialPos;
    #endregion OBJECTS

    #region VALUES

    private float health;
    private float startHealth;
    /// <summary>
    /// Zero vector passed as the hit point when SquadDead damages the target.
    /// </summary>
    Vector3 temp = new Vector3(0, 0, 0);

    #endregion VALUES


    #region GAMEOBJECTS
    EnemyCtrl enemyCtrlScript;
    GameCtrl ctrlScript;
    public Slider healthSlider;
    private Animator sliderAnimator;

    /// <summary>
    /// //////CQC VARIABLES
    /// </summary>
    bool isAttackEnd;
    bool isAttackStart;
    BoxCollider m_Collider;

    bool isCQCStart;

    #endregion GAMEOBJECTS

    #region GameObjectFindingFunction

    /// <summary>
    /// Needs an object tagged "EnemyCtrl" with a GameCtrl component and an assigned healthSlider
    /// with an Animator, or this throws.
    /// </summary>
    private void Awake()
    {
        GameObject ctrlObj = GameObject.FindWithTag("EnemyCtrl");
        ctrlScript = ctrlObj.GetComponent<GameCtrl>();
        sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();
        Invoke("HealthReset", 1.0f);
    }
    /// <summary>
    /// Runs 1 second after Awake and sets health to 10, replacing any value that gameValuesSet gave
    /// before then.
    /// </summary>
    void HealthReset()
    {
        health = 10.0f;
        startHealth = health;
        EnemyHelathText.text = health.ToString();
    }
    /// <summary>
    /// values[0] becomes both current and starting health; startHealth is the denominator of the
    /// slider ratio.
    /// </summary>
    public void gameValuesSet(float[] values, bool waitfordeathTemp)
    {
        waitforDeath = waitfordeathTemp;
        health = values[0];
        startHealth = values[0];
        EnemyHelathText.text = health.ToString();

    }
    #endregion GameObjectFindingFunction

    #region Unity_Overriden_Functions
    // Use this for initialization.
    private void Start()
    {
        // The objects named "StarVampireController", "CamRootForShake" and "4P" must exist in the
        // scene, or these lookups throw.
        admin = GameObject.Find("StarVampireController").GetComponent<StarVampireAdmin>();
        camShake = GameObject.Find("CamRootForShake").GetComponent<Animator>();
        startZValue = transform.position.z;
        mainPlayer = GameObject.Find("4P").transform;
        // The 1.2 second delay lets setup run after the 1 second health reset.
        Invoke("StarVampireInit", 1.2f);
    }

    void StarVampireInit()
    {
        whichSM = admin.RandomSM();
        // The enemy takes the target's x and the cruising height but keeps its own z.
        this.transform.position = new Vector3(whichSM.position.x, yValue, this.transform.position.z);
        // The repeat period spans the switch gap plus the portal wait. With the defaults 1 + 1 a
        // lane switch is tried every 2 seconds, and DoIt skips it once attacking or while a switch
        // is still running.
        InvokeRepeating("DoIt", 1.0f, floatLineSwitchingTimeGap + portalTime);
        // Update stays idle until this is set.
        initIsDone = true;
    }

    #endregion Unity_Function_Override

    #region API_MEMBERS

    // this function sends the Gameobject of the vampire
    public GameObject sendEnObject()
    {
        return this.gameObject;
    }

    // this function sends the index taken from the vampire's name
    public int enObjName()
    {
        return getMyIndex();
    }

    /// <summary>
    /// Strips every "BOSE" from the object name and parses the rest, so "BOSE3" gives 3; any other
    /// leftover text makes int.Parse throw.
    /// </summary>
    int getMyIndex()
    {
        string name = this.gameObject.name.Replace("BOSE", string.Empty);
        return int.Parse(name);
    }

    #endregion API_MEMBERS

    #region STAR_VAMPIRE_LOGIC

    /// <summary>
    /// Blocker and barbed-wire triggers are ignored here. The first tunnel trigger while in game
    /// sets statusInGame to 0 and reports to EnemyCtrl.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (statusInGame == 1 && (other.tag == "TankBlocker" || other.tag == "BarbWire"))
        {

        }
        else if (statusInGame == 1 && other.tag == "Tunnel")
        {
            statusInGame = 0;
            if (enemyCtrlScript == null)
            {
                GameObject EnemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                enemyCtrlScript = EnemyCtrlObj.GetComponent<EnemyCtrl>();
            }
            enemyCtrlScript.enemyReachedTunnel(2, 1000);


        }
    }
    public float DamageShow()
    {
        return health;
    }

    /// <summary>
    /// Subtracts the damage, updates the slider and returns the remaining health. For example, 10
    /// health hit for 4 leaves 6. The first hit that reaches zero plays death, starts the ragdoll,
    /// schedules hiding and notifies EnemyCtrl and the sound script. Later hits still lower health
    /// and the text but run neither branch.
    /// </summary>
    public float Damage(float healthChange, int lastHit, Vector3 hitPoint, int gun_caliber)
    {
        health -= healthChange;
        healthInSlider();
        if (health <= 0 && movestatus == 1)
        {
            if (waitforDeath)
            {
                if (enemyCtrlScript == null)
                {
                    GameObject EnemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                    enemyCtrlScript = EnemyCtrlObj.GetComponent<EnemyCtrl>();
                }
                enemyCtrlScript.CheckWaitForEnemyCount();
            }
            death();
            ActiveRagDoll();
            movestatus = 0;
            statusInGame = 0;
            Invoke("getRagDollDetailsHide", 3.0f);
            sendMessageToCtrl();
            ctrlScript.CallSoundScript(9);
        }
        else if (movestatus == 1)
        {
            hit();
            if (enemyCtrlScript == null)
            {
                GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
            }
            // A gun_caliber of 1000 skips the hit effect.
            if (enemyCtrlScript && gun_caliber != 1000)
            {
                enemyCtrlScript.showEffectFromEnemy(hitPoint, "BoseObj", this.gameObject.transform, gun_caliber);
            }
        }
        EnemyHelathText.text = health.ToString();
        return health;
    }
    Rigidbody[] bodyArray;
    /// <summary>
    /// Turns on gravity for every rigidbody in the hierarchy and adds drag so the body falls
    /// slowly.
    /// </summary>
    void ActiveRagDoll()
    {
        bodyArray = this.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < bodyArray.Length; i++)
        {
            bodyArray[i].drag = 5f;
            bodyArray[i].useGravity = true;
        }
        this.GetComponent<Rigidbody>().useGravity = true;
    }

    /// <summary>
    /// Runs 3 seconds after death: stops every part and makes its colliders triggers so the body no
    /// longer blocks anything. It then hides the object 2 seconds later, 5 seconds after death in
    /// total.
    /// </summary>
    void getRagDollDetailsHide()
    {
        bodyArray = this.GetComponentsInChildren<Rigidbody>();
        this.GetComponent<Rigidbody>().useGravity = true;
        if (this.GetComponent<BoxCollider>())
            this.GetComponent<BoxCollider>().isTrigger = true;
        for (int i = 0; i < bodyArray.Length; i++)
        {
            bodyArray[i].drag = 5f;
            bodyArray[i].useGravity = true;
            bodyArray[i].velocity = Vector3.zero;
            if (bodyArray[i].GetComponent<BoxCollider>())
                bodyArray[i].GetComponent<BoxCollider>().isTrigger = true;
            if (bodyArray[i].GetComponent<CapsuleCollider>())
                bodyArray[i].GetComponent<CapsuleCollider>().isTrigger = true;
            if (bodyArray[i].GetComponent<SphereCollider>())
                bodyArray[i].GetComponent<SphereCollider>().isTrigger = true;

        }
        Invoke("HideObject", 2.0f);
    }

    void HideObject()
    {
        this.gameObject.SetActive(false);
    }
    public GameObject bloodEffectObj;
    public AudioSource SquadCtach;
    bool waitforDeath;
    bool initIsDone;
    bool hiden;
    // To Make the helth bar visible only for short period when damage happens
    IEnumerator hideSliderAfterDelay()
    {
        yield return timeForReload;
        if (this.gameObject.activeSelf)
        {
            sliderAnimator.SetTrigger("HideSlider");
        }
    }
    // To Activate the slider
    public void showSlider()
    {
        if (this.gameObject.activeSelf && sliderAnimator != null)
        {
            if (!sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider"))
            {
                sliderAnimator.SetTrigger("ShowSlider");
                StopCoroutine(hideSliderAfterDelay());
                StartCoroutine(hideSliderAfterDelay());
            }
        }
    }

    /// <summary>
    /// Looks up EnemyCtrl if needed and reports the kill 3 seconds later through callEffect.
    /// </summary>
    void sendMessageToCtrl()
    {
        if (enemyCtrlScript == null)
        {
            GameObject EnemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = EnemyCtrlObj.GetComponent<EnemyCtrl>();
        }
        if (enemyCtrlScript)
        {
            StartCoroutine(callEffect());
        }
    }
    IEnumerator callEffect()
    {
        yield return new WaitForSeconds(3f);
        enemyCtrlScript.killedAtIndex(0, 0, 2);
    }
    /// <summary>
    /// Maps health onto a 0 to 10 slider and truncates to whole steps. For example, 7.4 of 10 gives
    /// 7. 0.5 of 10 gives 0.5, which truncates to 0 and is then raised to 1, so a living enemy
    /// always shows one step. Negative health ends at 0.
    /// </summary>
    void healthInSlider()
    {
        showSlider();
        float tempSliderValue = (((float)health / (float)startHealth) * 10.0f);
        healthSlider.value = (float)(int)(tempSliderValue);
        if (tempSliderValue < 1.0f && tempSliderValue > 0)
        {
            healthSlider.value = 1f;
        }
        if (healthSlider.value < 0.0f)
        {
            healthSlider.value = 0.0f;
        }
    }


    /// <summary>
    /// Deals 1000 damage to the SquadEvent on the current target, if it has one.
    /// </summary>
    public void SquadDead()
    {
        SquadEvent sqad = whichSM.GetComponent<SquadEvent>();
        if (sqad != null)
        {
            if (sqad.Damage(1000f, temp, 0, true) <= 0)
            {
            }
        }
    }
    #endregion STAR_VAMPIRE_LOGIC

    #region MOVEMENT_CONTROL

    /// <summary>
    /// Once set, Update calls LastMovement every frame from then on.
    /// </summary>
    public void AttackEnd()
    {
        isAttackEnd = true;
        if (enemyCtrlScript == null)
        {
            GameObject EnemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = EnemyCtrlObj.GetComponent<EnemyCtrl>();
        }
    }
    /// <summary>
    /// Plays squad animation 11 on the target and lowers the cruising height to 1.9, which
    /// ReduceAltitude then follows.
    /// </summary>
    public void AttackStart()
    {
        SquadEvent sqad = whichSM.GetComponent<SquadEvent>();
        if (sqad != null)
        {
            sqad.squadAnimation(11);
        }
        yValue = 1.9f;
    }

    public void printAllActiveSquadMates()
    {
        foreach (Transform i in admin.GetListOfSM())
        {
        }
    }

    /// <summary>
    /// Leaves an exit portal and backs away for 1 second, then hides the model and collider so
    /// Update and DoIt skip this enemy. It picks a new target and moves there, using a random z
    /// between startZValue and the target's z plus zOffSet when it was beyond that line. After
    /// portalTime an entry portal appears, and 4 seconds later the enemy reappears facing 180
    /// degrees with its velocity cleared.
    /// </summary>
    IEnumerator lineSwitch()
    {
        GameObject portalExit = GameObject.Instantiate(starVampirePortal) as GameObject;
        portalExit.transform.position = this.transform.position;
        isMovingBackwards = true;
        yield return new WaitForSeconds(1f);
        isMovingBackwards = false;
        this.transform.GetChild(0).gameObject.SetActive(false);
        this.transform.GetComponent<BoxCollider>().enabled = false;
        hiden = true;
        GameObject.Destroy(portalExit, 0.6f);
        whichSM = admin.RandomSM();
        if (this.transform.position.z > whichSM.position.z + zOffSet)
        {
            this.transform.position = new Vector3(whichSM.position.x, yValue + 0.5f, UnityEngine.Random.Range(startZValue, whichSM.position.z + zOffSet));
        }
        else
        {
            this.transform.position = new Vector3(whichSM.position.x, yValue + 0.5f, this.transform.position.z);
        }
        yield return new WaitForSeconds(portalTime);
        GameObject portalEntry = GameObject.Instantiate(starVampirePortal) as GameObject;
        portalEntry.transform.position = this.transform.position;
        yield return new WaitForSeconds(4f);
        hiden = false;
        this.transform.GetComponent<BoxCollider>().enabled = true;
        this.transform.GetChild(0).gameObject.SetActive(true);
        this.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        this.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        GameObject.Destroy(portalEntry, 3f);
    }
    public static StarVampireController instance = null;
    public float rotationSpeed;
    private bool CancelInokeBool;
    /// <summary>
    /// Flying logic runs only while alive, visible and set up, but LastMovement runs whenever
    /// isAttackEnd is set.
    /// </summary>
    void Update()
    {
        if (isDead == false && hiden == false && initIsDone == true)
        {
            StarVampireLogic();
        }
        if (isAttackEnd)
        {
            LastMovement();
        }
    }

    /// <summary>
    /// Turns the forward vector toward lookAt by at most rotationSpeed radians per second.
    /// </summary>
    void TurnUsingLerp(Vector3 lookAt)
    {
        Vector3 dir = Vector3.RotateTowards(transform.forward, lookAt, Time.deltaTime * rotationSpeed, 0.0f);
        transform.rotation = Quaternion.LookRotation(dir);
    }
    /// <summary>
    /// Called by the repeating timer; a switch starts only when not attacking, not backing away and
    /// not hidden.
    /// </summary>
    void DoIt()
    {
        if (isAttacking == false && isMovingBackwards == false && hiden == false)
        {
            StartCoroutine(lineSwitch());
        }
    }

    /// <summary>
    /// CancelInvoke removes every pending Invoke on this component, including the repeating DoIt,
    /// but only on the first call. Damage calls death before scheduling getRagDollDetailsHide, so
    /// that hide is not cancelled.
    /// </summary>
    void StopIt()
    {
        if (CancelInokeBool != true)
        {
            CancelInvoke();
            CancelInokeBool = true;
        }
    }
    /// <summary>
    /// MoveBackward passes +1 and MoveForward passes -1, so the two move in opposite directions at
    /// speed units per second.
    /// </summary>
    void MoveBackward()
    {
        transform.Translate(transform.forward * speed * Time.deltaTime * 1f);
    }

    /// <summary>
    /// Within zOffSet of the target, lane switching is cancelled and the enemy descends while above
    /// cruising height. Before reaching the target, the close-combat call is made once. It then
    /// approaches to 4 units for the player or 4.8 units for a squad member and attacks. Only the
    /// squad case reshapes the collider and marks the attack as started.
    /// </summary>
    void StarVampireLogic()
    {
        if (Vector3.Distance(this.transform.position, whichSM.position) < zOffSet)
        {
            StopIt();
            if ((this.transform.position.y > yValue))
            {
                ReduceAltitude();
                // The close-combat call is for squad members; the player's "4P" is attacked below.
                if (!isCQCStart && whichSM.name != "4P")
                {
                    string SquadNumber = null;
                    // Reads the sixth character of the squad member's name as its number.
                    SquadNumber = whichSM.name.Substring(5, 1);
                    ctrlScript.CqcFunctionCall(System.Convert.ToInt32(SquadNumber), this.gameObject, 6);
                    isCQCStart = true;
                }
            }
        }
        if (whichSM.name == "4P")
        {
            if (Vector3.Distance(this.transform.position, whichSM.position) > 4f)
            {
                if (isMovingBackwards)
                {
                    MoveBackward();
                }
                else
                {
                    MoveForward();
                }

            }
            else if (!isAttackStart)
            {
                attack();
                isAttackStart = false;
            }
        }
        else
        {

            if (Vector3.Distance(this.transform.position, whichSM.position) > 4.8f)
            {
                if (isMovingBackwards)
                {
                    MoveBackward();
                }
                else
                {
                    MoveForward();
                }
            }
            else if (!isAttackStart)
            {

                attack();
                this.transform.GetComponent<BoxCollider>().center = new Vector3(0, 0, 1.5f);
                this.transform.GetComponent<BoxCollider>().size = new Vector3(1.7f, 1.0f, 1.5f);
                isAttackStart = true;
            }
        }
        // The Space key plays the hit reaction and the D key plays death.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            hit();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            death();
        }
    }

    /// <summary>
    /// Keeps flying in the same direction as MoveForward while still in game.
    /// </summary>
    void LastMovement()
    {
        if (statusInGame == 1)
        {
            transform.Translate(transform.forward * speed * Time.deltaTime * -1f);
        }
    }
    #endregion MOVEMENT_CONTROL

    #region LOGIC_TO_ALLOW_THE_VAMPIRE_TO_ASSEND_AND_DESEND

    /// <summary>
    /// Checks the path ahead, moves, and descends once z drops below the obstacle's z minus half
    /// its depth; for example, an obstacle at z 20 with half depth 1.5 starts the descent below
    /// 18.5.
    /// </summary>
    void MoveForward()
    {
        CheckAnotherVampireOnLine();
        transform.Translate(transform.forward * speed * Time.deltaTime * -1f);
        if (transform.position.z < destinationPoint - halfSizeOfCollider)
        {
            desendFunction();
        }
    }
    #endregion LOGIC_TO_ALLOW_THE_VAMPIRE_TO_ASSEND_AND_DESEND

    #region STARVAMPIREFUNCTION

    /// <summary>
    /// Triggers the hit animation only when neither the hit nor the "ATTACK_new" state is playing
    /// and no attack has started.
    /// </summary>
    public void hit()
    {

        if (StarVampaireAnimator.GetCurrentAnimatorStateInfo(0).IsName("hit") == false)
        {
            if (StarVampaireAnimator.GetCurrentAnimatorStateInfo(0).IsName("ATTACK_new") == false && isAttackStart == false)
            {
                StarVampaireAnimator.SetTrigger("hit");
            }

        }
    }
    /// <summary>
    /// Cancels the timers before playing death, and isDead stops all further flying logic in
    /// Update.
    /// </summary>
    public void death()
    {
        StopIt();
        StarVampaireAnimator.SetTrigger("death");
        isDead = true;
    }

    public void AddWeightProperties()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        transform.GetChild(0).localPosition = new Vector3(0, 0.33f, 0);
    }
    public void ShakeCamera()
    {
        camShake.SetTrigger("shakeCam");
    }

    /// <summary>
    /// Triggers the attack once; isAttacking then blocks lane switches from the timer, the raycast
    /// and collisions.
    /// </summary>
    private void attack()
    {

        if (isAttacking == false)
        {
            StarVampaireAnimator.SetTrigger("attack");
            printAllActiveSquadMates();
            isAttacking = true; 
        }

    }

    [SerializeField]
    GameObject starVampirePortal;

    /// <summary>
    /// Used both in the repeat period of lane switching and as the wait between the two portals.
    /// </summary>
    public float portalTime = 1f;
    public float speed = 1f;
    private Vector3 target = Vector3.zero;
    [SerializeField]
    Animator StarVampaireAnimator;
    bool isDead;
    bool isAttacking;
    /// <summary>
    /// Ray length in units; obstacles are climbed only within half of it, 10 / 2 = 5 with integer
    /// division.
    /// </summary>
    int lineOfSight = 10;

    #endregion STARVAMPIREFUNCTION
    #region Value_Step_Releted_Logics

    /// <summary>
    /// Lerp by the frame time moves a small fraction of the remaining height per frame; for
    /// example, y 3.5 toward 2.5 with a frame time of 0.02 gives 3.48.
    /// </summary>
    private void ReduceAltitude()
    {
        yHeightStep = Mathf.Lerp(transform.position.y, yValue, Time.deltaTime);
        transform.position = new Vector3(transform.position.x, yHeightStep, transform.position.z);
        target = new Vector3(whichSM.position.x, yHeightStep, whichSM.position.z);
    }
    #endregion Value_Step_Releted_Logics

    #region When_Another_Vampire_On_the_line
    bool isMovingBackwards;
    public void MiddAttack()
    {
        bloodEffectFn();
        SquadCtach.Play();
    }
    /// <summary>
    /// Each call creates a new effect under this enemy; only the latest is kept in bloodEffectObj
    /// for StopBloodEffect to destroy.
    /// </summary>
    public void bloodEffectFn()
    {
        bloodEffectObj = Instantiate(bloodEffect);
        bloodEffectObj.transform.parent = this.transform;
        bloodEffectObj.transform.localPosition = new Vector3(-0.064f, -0.722f, 3.609f);
    }
    public void StopBloodEffect()
    {
        Destroy(bloodEffectObj);
               

    }
    /// <summary>
    /// Casts from rayPoint along the forward vector. Another vampire in the way starts a lane
    /// switch unless attacking. Barbed wire or a tank blocker within half the ray length starts a
    /// climb.
    /// </summary>
    void CheckAnotherVampireOnLine()
    {
        RaycastHit hit;
        if(Physics.Raycast(rayPoint.transform.position, transform.forward, out hit, lineOfSight))
        {
            if(hit.transform.name.Contains("StarVampire"))
            {
                if(isAttacking == false)
                {
                    StartCoroutine(lineSwitch());
                }
            }
            else if(Vector3.Distance(hit.transform.position, transform.position) < lineOfSight / 2)
            {
                if(hit.transform.tag == "BarbWire" || hit.transform.tag == "TankBlocker")
                {
                    assendFunction(hit.collider);
                }
            }
        }
    }
    #endregion When_Another_Vampire_On_the_line
    #region Value_Holder_Variable
    [SerializeField]
    GameObject rayPoint;
    float yHeightStep;
    float downAltitudeYValue;
    float destinationPoint;
    float halfSizeOfCollider;
    bool allowToDecent;
    #endregion Value_Holder_Variable


    /// <summary>
    /// Climb target height is four times the obstacle's y, or its parent's y, plus the current
    /// height. For example, a parent at y 0.5 with the enemy at 2.5 gives 4.5, approached at 0.1 of
    /// the gap per second. The obstacle's z and half its box depth are stored for MoveForward's
    /// descent check; without a BoxCollider the previous half depth is kept.
    /// </summary>
    void assendFunction(Collider hitACollider)
    {
        float yValueForStop = 0.0f;

        if (hitACollider.transform.parent != null)
        {
            yValueForStop = 4 * hitACollider.transform.parent.transform.position.y + transform.position.y;
        }
        else
        {
            yValueForStop = 4 * hitACollider.transform.position.y + transform.position.y;
        }
        destinationPoint = hitACollider.transform.position.z;
        if (hitACollider.GetComponent<BoxCollider>() != null)
        {
            halfSizeOfCollider = hitACollider.GetComponent<BoxCollider>().size.z / 2;
        }

        transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, yValueForStop, Time.deltaTime * 0.1f), transform.position.z);
        allowToDecent = true;

    }

    void desendFunction()
    {
        float yValueAfterLerp = Mathf.Lerp(transform.position.y, yValue, Time.deltaTime);
        transform.position = new Vector3(transform.position.x, yValueAfterLerp, transform.position.z);

        if (Mathf.RoundToInt(transform.position.z) == yValue)
        {
            allowToDecent = false;
        }
    }

    /// <summary>
    /// Bumping another vampire starts a lane switch unless attacking. Any other body stores its box
    /// depth or capsule diameter in destinationPoint, which MoveForward compares against z.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.transform.name.Contains("StarVampire"))
        {
            if (isAttacking == false)
            {
                StartCoroutine(lineSwitch());
            }
        }
        else
        {
            if (other.transform.GetComponent<BoxCollider>() != null)
            {
                destinationPoint = other.transform.GetComponent<BoxCollider>().size.z;
            }
            else 
            {
                if (other.transform.GetComponent<CapsuleCollider>() != null)
                {
                    destinationPoint = other.transform.GetComponent<CapsuleCollider>().radius * 2.0f;
                }
            }
        }
    }
}
