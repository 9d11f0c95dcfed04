/*
 * Moves an object along a chain of waypoints while spinning its StarVampire child, then hands over
 * to the EnemyCtrl when the path ends. Start detaches and collects the waypoints, and a delayed
 * call moves the final waypoint to a position stored through setLastPoint. Update advances the
 * count index one waypoint at a time and uses a corner-cutting move for waypoints tagged turn. At
 * the end it starts createPillarStarvapire on the EnemyCtrl and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class DummyStarVampire : MonoBehaviour {

    [SerializeField]
    bool DebuggingMode;
    [SerializeField]
    Transform WayPointsTransformParent;
    Transform starVampireTranform;
    EnemyCtrl enemyCtrlScript;

    [SerializeField]
    Animator StarVampireAnimator;

    Vector3 tempPos = Vector3.zero;
    public float speed = 1;
    public float rotationSpeed = 3f;
    public float approachDistance;
    public List<Transform> WayPoints = new List<Transform>();

    int count;

    /// <summary>
    /// Children are added in hierarchy order, which sets the path order; outside debugging mode
    /// their meshes and this object's trail are hidden.
    /// </summary>
    void getAllWaypoints()
    {
        foreach ( Transform transform in WayPointsTransformParent)
        {
            WayPoints.Add(transform);
            if(!DebuggingMode)
            {
                transform.GetComponent<MeshRenderer>().enabled = false;
                GetComponent<TrailRenderer>().enabled = false;
            }
        }
    }
    void SvRotate ()
    {
      
        starVampireTranform.Rotate(new Vector3(0, 0, 10));
    }
   public void setLastPoint ( Vector3 pos)
    {
        tempPos = pos;
    }
    public void setLastPoss ()
    {
        WayPoints[(WayPoints.Count - 1)].position = tempPos;
    }

    void Start () {
        // Detaching the waypoint parent keeps the waypoints in place while this object moves.
        WayPointsTransformParent.parent = null;
        starVampireTranform = this.transform.Find("StarVampire");
       
        StarVampireAnimator.Play("ForDummySV");
        getAllWaypoints();
        StarVampireAnimator.speed = speed;
        
        // setLastPoint must be called within this one-second delay for its position to be used;
        // otherwise the last waypoint moves to the zero vector.
        Invoke("setLastPoss", 1f);
    }



    void Update () {

        SvRotate();
        if (count < WayPoints.Count-1)
        {
            if (WayPoints[count].tag == "turn")
            {
                MagicMoveOnCurves();
            }
            else
            {
                NormalMove();
            }
        
           
            

        }
        

    

        else
        {
            // The null check makes the handover run once, since enemyCtrlScript is set before the
            // object is destroyed.
            if (enemyCtrlScript == null)
            {
                GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
                enemyCtrlScript.StartCoroutine("createPillarStarvapire");
                Destroy(this.gameObject);
            }
          
        }
    }

    void MagicMoveOnCurves ()
    {
     
        float firstDist = Vector3.Distance(this.transform.position, WayPoints[count + 1].position);
        float nextDist = Vector3.Distance(WayPoints[count + 1].position, WayPoints[count + 2].position);

        this.transform.position = Vector3.MoveTowards(this.transform.position, WayPoints[count + 1].position, speed * Time.deltaTime);
        // The next waypoint slides toward the one after it at speed scaled by nextDist /
        // firstDist; with speed 1, firstDist 2 and nextDist 4 it moves 2 units per second, so both
        // arrive together and the path rounds the corner.
        WayPoints[count + 1].position = Vector3.MoveTowards(WayPoints[count + 1].position, WayPoints[count + 2].position, (speed * (nextDist / firstDist)) * Time.deltaTime);

        if (Vector3.Distance(this.transform.position, WayPoints[count + 1].position) < approachDistance)
        {
            count++;
        }

    }

    void NormalMove ()
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, WayPoints[count+1].position, speed * Time.deltaTime);
        if (Vector3.Distance(this.transform.position, WayPoints[count + 1].position) < approachDistance)
        {
            count++;
        }
    }

    void TurnUsingLerp(Vector3 lookAt)
    {
        Vector3 vectorToTarget = Vector3.RotateTowards(this.transform.forward, lookAt, Time.deltaTime * rotationSpeed, 0.0f);
        this.transform.rotation = Quaternion.LookRotation(vectorToTarget);
    }

}
