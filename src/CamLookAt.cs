using UnityEngine;

/// <summary>
/// Faces the camera at this hierarchy path every frame. The path is looked up once in Start.
/// </summary>
public class CamLookAt : MonoBehaviour {
	GameObject Cam;
	void Start () {
        Cam = GameObject.Find("Player/MovePlayer/CamRoot/Main Camera");
    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(Cam.transform);
    }
}
