/*
 * Reacts to colliders staying inside its trigger and passes those tagged EnemyObj, Player, PHand
 * or Squad to giveDamage.
 */
using UnityEngine;

public class LeechGasAttack : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerStay (Collider other) {
		if (other.tag=="EnemyObj" || other.tag == "Player" || other.tag == "PHand" || other.tag == "Squad") {
			giveDamage (other);
		}
	}

	private void giveDamage(Collider firedObj)
	{

		if (firedObj.tag == "Squad") {

		}

	}
}
