/*
 * Destroys its game object activeTime seconds after Start runs.
 */
using UnityEngine;

public class EffecDeactivateScript : MonoBehaviour {
	
	public int activeTime;
	
	void Start () 
	{
		Destroy(gameObject, (float)activeTime);
	}
}
