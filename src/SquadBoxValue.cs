using UnityEngine;

/// <summary>
/// Holds the box number and squad state for one squad slot.
/// </summary>
public class SquadBoxValue : MonoBehaviour {
    public int boxNo;
    [HideInInspector]
    public int squadIndex;
    [HideInInspector]
    public bool iSSquadActive = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
