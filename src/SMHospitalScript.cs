/*
 * Holds two hidden-in-inspector integers, smIndex and beadNo, and has no behaviour.
 */
using UnityEngine;

public class SMHospitalScript : MonoBehaviour {

    [HideInInspector]
    public int smIndex;

    [HideInInspector]
    public int beadNo;

    void Start () {
		
	}
}
