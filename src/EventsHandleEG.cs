/*
 * Relays animation events from a child model to its parent's ElderGodController: camera shake, and
 * the start and stop of the squad grab.
 */
using UnityEngine;
	
public class EventsHandleEG : MonoBehaviour {

	void shake()
	{
		transform.parent.GetComponent<ElderGodController>().AddWeightProperties();
	}
	
	public void AttackStart(){
		// The controller must sit on the direct parent, or GetComponent returns null and this call
		// throws.
		transform.parent.GetComponent<ElderGodController>().SMAttackStart();
	}

	public void AttackStop(){
		transform.parent.GetComponent<ElderGodController>().SMAttackStop();
	}

}
