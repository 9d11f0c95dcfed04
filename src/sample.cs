/*
 * On each physics collision, tests whether the other object is tagged "Rat".
 */
using UnityEngine;

public class sample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.other.gameObject.tag == "Rat")
        {
        }
    }
}
