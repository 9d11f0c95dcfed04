/*
 * Drives a soldier ragdoll that a hand catches with a chain and hauls toward a target point.
 * setHand or setHandElderGod freezes the rig through getAnimator and starts changeMovePoistion.
 * That coroutine runs the catch on a timer: 1.3 seconds of throw, a 0.12 second lift with tempHead
 * pinned to the neck, then loose physics with a new move target. Update follows those flags every
 * frame to move the body and redraw the LineRenderer from the hand end, until needToStopAllActions
 * is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SquadRagDollMudGolem : MonoBehaviour
{
    public int isWorking;
    public int isForLeech;
    public LineRenderer golemChain;
    public GameObject prefabObj;
    private GameObject objForThrough;
    private Vector3 moveToGolem;
    private Vector3 golemPosition;
    private Vector3 startPos;
    /// <summary>
    /// Catch phase: 0 during the throw, 1 during the lift, 2 after physics is enabled; Update moves
    /// at 10 in phase 1 and at 7 otherwise.
    /// </summary>
    private int animStatus;
    private float moveSpeed = 10;
    private bool throughingChain = true;
    private Animator ragdollAnimator;
    private Transform headTrans;
    private Transform golemHandEnd;
    private WaitForSeconds changeMoveLoc = new WaitForSeconds(0.12f);
    private WaitForSeconds chanThroughTime = new WaitForSeconds(1.3f);
    private Rigidbody[] bodyArray;
    private bool chainStatus;
    /// <summary>
    /// Marks the chain's far end: it starts at the hand end, moves toward the neck during the
    /// throw, and is then parented to the neck so the chain follows the body.
    /// </summary>
    private GameObject tempHead;
    private List<Vector3> chainPositions = new List<Vector3>();
    private GameObject gunObj;
    private bool getAngleThrough;
    private bool needToStopAllActions;
    /// <summary>
    /// At 1, the throw closes faster, the body moves at 30, and the body attaches to the hand
    /// within 4 units of startPos.
    /// </summary>
    public int ragdolType;
    private Transform hamdObj;
    private float dist;
    private bool isReachPos;
    private bool isReachEndpos;
    private Transform tempHandPos;
    public GameObject EGBloodEffct;
    private GameObject EGBloodEffectObj;
    public GameObject effectParentObj;

    /// <summary>
    /// Returns the launch velocity that lands a shot from handEnd on target at the given elevation,
    /// from v = sqrt(range × g / sin(2a)). For example, 10 units across with no height change, 20
    /// degrees and gravity 9.81 gives sqrt(98.1 / 0.643) ≈ 12.35.
    /// </summary>
    Vector3 GrenadeVel(Vector3 target, float angle, Vector3 handEnd)
    {
        Vector3 dir = target - handEnd;  // get target direction
        float h = dir.y;  // get height difference
        dir.y = 0;  // retain only the horizontal direction
        float dist = dir.magnitude;  // get horizontal distance
        float a = angle * Mathf.Deg2Rad;  // convert angle to radians
        dir.y = dist * Mathf.Tan(a);  // set dir to the elevation angle
        dist += h / Mathf.Tan(a);  // correct for small height differences

        // calculate the velocity magnitude
        float vel = dist * Physics.gravity.magnitude;
        float angleUp = Mathf.Sin(2f * a);
        // Negative when the target drops below the aimed line by more than dist × tan(a), e.g. 1
        // across and 1 down gives 1 − 1/0.364 ≈ −1.75; the speed uses the magnitude and is
        // negated.
        if (vel < 0)
        {
            vel = vel * -1;
            float angleU = Mathf.Sqrt(vel / angleUp);
            angleU = angleU * -1;
            return angleU * dir.normalized;
        }
        float angleVel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2f * a));
        return angleVel * dir.normalized;

    }

    void throughChainToNeck()
    {
        float angle = 20f;
        Vector3 grenaVel = GrenadeVel(headTrans.transform.position, angle, golemHandEnd.position);
        if (!float.IsNaN(grenaVel.x) && !float.IsNaN(grenaVel.y) && !float.IsNaN(grenaVel.z))
        {
            objForThrough.GetComponent<Rigidbody>().velocity = grenaVel;
            getAngleThrough = true;
        }
        else
        {
            getAngleThrough = false;
            objForThrough.SetActive(false);
        }

    }
    /// <summary>
    /// Scans this object and its active descendants in hierarchy order and returns the first exact
    /// name match, or null.
    /// </summary>
    GameObject findHeadOfSquad(string nameOfObj)
    {
        Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform transform in transforms)
        {
            if (transform.gameObject.name == nameOfObj)
            {
                return transform.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Caches the Animator once, collects every child Rigidbody, freezes them, fires GolemCatch and
    /// finds the neck and gun children by name.
    /// </summary>
    void getAnimator()
    {
        if (ragdollAnimator == null)
        {
            ragdollAnimator = GetComponent<Animator>();
        }
        bodyArray = GetComponentsInChildren<Rigidbody>();
        controlPhysics(false);
        ragdollAnimator.SetTrigger("GolemCatch");
        headTrans = findHeadOfSquad("Bind_Neck").transform;
        gunObj = findHeadOfSquad("Lee_Enfield");
    }
    /// <summary>
    /// Passing false puts every body under animation control (kinematic, no gravity); true gives
    /// them back to physics. Velocity is zeroed in both cases so no motion carries across the
    /// switch.
    /// </summary>
    void controlPhysics(bool useGravity)
    {
        for (int i = 0; i < bodyArray.Length; i++)
        {
            bodyArray[i].useGravity = useGravity;
            bodyArray[i].isKinematic = !useGravity;
            bodyArray[i].velocity = Vector3.zero;
        }
    }
    void Start()
    {

    }

    public void setChainStatus(bool status)
    {
        chainStatus = status;
    }

    public void setHand(Transform handEnd, Vector3 movePosition)
    {
        golemHandEnd = handEnd;
        tempHead = new GameObject();
        tempHead.transform.position = handEnd.position;
        getAnimator();
        golemPosition = movePosition;
        moveToGolem = transform.position;
        StartCoroutine(changeMovePoistion());

    }
    /// <summary>
    /// hamdObj being set makes Update target startPos, the hand's position at call time, rather
    /// than moveToGolem; the blood effect starts under effectParentObj at a fixed local offset.
    /// </summary>
    public void setHandElderGod(Transform handEnd, Vector3 movePosition)
    {
        golemHandEnd = handEnd;
        tempHead = new GameObject();
        tempHead.transform.position = handEnd.position;
        getAnimator();
        golemPosition = movePosition;
        moveToGolem = handEnd.position;
        startPos = handEnd.position;
        StartCoroutine(changeMovePoistion());
        hamdObj = handEnd;
        EGBloodEffectObj = Instantiate(EGBloodEffct);
        EGBloodEffectObj.transform.parent = effectParentObj.transform;
        EGBloodEffectObj.transform.localPosition = new Vector3(0, 1.311f, 0);
    }
    public void stopAllOtherAction()
    {
        needToStopAllActions = true;
    }
    /// <summary>
    /// Leech catch: the same rig setup with the LeechCatch trigger, but movement stops immediately
    /// and isForLeech 1 leaves the chain line as it is.
    /// </summary>
    public void callFromLeech()
    {
        needToStopAllActions = true;
        if (ragdollAnimator == null)
        {
            ragdollAnimator = GetComponent<Animator>();
        }
        bodyArray = GetComponentsInChildren<Rigidbody>();
        controlPhysics(false);
        ragdollAnimator.SetTrigger("LeechCatch");
        headTrans = findHeadOfSquad("Bind_Neck").transform;
        gunObj = findHeadOfSquad("Lee_Enfield");
        isForLeech = 1;
    }
    IEnumerator changeMovePoistion()
    {
        animStatus = 0;
        chainStatus = true;
        yield return chanThroughTime;
        throughingChain = false;
        animStatus = 1;
        // The lift phase targets 1.8 units above the body's position at the end of the wait.
        moveToGolem = new Vector3(transform.position.x, transform.position.y + 1.8f, transform.position.z);
        if (headTrans != null)
        {
            tempHead.transform.parent = headTrans;
            tempHead.transform.localPosition = new Vector3(0, 0, 0);
        }
        yield return changeMoveLoc;
        animStatus = 2;

        if (ragdollAnimator != null)
        {
            ragdollAnimator.enabled = false;
        }

        // From here the bones fall under gravity while the root heads for golemPosition.
        controlPhysics(true);
        moveToGolem = golemPosition;
        moveSpeed = 10;

    }
    /// <summary>
    /// Each call appends the thrown object's position and resets every vertex, so the line grows by
    /// one point per frame along the flight.
    /// </summary>
    void drawChain()
    {
        chainPositions.Add(objForThrough.transform.position);
        var lenght = chainPositions.Count;
        golemChain.SetVertexCount(chainPositions.Count);

        for (int i = 0; i < chainPositions.Count; i++)
        {
            golemChain.SetPosition(i, chainPositions[i]);
        }
    }
    void Update()
    {
        if (!needToStopAllActions)
        {
            if (!throughingChain)
            {
                if (animStatus == 1)
                {
                    moveSpeed = 10;
                }
                else
                {
                    moveSpeed = 7;
                }
                if (ragdolType == 1)
                {
                    moveSpeed = 30;
                }
                if (!isReachPos)
                {
                    // Each frame moves at most moveSpeed × deltaTime, e.g. 30 × 0.02 = 0.6 units
                    // for type 1.
                    gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, hamdObj != null ? new Vector3(startPos.x, startPos.y, startPos.z) : moveToGolem, Time.deltaTime * moveSpeed);
                }
                if (ragdolType == 1)
                {
                    dist = Vector3.Distance(startPos, gameObject.transform.position);
                    // Once closer than 4 units, the body and the blood effect are parented to the
                    // hand, the body is posed at fixed local values, the chain is hidden and all
                    // further movement stops.
                    if (dist < 4)
                    {
                        EGBloodEffectObj.transform.parent = hamdObj;
                        EGBloodEffectObj.transform.localPosition = new Vector3(0, 0, 0);
                        EGBloodEffct.transform.parent = null;
                        isReachPos = true;
                        needToStopAllActions = true;
                        gameObject.transform.parent = hamdObj;
                        golemChain.gameObject.SetActive(false);
                        transform.localPosition = new Vector3(0f, 0.07f, 0.9f);
                        transform.localEulerAngles = new Vector3(71f, 280f, 101f);
                    }
                }
            }
            else
            {
                if (gunObj != null)
                {
                    if (gunObj.activeSelf)
                    {
                        gunObj.SetActive(false);
                    }
                }
                if (!getAngleThrough)
                {
                    if (ragdolType == 1)
                    {
                        // The chain end chases the neck at four times moveSpeed for type 1 and at
                        // twice moveSpeed otherwise.
                        tempHead.transform.position = Vector3.MoveTowards(tempHead.transform.position, headTrans.position, Time.deltaTime * moveSpeed * 4f);
                    }
                    else
                    {
                        tempHead.transform.position = Vector3.MoveTowards(tempHead.transform.position, headTrans.position, Time.deltaTime * moveSpeed * 2f);
                    }

                }

            }
            // The two-point line is used unless a valid throw is still in flight; with chainStatus
            // false both ends sit on the hand.
            if (!getAngleThrough || !throughingChain)
            {
                if (golemChain != null)
                {
                    golemChain.SetVertexCount(2);
                    golemChain.SetPosition(0, golemHandEnd.position);
                    if (chainStatus)
                    {
                        golemChain.SetPosition(1, tempHead.transform.position);
                    }
                    else
                    {
                        golemChain.SetPosition(1, golemHandEnd.position);

                    }
                }

            }
            else
            {
                drawChain();
            }
        }
        else
        {
            // Only non-leech catches reset the line to a single point at the hand end when
            // stopped.
            if (isForLeech == 0)
            {
                golemChain.SetVertexCount(2);
                golemChain.SetPosition(0, golemHandEnd.position);
                golemChain.SetPosition(1, golemHandEnd.position);
            }
        }

        if (isReachEndpos)
        {
            hamdObj.transform.Translate(0f, 0f, -0.01f);
        }
    }

    /// <summary>
    /// Turning the object off ends its Update calls and coroutines.
    /// </summary>
    public void StopElderGodAction()
    {
        gameObject.SetActive(false);
    }
}
