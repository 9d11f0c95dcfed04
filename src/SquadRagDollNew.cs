/*
 * Animates a soldier ragdoll caught by a chain from a hand transform and dragged toward a target
 * point. setHand freezes the rig and starts changeMovePoistion, whose timed steps end the 1.3
 * second throw phase, pin tempHead to the neck, then release the bones to physics and set the
 * final target. Update follows those flags each frame to move the body and redraw the LineRenderer
 * until needToStopAllActions is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SquadRagDollNew : MonoBehaviour
{
    public int isWorking;
    public int isForLeech;
    public LineRenderer golemChain;
    public GameObject prefabObj;
    private GameObject objForThrough;
    private Vector3 moveToGolem;
    private Vector3 golemPosition;
    /// <summary>
    /// Phase 0 during the throw, 1 during the lift, 2 after physics starts; Update moves at 10 in
    /// phase 1 and at 7 otherwise.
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
    private GameObject tempHead;
    private List<Vector3> chainPositions = new List<Vector3>();
    private GameObject gunObj;
    /// <summary>
    /// Set only by throughChainToNeck when it yields a valid velocity; it switches Update to
    /// drawing the flight trail.
    /// </summary>
    private bool getAngleThrough;
    private bool needToStopAllActions;

    /// <summary>
    /// Launch speed from v = sqrt(range × g / sin(2a)), aimed angle degrees up. For example, 10
    /// units across at equal height, 20 degrees and gravity 9.81 give sqrt(98.1 / 0.643) ≈ 12.35.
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
        // A target far enough below the aimed line makes the corrected distance negative; the
        // magnitude is used and the speed negated, which reverses the direction.
        if (vel <0)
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
    /// Returns the first active object in this hierarchy with exactly that name, or null.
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
    /// Caches the Animator once, freezes every child Rigidbody so animation drives the bones, fires
    /// GolemCatch and finds the neck and gun by name.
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
    void controlPhysics(bool useGravity)
    {
        for (int i =0;i < bodyArray.Length; i++)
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

    /// <summary>
    /// tempHead starts at the hand end so the chain begins with zero length, and moveToGolem holds
    /// the current position so the body stays put until the coroutine retargets it.
    /// </summary>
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
    public void stopAllOtherAction()
    {
        needToStopAllActions = true;
    }
    /// <summary>
    /// Leech catch: the same rig setup with the LeechCatch trigger, but movement halts at once and
    /// isForLeech 1 leaves the chain line alone.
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
        // Lift target: 1.8 units above the body's position when the wait ends.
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

        // The ragdoll now falls loose under gravity while its root moves toward golemPosition.
        controlPhysics(true);
        moveToGolem = golemPosition;
        moveSpeed = 10;

    }
    void drawChain()
    {
        // Appends the thrown object's position and rewrites every vertex, tracing its flight one
        // point per frame.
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
                // Step length is moveSpeed × deltaTime, e.g. 10 × 0.02 = 0.2 units per frame.
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, moveToGolem, Time.deltaTime * moveSpeed);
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
                    // The chain end closes on the neck at twice moveSpeed, 20 units per second at
                    // the default 10.
                    tempHead.transform.position = Vector3.MoveTowards(tempHead.transform.position, headTrans.position, Time.deltaTime * moveSpeed * 2f);
                }

            }
            // The two-point chain is drawn except during a successful throw's flight.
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
        } else
        {
            // When stopped, the line collapses onto the hand end unless this is a leech catch.
            if (isForLeech == 0)
            {
                golemChain.SetVertexCount(2);
                golemChain.SetPosition(0, golemHandEnd.position);
                golemChain.SetPosition(1, golemHandEnd.position);
            }
        }

    }

}
