/*
 * Keeps player health in the PlayerHealth preference and reports hits to GameCtrl. Damage
 * subtracts the hit, passes the new total to sendMessageToInPut with code 9, and then either
 * triggers the death reaction and the "Player Dead" message or plays hit effects. Hits of 25 or
 * more get the heavier reaction. A wingedHorrorHead trigger also ends the game once, guarded by
 * gameStatus.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCtrl : MonoBehaviour {
	public float playerHealth = 1000;
	public GameObject gameCtrl;
	GameCtrl ctrlScript;
	int gameStatus;

	void getCtrl() {
		if(ctrlScript == null) {
			ctrlScript = gameCtrl.GetComponent<GameCtrl>();
		}
	}

	void showPlayerEffects(string effectType,Vector3 hitPoint,Transform parent) {
		ctrlScript.callVfx(hitPoint,effectType,parent,10);
	}
	
	public float DamageShow() {
		return playerHealth;
	}
	
	public float Damage(string effectType,float health,Vector3 hitPoint,Transform parent) {
		if(ctrlScript == null) {
			ctrlScript = gameCtrl.GetComponent<GameCtrl>();
		}

		if(health >=25) {
			ctrlScript.PlayerShootHitReaction(1);
		} else
			ctrlScript.PlayerShootHitReaction(0);
		
		// Example: a stored 100 and a hit of 30 leave 70, and no low-health effect follows because
		// 70 is not below 50.
		PlayerPrefs.SetFloat("PlayerHealth",PlayerPrefs.GetFloat("PlayerHealth")-health);
		getCtrl();
		ctrlScript.sendMessageToInPut(9,""+PlayerPrefs.GetFloat("PlayerHealth"));

		if(PlayerPrefs.GetFloat("PlayerHealth")<=0f) {
			ctrlScript.PlayerShootHitReaction(2);
			gameStatus = 0;
			ctrlScript.sendMessageToInPut(2,"Player Dead");
		}else {
			showPlayerEffects(effectType,hitPoint,parent);
			ctrlScript.PlayerShootEffect();
		}

		if(health >=25) {
			ctrlScript.callOtherEffects(0);
		}

		if(PlayerPrefs.GetFloat("PlayerHealth")<50f) {
			ctrlScript.PlayerHealthLowEffect ();
		}
		return PlayerPrefs.GetFloat("PlayerHealth");
	}

	void resetHealth() {
		List<string[]> allDetails = ctrlScript.getAllDetails(0,0);
		if(allDetails != null) {
			playerHealth = float.Parse(""+allDetails[0][0]);
		}
	}

	// Use this for initialization
	void Start () {
		playerHealth  = 1000f;
		getCtrl();
		gameStatus = 1;
	}

	public void PlayerHealthFn() {
	
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "wingedHorrorHead" && gameStatus == 1)
		{
			gameStatus = 0;
			ctrlScript.sendMessageToInPut(2,"Player Dead");
		}
	}

}
