/*
 * Turns the object about z from 0 toward zAngleTarget over secondsToLerp seconds. While the left
 * mouse button is held, it also spawns a bullet every frame, offset from the object and pushed
 * along the object's local up axis.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public float zAngleTarget;
    public float secondsToLerp;
    private float t;
    public Rigidbody2D bulletPrefab;
    public float attackSpeed = 0.5f;
    public float coolDown;
    public float bulletSpeed = 500f;
    public float yValue = 1.0f;
    public float xValue = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        t = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0)) {
            Fire();
        }
        // Mathf.Lerp clamps t to 0..1. With secondsToLerp = 2, the angle reaches zAngleTarget
        // after two seconds and stays there.
        t += Time.deltaTime / secondsToLerp;
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Lerp(0, zAngleTarget, t));
    }

    void Fire() {
        Rigidbody2D bullet = Instantiate(bulletPrefab, new Vector3(transform.position.x + xValue, transform.position.y + yValue, transform.position.z), Quaternion.identity);
        float xVal = gameObject.transform.up.x;
        float yVal = gameObject.transform.up.y;
        // With up (0, 1) and bulletSpeed 500, the force is (0, 500).
        Vector2 forceVector = new Vector2(xVal * bulletSpeed, yVal * bulletSpeed);
        bullet.GetComponent<Rigidbody2D>().AddForce(forceVector);
        // Records the time at which attackSpeed seconds will have passed since this shot.
        coolDown = Time.time + attackSpeed;
    }
}
