/*
 * A MonoBehaviour with an empty Start that holds no state.
 */
using UnityEngine;

public class EnWaveCtrl : MonoBehaviour {
    void Start () {
	
	}
}
