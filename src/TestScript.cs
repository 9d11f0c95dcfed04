/*
 * On each left-click press, spawns five copies of sampleObj at the world origin, using this
 * object's rotation plus a random tilt. Each copy is pushed along its own forward axis.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{
    int i;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) {
            for(i=0; i<5; i++) {
                // The int overload gives whole degrees from -10 to 9.
                float rotXAngle = UnityEngine.Random.Range(-10, 10);
                float rotYAngle = UnityEngine.Random.Range(-10, 10);
                float rotZAngle = UnityEngine.Random.Range(0, 0);

                GameObject spwObj = Instantiate(sampleObj, new Vector3(0, 0, 0), transform.rotation);
                spwObj.transform.Rotate(rotXAngle, rotYAngle, rotZAngle);

                // rb ends up holding the body of the last copy spawned.
                rb = spwObj.GetComponent<Rigidbody>();
                rb.AddForce(spwObj.transform.forward * 10000);
            }
        }
    }

    public GameObject sampleObj;
    public Rigidbody rb;
}
