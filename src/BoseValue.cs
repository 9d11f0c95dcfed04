using UnityEngine;

/// <summary>
/// Holds a per-boss attack rate set in the Inspector.
/// </summary>
public class BoseValue : MonoBehaviour {

    public int BoseAttackRate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
