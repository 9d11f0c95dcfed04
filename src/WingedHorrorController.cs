/*
 * Drives a flying boss enemy along waypoints placed in the scene. With isDumbHorror set, it drives
 * a fly-in copy that follows the route once and then removes itself. The script also keeps a
 * health slider and runs the death sequence. Start sorts the children of WayPointsTransformParent
 * into three routes by name and records where they stand. Each frame, WHBrain patrols WayPoints
 * through count; after maxRoundsBeforeAttack laps it flies DownPoints or UpPoints to strike a
 * target chosen by AttackInit. The movement helpers drag route points to bend the path, so
 * ResetEssentials restores them through resetAllWayPoints at every new lap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WingedHorrorController : MonoBehaviour
{
    #region define

    /// <summary>
    /// Its children are the route points. Start detaches it so the points stay put in the world
    /// while the horror moves, and sorts the children into the three lists below.
    /// </summary>
    [SerializeField]
    Transform WayPointsTransformParent;

    [SerializeField]
    Animator WHAnimator;

    /// <summary>
    /// Distance in world units under which a target point counts as reached and the matching route
    /// index advances.
    /// </summary>
    public int approachDistance = 1;
    public float speed;

    /// <summary>
    /// Index into WayPoints of the current patrol target; it grows while Direction is 0 and shrinks
    /// while it is 1.
    /// </summary>
    int count = 0;
    /// <summary>
    /// Keep a decision point from firing again on every frame the horror stays near it;
    /// ResetEssentials clears both at the start of each lap.
    /// </summary>
    bool onceAPoint, onceBPoint;
    int LoopCirculatingCount = 0;
    public int maxRoundsBeforeAttack;
    /// <summary>
    /// Only health gets 1000 here. startHealth is copied from it in Awake and again in HealthReset,
    /// and it is the divisor for the slider ratio.
    /// </summary>
    float startHealth, health = 1000;

    /// <summary>
    /// Patrol route built from children named neither Down nor Up. Its last entry serves as the
    /// strike point that AttackInit moves onto the target.
    /// </summary>
    IList<Transform> WayPoints = new List<Transform>();
    /// <summary>
    /// Route flown by FlyToLeft (whichWay 0); UpPoints below is flown by FlyToRight (whichWay 1).
    /// The last entry of each leads into the strike.
    /// </summary>
    IList<Transform> DownPoints = new List<Transform>();
    IList<Transform> UpPoints = new List<Transform>();
    /// <summary>
    /// Start positions of all route children, keyed by name, so resetAllWayPoints can undo the
    /// moves made by AttackInit and the curve helpers. Add throws on duplicate child names.
    /// </summary>
    Dictionary<string, Vector3> positionValueOfPoints = new Dictionary<string, Vector3>();
    /// <summary>
    /// 1 while alive. Damage sets it to 0 after starting the death sequence, so that sequence runs
    /// once.
    /// </summary>
    int movestatus = 1;

    Rigidbody[] bodyArray;
    EnemyCtrl enemyCtrlScript;
    GameCtrl ctrlScript;

    public Slider healthSlider;
    Animator sliderAnimator;
    public GameObject CanvasObj;
    bool isMoveDwonWards;
    public AudioSource wingedHorrorSound;
    /// <summary>
    /// waitforDeath mirrors EnemyCtrl.isTempWaitValue and makes a kill call CheckWaitForEnemyCount.
    /// isFirstTime guards the one-time EnemyCtrl lookup shared by HealthReset and healthInSlider.
    /// </summary>
    bool waitforDeath, isFirstTime = false;
    /// <summary>
    /// One wait object reused by every run of hideSliderAfterDelay.
    /// </summary>
    WaitForSeconds timeForReload = new WaitForSeconds(2.5f);

    /// <summary>
    /// 1 while an attack flight replaces the patrol. WHBrain sets it; AttackInit and
    /// ResetEssentials clear it.
    /// </summary>
    int ReadyToAttack = 0;
    /// <summary>
    /// Side of the current attack: 0 flies DownPoints through FlyToLeft, 1 flies UpPoints through
    /// FlyToRight. SwitchDirection and TowardsSM also read it.
    /// </summary>
    int whichWay;
    [SerializeField]
    bool isDumbHorror = false;
    Transform mainPlayer;
    IList<Transform> SquadMatesRight = new List<Transform>();
    IList<Transform> SquadMatesLeft = new List<Transform>();
    /// <summary>
    /// 1 or 2, rolled in AttackInit. It picks the strike offset, the spit aim and, in DoAction, the
    /// bite or tail animation.
    /// </summary>
    int whichAttack;
    Transform whomToAttack;
    bool attackInit = false;

    public GameObject spitAttackObject;
    public float spitForce;
    private Vector3 attackPoint;
    private AnimationEvent animEventSpit;
    [SerializeField]
    Transform WHMouthPosition;
    [SerializeField]
    GameObject spitSplashParticle;

    [SerializeField]
    Transform whMesh;
    public Animator camShake;

    bool isDead = false;

    #region Move By Lerp
    int UpCount = 0, DownCount = 0;
    /// <summary>
    /// Set once DoAction fires its attack trigger; cleared only at the decision points in WHBrain.
    /// </summary>
    bool AnimationOnce = false;
    /// <summary>
    /// 0 walks WayPoints upward from index 0 with left turns; 1 walks downward from the
    /// second-to-last point with right turns.
    /// </summary>
    public int Direction;
    /// <summary>
    /// Radians per second passed to Vector3.RotateTowards in TurnUsingLerp.
    /// </summary>
    public float rotationSpeed;

    /// <summary>
    /// Let each turn fire its glide trigger once; both are cleared whenever a route point is
    /// reached.
    /// </summary>
    bool OneTimeLeftAnimation = false, OneTimeRightAnimation = false;

    #endregion

    [Header("Debugging")]
    [SerializeField]
    bool DebuggingMode;

    /// <summary>
    /// When set, DoAction kills the horror as it nears the strike point instead of attacking.
    /// </summary>
    [SerializeField]
    bool testDeath = false;

    #endregion define

    #region Awake N Start

    void Awake()
    {
        // The fly-in (isDumbHorror) needs the player too: AttackInit falls back on it at Start
        // when no squad member stands yet.
        mainPlayer = GameObject.Find("4P").transform;
        // Only the boss links the controllers and the slider. The fly-in copy leaves them null and
        // looks up EnemyCtrl lazily in DumbHorror.
        if (!isDumbHorror)
        {
            // GameCtrl and EnemyCtrl are both read from the one object tagged EnemyCtrl.
            var ctrlScriptGameObj = GameObject.FindWithTag("EnemyCtrl");
            ctrlScript = ctrlScriptGameObj.GetComponent<GameCtrl>();

            GameObject slider = healthSlider.gameObject;
            sliderAnimator = slider.GetComponent<Animator>();
            var gameObjEn = GameObject.FindWithTag("EnemyCtrl");


            enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
            waitforDeath = enemyCtrlScript.isTempWaitValue;
            // Baseline for the slider ratio until HealthReset loads the configured value.
            startHealth = health;
        }
    }

    void Start()
    {
        camShake = GameObject.Find("CamRootForShake").GetComponent<Animator>();

        // Detaching keeps the route in world space; otherwise every point would be carried along
        // with the horror.
        WayPointsTransformParent.SetParent(null);

        // Child order sets the order of each route. A name holding both Down and Up goes to
        // DownPoints because that test comes first.
        foreach (Transform item in WayPointsTransformParent)
        {
            positionValueOfPoints.Add(item.name, item.position);
            if (item.name.Contains("Down"))
            {
                DownPoints.Add(item);
            }
            else if (item.name.Contains("Up"))
            {
                UpPoints.Add(item);
            }
            else
            {
                WayPoints.Add(item);
            }

            // Point markers and the trail stay visible only in DebuggingMode.
            if (!DebuggingMode)
            {
                item.GetComponent<MeshRenderer>().enabled = false;
                GetComponent<TrailRenderer>().enabled = false;
            }
        }

        // Picks a first target and attack type. ResetEssentials right after restores the route
        // points this moves, but whomToAttack and whichAttack stay set.
        if (!isDead)
        {
            AttackInit();
        }

        // Sets count and the side counters for the starting Direction. For the boss it may first
        // flip Direction when a side has no squad mates.
        ResetEssentials();

        if (!isDumbHorror)
        {
            // The growl repeats every 10 seconds because PlaySoundFn reschedules itself;
            // HealthReset runs one second after Start.
            Invoke("PlaySoundFn", 10);

            Invoke("HealthReset", 1);
        }

    }
    #endregion Awake N Start

    #region set values

    /// <summary>
    /// Loads health from entry 12 of EnmyJsonValue.instance.enemyData and makes it the new full
    /// value. The slider refresh runs before startHealth is replaced, so that one refresh divides
    /// by the previous startHealth.
    /// </summary>
    void HealthReset()
    {
        health = EnmyJsonValue.instance.enemyData[12].Health;
        healthInSlider();

        startHealth = health;
        // Same one-time EnemyCtrl lookup as in healthInSlider; whichever runs first sets
        // isFirstTime.
        if (!isFirstTime)
        {
            isFirstTime = true;
            var gameObjEn = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
            waitforDeath = enemyCtrlScript.isTempWaitValue;
        }
    }

    void PlaySoundFn()
    {
        wingedHorrorSound.Play();
        // Cancelling first leaves a single pending call, so the repeat does not stack if the
        // method is started again.
        CancelInvoke("PlaySoundFn");
        Invoke("PlaySoundFn", 10);
    }

    /// <summary>
    /// Replaces health with values[0], so values needs at least one entry, and sets the
    /// kill-reporting flag. startHealth is unchanged, so the slider shows values[0] as a share of
    /// the previous full health.
    /// </summary>
    public void gameValuesSet(float[] values, bool waitforDeathTemp)
    {
        waitforDeath = waitforDeathTemp;
        health = values[0];
        healthInSlider();
    }

    IEnumerator hideSliderAfterDelay()
    {
        // Hides the slider 2.5 seconds after it was shown, unless the object was deactivated in
        // the meantime.
        yield return timeForReload;
        if (gameObject.activeSelf)
        {
            sliderAnimator.SetTrigger("HideSlider");
        }
    }

    public void showSlider()
    {
        if (gameObject.activeSelf && sliderAnimator != null)
        {
            // No new trigger while the slider animator is already in the EnemySlider state on
            // layer 0.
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
        if (!isFirstTime)
        {
            isFirstTime = true;
            var gameObjEn = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
            waitforDeath = enemyCtrlScript.isTempWaitValue;
        }

        showSlider();
        // The ratio to startHealth times 10 is truncated to an int for a 0 to 10 bar. For example,
        // 950 of 1000 gives 9.5 and shows 9.
        float calculateSliderHealth = ((health / startHealth) * 10);

        healthSlider.value = (int)calculateSliderHealth;

        // 50 of 1000 gives 0.5, which truncates to 0. It is raised to 1 so a boss with health left
        // never shows an empty bar.
        if (calculateSliderHealth < 1 && calculateSliderHealth > 0)
        {
            healthSlider.value = 1;
        }

        // Health below zero gives a negative ratio, which is clamped to 0.
        if (healthSlider.value < 0)
        {
            healthSlider.value = 0;
        }

    }

    #endregion set values

    #region health and damage

    public GameObject sendEnObject()
    {
        return this.gameObject;
    }

    public int enObjName()
    {
        return getMyIndex();
    }


    /// <summary>
    /// Reads the object name without the text BOSE as an integer, so BOSE3 gives 3. int.Parse
    /// throws if anything else is left.
    /// </summary>
    int getMyIndex()
    {
        string getName = this.gameObject.name.Replace("BOSE", string.Empty);
        return int.Parse(getName);
    }


    public float DamageShow()
    {
        return health;
    }

    /// <summary>
    /// Subtracts the hit, refreshes the slider and returns the remaining health, which can go below
    /// zero.
    /// </summary>
    public float Damage(float healthChange, int lastHit, Vector3 hitPoint, int gun_caliber)
    {
        health -= healthChange;
        healthInSlider();

        // movestatus limits the death sequence to the first hit that brings health to zero or
        // less. Timers then run: killedAtIndex after 2 s through callEffect, the ragdoll after 3
        // s, and deactivation 2 s after that.
        if (health <= 0 && movestatus == 1)
        {
            #region ChangWaitingEffect
            if (waitforDeath)
            {
                if (enemyCtrlScript == null)
                {
                    var gameObjEn = GameObject.FindWithTag("EnemyCtrl");
                    enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
                }
                enemyCtrlScript.CheckWaitForEnemyCount();
            }
            #endregion ChangWaitingEffect

            Death();
            CanvasObj.SetActive(false);
            movestatus = 0;
            Invoke("getRagDollDetailsHide", 3f);
            sendMessageToCtrl();
            ctrlScript.CallSoundScript(9);
        }

        else if (enemyCtrlScript == null)
        {
            var gameObjEn = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
        }
        // A caliber of 1000 skips the hit effect.
        if (enemyCtrlScript && gun_caliber != 1000)
        {
            enemyCtrlScript.showEffectFromEnemy(hitPoint, "BoseObj", gameObject.transform, gun_caliber);
        }
        return health;
    }


    /// <summary>
    /// Hands the body to physics. The animator stops driving it, and every Rigidbody on this object
    /// and its children gets gravity, drag 5 and zero velocity. Their box, capsule and sphere
    /// colliders become triggers.
    /// </summary>
    void getRagDollDetailsHide()
    {
        WHAnimator.enabled = false;
        bodyArray = GetComponentsInChildren<Rigidbody>();
        // This is the Rigidbody that Death added, or one already present on the object.
        GetComponent<Rigidbody>().useGravity = true;
        if (GetComponent<BoxCollider>())
        {
            GetComponent<BoxCollider>().isTrigger = true;
        }

        for (int i = 0; i < bodyArray.Length; i++)
        {
            bodyArray[i].drag = 5f;
            bodyArray[i].useGravity = true;
            bodyArray[i].velocity = Vector3.zero;

            if (bodyArray[i].GetComponent<BoxCollider>())
            {
                bodyArray[i].GetComponent<BoxCollider>().isTrigger = true;
            }

            if (bodyArray[i].GetComponent<CapsuleCollider>())
            {
                bodyArray[i].GetComponent<CapsuleCollider>().isTrigger = true;
            }

            if (bodyArray[i].GetComponent<SphereCollider>())
            {
                bodyArray[i].GetComponent<SphereCollider>().isTrigger = true;
            }
        }
        Invoke("HideObject", 2f);
    }

    void HideObject()
    {
        gameObject.SetActive(false);
    }

    void sendMessageToCtrl()
    {
        if (enemyCtrlScript == null)
        {
            var gameObjEn = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
        }
        if (enemyCtrlScript)
        {
            StartCoroutine(callEffect());
        }
    }

    /// <summary>
    /// Reports the kill to EnemyCtrl two seconds after death.
    /// </summary>
    IEnumerator callEffect()
    {
        yield return new WaitForSeconds(2f);
        enemyCtrlScript.killedAtIndex(0, 0, 2);
    }


    #endregion health and damage

    #region boss logic

    /// <summary>
    /// Puts every route child back where Start recorded it, undoing the strike point set by
    /// AttackInit and the points dragged by the curve helpers. Names missing from the dictionary
    /// are skipped.
    /// </summary>
    void resetAllWayPoints()
    {
        foreach (Transform item in WayPointsTransformParent)
        {
            if (positionValueOfPoints.ContainsKey(item.name))
            {
                item.position = positionValueOfPoints[item.name];

            }
        }

    }

    void Update()
    {
        if (isDumbHorror)
        {
            DumbHorror();
        }
        else
        {
            if (!isDead)
            {
                WHBrain();
                // Keeps the health slider turned toward the player every frame.
                healthSlider.transform.LookAt(mainPlayer);
            }
        }
    }

    /// <summary>
    /// Fly-in path for the isDumbHorror copy, using the same straight and rightTurn steps as the
    /// patrol. When count reaches zero or less, it starts createPillarWingedHorror on EnemyCtrl and
    /// destroys itself and its route.
    /// </summary>
    void DumbHorror()
    {
        if (count <= 0)
        {
            // The coroutine is started only when enemyCtrlScript was still unset at this point.
            if (enemyCtrlScript == null)
            {
                var gameObjEn = GameObject.FindWithTag("EnemyCtrl");
                enemyCtrlScript = gameObjEn.GetComponent<EnemyCtrl>();
                enemyCtrlScript.StartCoroutine("createPillarWingedHorror");
            }
            Destroy(WayPointsTransformParent.gameObject);
            Destroy(base.gameObject);
        }

        // A rightTurn with Direction 1 reads WayPoints[count - 1] and [count - 2], so that tag
        // must sit at index 2 or higher.
        if (WayPoints[count].tag == "rightTurn" && Direction == 1)
        {
            MagicMoveOnCurves();
            TurnUsingLerp(WayPoints[count - 2].position - transform.position);
            TurnRightAnimationPlay();
        }

        else
        {
            TurnUsingLerp(WayPoints[count].position - transform.position);
            MoveTowards(WayPoints[count].position);
        }
    }

    void WHBrain()
    {
        // MakeADecision counts only while walking forward, MakeBDecision only while walking back.
        // Each lap below the limit plays a spit; the lap reaching maxRoundsBeforeAttack + 1 starts
        // an attack. With 2, laps one and two spit, lap three attacks, and the count restarts.
        if ((WayPoints[count].tag == "MakeADecision" && onceAPoint == false) && Direction == 0)
        {
            LoopCirculatingCount++;
            if (LoopCirculatingCount >= (maxRoundsBeforeAttack + 1))
            {
                ReadyToAttack = 1;
                LoopCirculatingCount = 0;
            }

            else
            {
                SpitAttack();
            }

            AnimationOnce = false;
            // The decision point sets the attack side: A leads into the left flight over
            // DownPoints.
            whichWay = 0;

            if (!isDead)
            {
                // AttackInit runs after ReadyToAttack is set, so it can call off the attack when
                // only the other side has squad mates.
                AttackInit();
            }

            onceAPoint = true;
        }

        if ((WayPoints[count].tag == "MakeBDecision" && onceBPoint == false) && Direction == 1)
        {
            LoopCirculatingCount++;
            if (LoopCirculatingCount >= (maxRoundsBeforeAttack + 1))
            {
                ReadyToAttack = 1;
                LoopCirculatingCount = 0;
            }

            else
            {
                SpitAttack();
            }

            AnimationOnce = false;
            whichWay = 1;

            if (!isDead)
            {
                AttackInit();
            }

            onceBPoint = true;
        }

        if (ReadyToAttack == 1)
        {
            if (whichWay == 1)
            {
                FlyToRight();
            }
            else
            {
                FlyToLeft();
            }
        }

        else
        {
            // Turn points bend the path: the horror curves toward the next point while facing the
            // one after it. turn counts only going forward and rightTurn only going back, so count
            // + 2 or count - 2 must stay inside the list.
            if (WayPoints[count].tag == "turn" && Direction == 0)
            {
                MagicMoveOnCurves();
                TurnUsingLerp(WayPoints[count + 2].position - transform.position);
                TurnLeftAnimationPlay();
            }

            else if (WayPoints[count].tag == "rightTurn" && Direction == 1)
            {
                MagicMoveOnCurves();
                TurnUsingLerp(WayPoints[count - 2].position - transform.position);
                TurnRightAnimationPlay();
            }

            else
            {
                TurnUsingLerp(WayPoints[count].position - transform.position);
                MoveTowards(WayPoints[count].position);
            }
        }
    }

    /// <summary>
    /// Rebuilds both lists from active objects tagged Squad, split by the sign of local x. A mate
    /// at exactly x 0 goes into neither list.
    /// </summary>
    public void getAllActiveSquadMates()
    {
        SquadMatesLeft.Clear();
        SquadMatesRight.Clear();
        foreach (var item in GameObject.FindGameObjectsWithTag("Squad"))
        {
            if (item.gameObject.activeInHierarchy)
            {
                if (item.transform.localPosition.x < 0)
                {
                    SquadMatesLeft.Add(item.transform);
                }
            }

            if (item.gameObject.activeInHierarchy)
            {
                if (item.transform.localPosition.x > 0)
                {
                    SquadMatesRight.Add(item.transform);
                }
            }

        }
    }

    void AttackInit()
    {
        getAllActiveSquadMates();

        // Integer Random.Range excludes the upper bound, so this yields 1 or 2.
        whichAttack = UnityEngine.Random.Range(1, 3);

        // The target comes from the side being attacked. If that side is empty but the other is
        // not, the attack is called off and whomToAttack keeps its old value. If both are empty,
        // the player is the target and that side's last route point moves to the player's x.
        if (whichWay == 1)
        {
            if (SquadMatesRight.Count > 0)
            {
                whomToAttack = SquadMatesRight[UnityEngine.Random.Range(0, SquadMatesRight.Count)];
            }
            else if (SquadMatesLeft.Count > 0)
            {
                ReadyToAttack = 0;
            }
            else
            {
                whomToAttack = mainPlayer;
                UpPoints[(UpPoints.Count - 1)].position = new Vector3(mainPlayer.transform.position.x, UpPoints[(UpPoints.Count - 1)].position.y, UpPoints[(UpPoints.Count - 1)].position.z);
            }
        }

        else
        {
            if (SquadMatesLeft.Count > 0)
            {
                whomToAttack = SquadMatesLeft[UnityEngine.Random.Range(0, SquadMatesLeft.Count)];
            }
            else if (SquadMatesRight.Count > 0)
            {
                ReadyToAttack = 0;
            }
            else
            {
                whomToAttack = mainPlayer;

                if (!isDead)
                {
                    DownPoints[(DownPoints.Count - 1)].position = new Vector3(mainPlayer.transform.position.x, DownPoints[(DownPoints.Count - 1)].position.y, DownPoints[(DownPoints.Count - 1)].position.z);
                }
            }
        }

        if (whomToAttack == mainPlayer)
        {
            // Player strikes use its local position: bite at 1 above and 5 back in z, tail at 3
            // above and 10 back. Squad strikes use world position: 2 above, or 4 above and 5 back.
            if (whichAttack == 1)
            {
                WayPoints[(WayPoints.Count - 1)].position = new Vector3(whomToAttack.localPosition.x, whomToAttack.localPosition.y + 1, whomToAttack.localPosition.z - 5);
            }

            else if (whichAttack == 2)
            {
                WayPoints[(WayPoints.Count - 1)].position = new Vector3(whomToAttack.localPosition.x, whomToAttack.localPosition.y + 3, whomToAttack.localPosition.z - 10);
            }
        }

        else
        {
            if (whomToAttack != null)
            {
                if (whichAttack == 1)
                {
                    WayPoints[(WayPoints.Count - 1)].position = new Vector3(whomToAttack.position.x, whomToAttack.position.y + 2, whomToAttack.position.z);
                }
                else if (whichAttack == 2)
                {
                    WayPoints[(WayPoints.Count - 1)].position = new Vector3(whomToAttack.position.x, whomToAttack.position.y + 4, whomToAttack.position.z - 5);
                }
            }
        }

        attackInit = true;

    }

    /// <summary>
    /// Only plays the spit animation for the current side; makeSpit spawns the projectile.
    /// </summary>
    void SpitAttack()
    {
        if (Direction == 0)
        {
            WHAnimator.CrossFade("spitLeft", 0.1f);
        }
        else
        {
            WHAnimator.CrossFade("spitRight", 0.1f);
        }
    }

    /// <summary>
    /// Spawns a spit toward whomToAttack and destroys it after 10 seconds. Without a prefab it
    /// fires a plain sphere with a trail from the body toward the target.
    /// </summary>
    public void makeSpit()
    {
        bool isSquadTargeted = false;

        if (spitAttackObject == null)
        {
            GameObject MakeBullet = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            MakeBullet.transform.position = this.gameObject.transform.position;
            MakeBullet.AddComponent<Rigidbody>().useGravity = false;
            MakeBullet.GetComponent<Rigidbody>().AddForce(Vector3.Normalize(-transform.position + whomToAttack.transform.position) * spitForce);
            MakeBullet.AddComponent<TrailRenderer>();

            Destroy(MakeBullet, 10f);
        }

        else
        {
            // About half the spits keep the target's x and y but shift z. The rest aim at the
            // target itself, 1.7 above a squad mate, and set isTargetingPlayer on the SpitScript.
            if (UnityEngine.Random.Range(1, 3) == 1)
            {
                if (whomToAttack.gameObject.name == "4P")
                {
                    // For the player, z comes from its local position while x and y are world
                    // values.
                    attackPoint = new Vector3(whomToAttack.transform.position.x, whomToAttack.transform.position.y, UnityEngine.Random.Range(whomToAttack.localPosition.z + 4, whomToAttack.localPosition.z + 5));
                }

                else if (whichAttack == 2)
                {
                    attackPoint = new Vector3(whomToAttack.transform.position.x, whomToAttack.transform.position.y, UnityEngine.Random.Range(whomToAttack.transform.position.z + 7, whomToAttack.transform.position.z + 2));
                }

                else
                {
                    attackPoint = new Vector3(whomToAttack.transform.position.x, whomToAttack.transform.position.y, UnityEngine.Random.Range(whomToAttack.transform.position.z + 2, whomToAttack.transform.position.z + 2));
                }
            }

            else
            {
                if (whomToAttack.gameObject.name == "4P")
                {
                    attackPoint = whomToAttack.localPosition;
                }

                else if (whichAttack == 2)
                {
                    attackPoint = new Vector3(whomToAttack.transform.position.x, whomToAttack.transform.position.y + 1.7f, whomToAttack.transform.position.z + 5);
                }

                else
                {
                    attackPoint = new Vector3(whomToAttack.transform.position.x, whomToAttack.transform.position.y + 1.7f, whomToAttack.transform.position.z);
                }

                isSquadTargeted = true;
            }

            // Spawned at the mouth but pushed along the line from the body centre to attackPoint,
            // with gravity off.
            var attackObject = Instantiate(spitAttackObject, WHMouthPosition.position, Quaternion.identity);

            attackObject.AddComponent<Rigidbody>().useGravity = false;

            attackObject.AddComponent<SpitScript>().target = attackPoint;
            attackObject.GetComponent<SpitScript>().isTargetingPlayer = isSquadTargeted;

            attackObject.GetComponent<SpitScript>().particleEffects = spitSplashParticle;

            attackObject.GetComponent<Rigidbody>().AddForce(Vector3.Normalize(attackPoint - transform.position) * spitForce);

            Destroy(attackObject, 10f);
        }


    }

    /// <summary>
    /// Plays the fall and sets isDead so Update stops running WHBrain. Adds a gravity Rigidbody
    /// pushed forward with rotation frozen; OnCollisionEnter and getRagDollDetailsHide use this
    /// body.
    /// </summary>
    public void Death()
    {
        WHAnimator.CrossFade("Fall", 0.1f);
        isDead = true;
        gameObject.AddComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().AddForce(transform.forward * 1000);
        GetComponent<Rigidbody>().freezeRotation = true;
    }

    void OnCollisionEnter(Collision other)
    {
        // On landing, the camera shakes hard within 10 units of the player and lightly otherwise.
        // The body is then levelled to its yaw, gravity goes off, and drag 2 with a small forward
        // push lets it slide to a stop.
        if (other.gameObject.transform.tag == "FloorGround")
        {
            if (Vector3.Distance(transform.position, mainPlayer.position) < 10)
            {
                camShake.SetTrigger("shakeCamHeavy");
            }
            else
            {
                camShake.SetTrigger("shakeCam");
            }
            float lastRotValue = transform.rotation.eulerAngles.y;
            transform.rotation = Quaternion.Euler(new Vector3(0, lastRotValue, 0));
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().drag = 2f;
            GetComponent<Rigidbody>().AddForce(transform.forward * 100);
        }
    }

    /// <summary>
    /// Strike leg of an attack flight: curves from the side's last route point into the strike
    /// point, and TowardsSM advances the side counter on arrival.
    /// </summary>
    void Attack(bool toLeft)
    {

        if (toLeft)
        {
            MagicMoveOnCurves(DownPoints[DownPoints.Count - 1], WayPoints[WayPoints.Count - 1]);
            TowardsSM(WayPoints[WayPoints.Count - 1].position);
        }

        else
        {
            MagicMoveOnCurves(UpPoints[UpPoints.Count - 1], WayPoints[WayPoints.Count - 1]);
            TowardsSM(WayPoints[WayPoints.Count - 1].position);
        }
    }

    void FlyToRight()
    {
        // Follows UpPoints while UpCount is below Count - 2, which keeps UpCount + 2 valid for
        // rightTurn curves. With five UpPoints it flies indices 0 to 2, then switches to the
        // strike leg.
        if (UpCount < (UpPoints.Count - 2))
        {
            if (UpPoints[UpCount].tag == "rightTurn")
            {
                MagicMoveOnCurves(false);
                TurnUsingLerp(UpPoints[UpCount + 2].position - transform.position);
                TurnRightAnimationPlay();
            }

            else
            {
                TurnUsingLerp(UpPoints[UpCount].position - transform.position);
                transform.position = Vector3.MoveTowards(transform.position, UpPoints[UpCount].position, speed * Time.deltaTime);
                TowardsSM(UpPoints[UpCount].position);
            }
        }

        else
        {
            // Each frame curves in, faces the strike point and lets DoAction fire the attack once
            // in range.
            Attack(false);
            TurnUsingLerp(WayPoints[WayPoints.Count - 1].position - transform.position);

            DoAction(WayPoints[WayPoints.Count - 1]);
        }
    }

    void FlyToLeft()
    {
        // Mirror of FlyToRight over DownPoints, with turn tags and left glides.
        if (DownCount < (DownPoints.Count - 2))
        {
            if (DownPoints[DownCount].tag == "turn")
            {
                MagicMoveOnCurves(true);
                TurnUsingLerp(DownPoints[DownCount + 2].position - transform.position);
                TurnLeftAnimationPlay();
            }

            else
            {
                TurnUsingLerp(DownPoints[DownCount].position - transform.position);
                transform.position = Vector3.MoveTowards(transform.position, DownPoints[DownCount].position, speed * Time.deltaTime);
                TowardsSM(DownPoints[DownCount].position);
            }
        }

        else
        {
            Attack(true);
            TurnUsingLerp(WayPoints[WayPoints.Count - 1].position - transform.position);

            DoAction(WayPoints[WayPoints.Count - 1]);
        }
    }

    /// <summary>
    /// Fires one attack animation near the strike point: the bite under 20 units for whichAttack 1,
    /// the tail under 25 otherwise.
    /// </summary>
    void DoAction(Transform stareAt)
    {
        if (AnimationOnce)
        {
            return;
        }

        if (testDeath)
        {
            if (Vector3.Distance(transform.position, stareAt.transform.position) < 26)
            {
                Death();
                return;
            }
        }

        if (whichAttack == 1)
        {
            if (Vector3.Distance(transform.position, stareAt.transform.position) < 20)
            {
                WHAnimator.SetTrigger("BiteTrigger");
                AnimationOnce = true;
            }
        }

        else
        {
            if (Vector3.Distance(transform.position, stareAt.transform.position) < 25)
            {
                WHAnimator.SetTrigger("TailAttackTrigger");
                AnimationOnce = true;
            }
        }

        // Reached each frame until the trigger fires. Direction still flips at most once, since
        // after a flip SwitchDirection's condition fails for the same whichWay.
        SwitchDirection();       //reached

    }

    void SwitchDirection()
    {
        // Flips only when Direction matches the attack side. A left attack begun going forward
        // makes the next patrol run backward; a right attack begun going back makes it run
        // forward.
        if (Direction == 0 && whichWay == 0)
        {
            Direction = 1;
        }

        else if (Direction == 1 && whichWay == 1)
        {
            Direction = 0;
        }
    }

    void TowardsSM(Vector3 stareAtPosition)
    {
        // On arrival, advances UpCount for whichWay 1 and DownCount otherwise. Reaching the list
        // length ends the attack, and ResetEssentials starts a new lap.
        if (Vector3.Distance(transform.position, stareAtPosition) < approachDistance)
        {
            if (whichWay == 1)
            {
                UpCount++;

                if (UpCount == UpPoints.Count)
                {
                    ResetEssentials();
                }
            }

            else
            {
                DownCount++;

                if (DownCount == DownPoints.Count)
                {
                    ResetEssentials();
                }
            }

            OneTimeLeftAnimation = false;
            OneTimeRightAnimation = false;
        }
    }

    /// <summary>
    /// Starts a new lap: sets the start index for Direction, clears the counters and flags, ends
    /// any attack and restores the route points.
    /// </summary>
    void ResetEssentials()
    {

        if (!isDumbHorror)
        {
            // Uses the lists from the last getAllActiveSquadMates call; when either side is empty
            // the boss may turn around.
            if ((SquadMatesLeft.Count <= 0 || SquadMatesRight.Count <= 0))
            {
                SwitchDirection();
            }
        }

        if (Direction == 0)      //left
        {
            count = 0;
            DownCount = 0;
            UpCount = 0;
        }

        else        //right
        {
            // Walking back starts at the second-to-last point, because the last WayPoint is the
            // strike point.
            count = WayPoints.Count - 2;
            DownCount = 0;
            UpCount = 0;
        }

        OneTimeLeftAnimation = false;
        OneTimeRightAnimation = false;

        onceAPoint = false;
        onceBPoint = false;
        ReadyToAttack = 0;
        attackInit = false;
        resetAllWayPoints();
    }

    void TurnUsingLerp(Vector3 lookAt)
    {
        // Turns forward toward lookAt by at most rotationSpeed × deltaTime radians per frame
        // instead of snapping.
        Vector3 rotationTransform = Vector3.RotateTowards(transform.forward, lookAt, Time.deltaTime * rotationSpeed, 0.0f); //lerped
        transform.rotation = Quaternion.LookRotation(rotationTransform);
    }


    /// <summary>
    /// Straight step toward a point at speed units per second; on arrival, count moves by one in
    /// the walking direction.
    /// </summary>
    void MoveTowards(Vector3 stareAtPosition)
    {
        transform.position = Vector3.MoveTowards(transform.position, stareAtPosition, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, stareAtPosition) < approachDistance)
        {
            if (Direction == 0)         //forwards
            {
                count++;
            }
            else        //backwards
            {
                count--;
            }
            OneTimeLeftAnimation = false;
            OneTimeRightAnimation = false;

            // Lap ends are fixed indices: forward once count reaches 9, backward once it is 10 or
            // less. The fly-in copy skips the backward limit and continues until DumbHorror sees
            // count at zero.
            if (count >= 9 && Direction == 0)
            {
                ResetEssentials();
            }
            else if (count <= 10 && Direction == 1 && !isDumbHorror)
            {
                ResetEssentials();
            }
        }
    }

    /// <summary>
    /// Bends the path by moving a point while chasing it: the horror heads for B while B slides
    /// toward A at speed × distBtoA / distCtoB. Example: horror 10 from B, B 5 from A, speed 4: the
    /// horror needs 2.5 s, and B moves 2 per second, also 2.5 s.
    /// </summary>
    void MagicMoveOnCurves()
    {
        if (Direction == 0)
        {
            float distCtoB = Vector3.Distance(transform.position, WayPoints[count + 1].position);
            float distBtoA = Vector3.Distance(WayPoints[count + 1].position, WayPoints[count + 2].position);

            transform.position = Vector3.MoveTowards(transform.position, WayPoints[count + 1].position, speed * Time.deltaTime);
            WayPoints[(count + 1)].position = Vector3.MoveTowards(WayPoints[(count + 1)].position, WayPoints[(count + 2)].position, speed * (distBtoA / distCtoB) * Time.deltaTime);

            // Going forward, arrival is tested against B, the moving point.
            if (Vector3.Distance(transform.position, WayPoints[count + 1].position) < approachDistance)
            {
                if (Direction == 0)         //forwards
                {
                    count++;
                }
                else        //backwards
                {
                    count--;
                }
                OneTimeLeftAnimation = false;
                OneTimeRightAnimation = false;

                if (count >= WayPoints.Count - 1 && Direction == 0)
                {
                    ResetEssentials();
                }
                else if (count <= 0 && Direction == 1)
                {
                    ResetEssentials();
                }
            }
        }

        else
        {
            float distCtoB = Vector3.Distance(transform.position, WayPoints[(count - 1)].position);
            float distBtoA = Vector3.Distance(WayPoints[(count - 1)].position, WayPoints[(count - 2)].position);

            transform.position = Vector3.MoveTowards(transform.position, WayPoints[(count - 1)].position, speed * Time.deltaTime);
            WayPoints[(count - 1)].position = Vector3.MoveTowards(WayPoints[(count - 1)].position, WayPoints[(count - 2)].position, speed * (distBtoA / distCtoB) * Time.deltaTime);

            // Going back, arrival is tested against A (count - 2), not the moving point.
            if (Vector3.Distance(transform.position, WayPoints[(count - 2)].position) < approachDistance)
            {
                if (Direction == 0)         //forwards
                {
                    count++;
                }
                else        //backwards
                {
                    count--;
                }
                OneTimeLeftAnimation = false;
                OneTimeRightAnimation = false;

                if (count >= WayPoints.Count - 1 && Direction == 0)
                {
                    ResetEssentials();
                }
                else if (count <= 0 && Direction == 1)
                {
                    ResetEssentials();
                }
            }
        }
    }

    /// <summary>
    /// Same curve on DownPoints for left or UpPoints for right, advancing DownCount or UpCount on
    /// reaching the moving point. The bounds in FlyToLeft and FlyToRight keep the +2 index valid.
    /// </summary>
    void MagicMoveOnCurves(bool left)
    {
        if (left)
        {
            float distCtoB = Vector3.Distance(transform.position, DownPoints[DownCount + 1].position);
            float distBtoA = Vector3.Distance(DownPoints[DownCount + 1].position, DownPoints[DownCount + 2].position);

            transform.position = Vector3.MoveTowards(transform.position, DownPoints[(DownCount + 1)].position, speed * Time.deltaTime);
            DownPoints[(DownCount + 1)].position = Vector3.MoveTowards(DownPoints[(DownCount + 1)].position, DownPoints[(DownCount + 2)].position, speed * (distBtoA / distCtoB) * Time.deltaTime);
            if (Vector3.Distance(transform.position, DownPoints[(DownCount + 1)].position) < approachDistance)
            {
                DownCount++;

                if (DownCount == DownPoints.Count)
                {
                    ResetEssentials();
                }
            }
        }

        else
        {
            float distCtoB = Vector3.Distance(transform.position, UpPoints[(UpCount + 1)].position);
            float distBtoA = Vector3.Distance(UpPoints[(UpCount + 1)].position, UpPoints[(UpCount + 2)].position);

            transform.position = Vector3.MoveTowards(transform.position, UpPoints[(UpCount + 1)].position, speed * Time.deltaTime);
            UpPoints[(UpCount + 1)].position = Vector3.MoveTowards(UpPoints[(UpCount + 1)].position, UpPoints[(UpCount + 2)].position, speed * (distBtoA / distCtoB) * Time.deltaTime);
            if (Vector3.Distance(transform.position, UpPoints[(UpCount + 1)].position) < approachDistance)
            {
                UpCount++;

                if (UpCount == UpPoints.Count)
                {
                    ResetEssentials();
                }
            }
        }
    }

    /// <summary>
    /// Curve step with no arrival check; callers test arrival through TowardsSM.
    /// </summary>
    void MagicMoveOnCurves(Transform b, Transform c)
    {
        float distCtoB = Vector3.Distance(transform.position, b.position);
        float distBtoA = Vector3.Distance(b.position, c.position);

        transform.position = Vector3.MoveTowards(transform.position, b.position, speed * Time.deltaTime);
        b.position = Vector3.MoveTowards(b.position, c.position, speed * (distBtoA / distCtoB) * Time.deltaTime);

    }

    /// <summary>
    /// Sets the left glide trigger once per route segment.
    /// </summary>
    void TurnLeftAnimationPlay()
    {
        if (!OneTimeLeftAnimation)
        {
            WHAnimator.SetTrigger("GlideLeftTrigger");
            OneTimeLeftAnimation = true;
        }
    }

    /// <summary>
    /// Sets the right glide trigger once per route segment.
    /// </summary>
    void TurnRightAnimationPlay()
    {
        if (!OneTimeRightAnimation)
        {
            WHAnimator.SetTrigger("GlideRighttTrigger");
            OneTimeRightAnimation = true;
        }
    }
    #endregion boss logic
}
