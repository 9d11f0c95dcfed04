/*
 * Drives a dragon through a status machine in Update. After a one-second wait it circles objRoot
 * around center while bobbing upDown. Once dragonObj comes within 1 unit of turnToAttack, it asks
 * DragonAnimEvent for a delayed bite and flies at targetLocation while turning toward lookMe.
 * Within 3 units of that target it heads for randomBack. checkStartPoint performs each switch, and
 * no shown path leaves status 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class DragonMoves : MonoBehaviour
{

    private int status = -1;
    WaitForSeconds timeFor1 = new WaitForSeconds(1f);
    public GameObject objRoot;
    public GameObject upDown;
    public GameObject dragonObj;
    public GameObject rotateMe;
    public Transform center;
    public Transform targetLocation;
    public Transform turnToAttack;
    public Transform randomBack;
    public Transform lookMe;
    public Vector3 axis = Vector3.up;
    public float radius = 2f;

    public float rotationSpeed = 80f;
    bool pingPong = true;
    public Vector3 positionA;
    public Vector3 positionB;
    public float frequency = 1f;

    float timeToRach = 20;
    bool attackActive;
    private float elapsedTime = 0.0f;

    DragonAnimEvent dragonScript;
    void Start()
    {

        dragonScript = dragonObj.GetComponent<DragonAnimEvent>();
        // Snaps objRoot onto the circle of radius around center, keeping its direction, before
        // orbiting starts.
        objRoot.transform.position = (objRoot.transform.position - center.position).normalized * radius + center.position;
        StartCoroutine("changeStatus");

    }
    void lookAtObject()
    {
        Vector3 direction = lookMe.position - dragonObj.transform.position;
        Vector3 fwd = Vector3.RotateTowards(dragonObj.transform.forward, direction, 1f * Time.deltaTime, 0.0f);
        dragonObj.transform.rotation = Quaternion.LookRotation(fwd);
    }

    IEnumerator changeStatus()
    {
        yield return timeFor1;
        status = 0;

    }

    void checkStartPoint(int action)
    {

        float getDistance = 10f;
        if (action == 0)
            getDistance = Vector3.Distance(turnToAttack.position, dragonObj.transform.position);
        else if (action == 1)
            getDistance = Vector3.Distance(targetLocation.position, dragonObj.transform.position);

        // Action values other than 0 or 1 keep the 10-unit default, which passes neither test.
        if (getDistance < 1f && status == 0)
        {
            status = 1;
            if (dragonScript)
                dragonScript.callDragonAction(0);
        }
        else if (getDistance < 3f && status == 1)
            status = 2;


    }
    public void Update()
    {

        if (status <= 0)
        {
            elapsedTime += Time.deltaTime;
            // 0.5 × (1 − cos) runs from 0 to 1 and back, so upDown sits at positionA at each whole
            // period and at positionB halfway through; frequency 1 gives one cycle per second.
            float sinValue = Mathf.Cos(2.0f * Mathf.PI * frequency * elapsedTime);
            objRoot.transform.RotateAround(center.position, axis, rotationSpeed * Time.deltaTime);
            if (pingPong)
                upDown.transform.localPosition = positionA + (positionB - positionA) * 0.5f * (1f - sinValue);

            // Status -1 also circles here, but checkStartPoint switches only from 0, so the wait
            // in changeStatus must end first.
            checkStartPoint(0);
        }
        else if (status == 1)
        {
            lookAtObject();
            float step = timeToRach * Time.deltaTime; // calculate distance to move
            objRoot.transform.position = Vector3.MoveTowards(objRoot.transform.position, targetLocation.position, step);
            rotateMe.transform.position = objRoot.transform.position;
            checkStartPoint(1);
        }
        else if (status == 2)
        {
            float step = timeToRach * Time.deltaTime; // calculate distance to move
            objRoot.transform.position = Vector3.MoveTowards(objRoot.transform.position, randomBack.position, step);
            rotateMe.transform.position = objRoot.transform.position;
        }
        // Levels turnToAttack to the dragon's current height each frame so the bob adds no
        // vertical distance to the 1-unit check.
        turnToAttack.position = new Vector3(turnToAttack.position.x, dragonObj.transform.position.y, turnToAttack.position.z);
    }

}
