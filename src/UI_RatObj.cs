/*
 * Each frame, turns toward the target and moves toward it at movementSpeed units per second,
 * stopping exactly on arrival.
 */
using UnityEngine;

public class UI_RatObj : MonoBehaviour
{
    public Transform targetObj;
    public float movementSpeed = 1f;

    void Update()
    {
        if (targetObj != null)
        {
            transform.LookAt(targetObj);
            transform.position = Vector3.MoveTowards(transform.position, targetObj.transform.position, Time.deltaTime * movementSpeed);
        }
        
    }
}
