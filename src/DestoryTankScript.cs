/*
 * Removes the tank in two stages: at five seconds it gains a Rigidbody and detaches its hide
 * effect, and at eight it is destroyed.
 */
using UnityEngine;

public class DestoryTankScript : MonoBehaviour {

    public GameObject TankHideEffect;
	// Use this for initialization
	void Start () {
        Destroy(this.gameObject, 8);
        Invoke("HideTank", 5);
	}

    void HideTank()
    {
        this.gameObject.AddComponent<Rigidbody>();
        TankHideEffect.SetActive(true);
        TankHideEffect.transform.parent = null;
    }
	
}
