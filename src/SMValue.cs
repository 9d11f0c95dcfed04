using UnityEngine;

/// <summary>
/// Links a squad animator to its soldier index and its position in the line.
/// </summary>
public class SMValue : MonoBehaviour {
    [HideInInspector]
    public int sMIndex;
    [HideInInspector]
    public int sMPos;
	// Use this for initialization
	void Start () {
	
	}
	
}
