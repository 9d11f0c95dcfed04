/*
 * Drives one enemy that walks a waypoint path and attacks squads in fixed slots, in one of two
 * variants picked by typeOfEnemy: 0 grabs and smashes squads, 1 uses gas attacks and grabs.
 * showGolemWith must run first: it sets stats, waypoints, the target and the ordered slot list.
 * Update then moves the enemy, and checkDistance starts attacks by z-distance to moveToPoistion.
 * Animation events call callsFromAnimCtrl with action numbers that move the attack on, using
 * targetPositionList with lastTarget (type 0) or currentLeechAttack (type 1). Damage lowers
 * health, and the first lethal hit runs the death sequence, which reports to EnemyCtrl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MudGolem : MonoBehaviour {

	/// <summary>
	/// Its child transforms become the waypoints in showGolemWith.
	/// </summary>
	[SerializeField]
	public Transform SpwanPos;
	/// <summary>
	/// Index of the current waypoint in points; Update advances it when within 0.5 units.
	/// </summary>
	[SerializeField]
	int count;
	
	public GameObject squadPrefab;
	public GameObject leechGas;
	public GameObject leechEndGas;
	public GameObject reachToTunnelCollider;
	public Slider healthSlider;
	public Text EnemyHelathText;
	public Transform handEnd;
	public AudioSource[] soundEffects;
	public ParticleSystem[] leechGasEmitter;
	/// <summary>
	/// 0 selects the smash behaviour and 1 the gas behaviour, in every branch below.
	/// </summary>
	public int typeOfEnemy = 0;
	public Renderer[] rendLeech;
	public Material leechEndMat;
	
	/// <summary>
	/// While set, a type 1 enemy does not move in Update; StartWalk clears it.
	/// </summary>
	bool isLeechStopMovemeent;
	[SerializeField]
	public List<Transform> points = new List<Transform>();
	
	float myhealth = 100,
	startHealth = 100;
	/// <summary>
	/// statusInGame is 1 while the enemy can act; death, reaching the tunnel or action 5 set it to
	/// 0. movestatus 1 lets Update move. typeOfHitObj 0 means a tank blocker and 1 barb wire.
	/// enemyType is set to 5 or 101 in showGolemWith.
	/// </summary>
	int statusInGame = 1,
	movestatus = 1,
	typeOfHitObj = 1,
	enemyType = 5;
	/// <summary>
	/// Cached waits, reused by the coroutines.
	/// </summary>
	WaitForSeconds timeForReload = new WaitForSeconds(2.5f),
	OneSec = new WaitForSeconds(1f),
	halfSec = new WaitForSeconds(0.5f),
	pointOne = new WaitForSeconds(0.05f);
	
	int smIndex;
	float movementSpeed = 1f;
	float range = 16;
	/// <summary>
	/// Squad slot indices in attack order.
	/// </summary>
	List<int> targetPositionList = new List<int>();
	bool squadAvailable = true;
	
	Animator golemAnimator,
	sliderAnimator;
	GameCtrl ctrlScript;
	GameObject tempOtherObj;
	GameObject tempSquad,
	tempSquadRagDoll,
	needToDestroy;
	EnemyCtrl enemyCtrlScript;
	float damageCount;
	int animationType;
	Vector3 moveToPoistion;
	Vector3 otherObjPosition;
	/// <summary>
	/// Set to 1 by checkDistance on the first close-range attack check, so that check happens once.
	/// </summary>
	int actionStatus = 0;
	
	int lastTarget;
	int lastHitBy;
	int currentLeechAttack;
	bool leechAttakAtart = false;
	/// <summary>
	/// attackRate is the delay before the next catch or gas repeat; attackCount caps the extra
	/// catches or gas repeats.
	/// </summary>
	float attackRate;
	int attackCount;
	
	BoxCollider[] bodyArray;
	
	public GameObject mudEffect;
	public AudioSource CreateureSound,
	attackSound,
	gasAttackSound;
	public AudioClip deadSound;

	bool isSquadRadDolIsAcxtive = false;

	bool waitForDeath = false;

	void ctrlSounds(int soundId, bool onOff) {
	}
	void leechEatStart() {
		ctrlSounds(0, true);
	}

	/// <summary>
	/// Hides the slider 2.5 seconds later, unless the object was deactivated in the meantime.
	/// </summary>
	IEnumerator hideSliderAfterDelay() {
		yield return timeForReload;			
		if(gameObject.activeSelf) {
			sliderAnimator.SetTrigger("HideSlider");
		}
	}

	public void showSlider() {
		if(gameObject.activeSelf && sliderAnimator != null) {
			// Shows the slider only when it is not already in its shown state, then restarts the
			// hide timer.
			if(!sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider")) {
				sliderAnimator.SetTrigger("ShowSlider");
				StopCoroutine(hideSliderAfterDelay());
				StartCoroutine(hideSliderAfterDelay());
			}
		}
	}

	/// <summary>
	/// Maps health to a 0 to 10 scale, truncated. Example: 35 of 100 gives 3.5, shown as 3; 5 of
	/// 100 gives 0.5, raised to 1 so any remaining health stays visible; negative health gives 0.
	/// </summary>
	void healthInSlider() {
		showSlider();
		float currentValue = (myhealth / startHealth) * 10;
		healthSlider.value = (int)currentValue;
		if(currentValue < 1 && currentValue > 0) {
			healthSlider.value = 1;
		}
		if(healthSlider.value < 0) {
			healthSlider.value = 0;
		}
	}
	/// <summary>
	/// After 2.5 s, in every level but "Special_FrenchTown", the body becomes non-kinematic and all
	/// child box colliders become triggers. After another 2.5 s the object is deactivated.
	/// </summary>
	IEnumerator alphaChange() {
		yield return timeForReload;
		if(Application.loadedLevelName != "Special_FrenchTown") {
			bodyArray = GetComponentsInChildren<BoxCollider>();
			GetComponent<Rigidbody>().isKinematic = false;
			for(int i = 0; i < bodyArray.Length; i++) {
				if(bodyArray[i].GetComponent<BoxCollider>()) {
					bodyArray[i].GetComponent<BoxCollider>().isTrigger = true;
				}
			}
		}
		yield return timeForReload;
		gameObject.SetActive(false);
	}
	void showCutOutMat() {
		// Stopping by name first means a repeated call restarts the timer.
		StopCoroutine("alphaChange");
		StartCoroutine("alphaChange");
	}
	/// <summary>
	/// Death sequence: Killed animation, fade timer, two effect calls one second apart, then the
	/// kill report. If lastHitBy is 0, it reports at the current position and deactivates at 2.5 s;
	/// otherwise it reports 0.5 units closer on z and leaves deactivation to alphaChange.
	/// </summary>
	IEnumerator callEffect() {
		ctrlScript.CallSoundScript(9);
		if(lastHitBy == 0) {
			animationByName("Killed");
			showCutOutMat();
			yield return OneSec;
			enemyCtrlScript.callOtherEffectsIn(0);
			yield return OneSec;
			enemyCtrlScript.callOtherEffectsIn(0);
			yield return halfSec;
			enemyCtrlScript.killedAtIndex(0, enemyType, 2);
			enemyCtrlScript.diedWithAnim(gameObject.transform.position, golemAnimator.GetCurrentAnimatorStateInfo(0), enemyType, Vector3.zero, 0);
			gameObject.SetActive(false);
		}else {
			animationByName("Killed");
			showCutOutMat();
			yield return OneSec;
			enemyCtrlScript.callOtherEffectsIn(0);
			yield return OneSec;
			enemyCtrlScript.callOtherEffectsIn(0);
			yield return halfSec;
			enemyCtrlScript.killedAtIndex(0, enemyType, 2);
			enemyCtrlScript.diedWithAnim(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.5f), golemAnimator.GetCurrentAnimatorStateInfo(0), enemyType, Vector3.zero, 0);
		}
	}

	/// <summary>
	/// Finds EnemyCtrl by tag once, and starts the death sequence only if it was found.
	/// </summary>
	void sendMessageToCtrl(){
		if (enemyCtrlScript == null) {
			GameObject obj = GameObject.FindWithTag ("EnemyCtrl");
			enemyCtrlScript = obj.GetComponent<EnemyCtrl> ();
		}			
		if (enemyCtrlScript) {
			StartCoroutine(callEffect());
		}
	}
	
	public int enObjName() {
		return getMyIndex();
	}
	
	/// <summary>
	/// Example: "BOSE12" becomes "12", which gives 12; int.Parse throws if anything else is left in
	/// the name.
	/// </summary>
	int getMyIndex() {
		string temp = gameObject.name;
		temp = temp.Replace("BOSE", string.Empty);
		return int.Parse(temp);
	}
	
	public GameObject sendEnObject() {
		return gameObject;
	}
	
	/// <summary>
	/// While the enemy is active, hitting a blocker or wire plays TankBlocker, unless it is already
	/// hitting or catching. The root object and the contact point are stored so action 2 can hide
	/// the object and spawn the effect.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(statusInGame == 1) {
			if(other.tag == "TankBlocker" || other.tag == "BarbWire") {
				if(golemAnimator != null) {
					if(!golemAnimator.GetCurrentAnimatorStateInfo(0).IsName("HitObjects")) {
						if(!golemAnimator.GetCurrentAnimatorStateInfo(0).IsName("CatchKill")) {
							tempOtherObj = other.transform.root.gameObject;
							animationByName("TankBlocker");
							otherObjPosition = other.transform.position;
							if(other.tag == "TankBlocker") {
								typeOfHitObj = 0;
							}else if(other.tag == "BarbWire") {
								typeOfHitObj = 1;
							}
							// Returning here skips the tunnel check for this contact.
							return;
						}
					}
				}
			}
		}
		if(statusInGame == 1 && other.tag == "Tunnel") {
			// Setting 0 first means the tunnel is reported only once.
			statusInGame = 0;
			if (enemyCtrlScript == null) {
				GameObject obj = GameObject.FindWithTag ("EnemyCtrl");
				enemyCtrlScript = obj.GetComponent<EnemyCtrl> ();
			}
			enemyCtrlScript.enemyReachedTunnel(2, 1000);
		}
	}
	
	void animationByName(string name) {
		// Fetched lazily so triggers work even before Start has cached the Animator.
		if(golemAnimator == null) {
			golemAnimator = GetComponent<Animator>();
		}
		golemAnimator.SetTrigger(name);
	}
	
	/// <summary>
	/// Swaps the live squad for a spawned ragdoll. Type 0 uses the lastTarget slot, hides the squad
	/// and attaches the ragdoll to handEnd. Type 1 uses the currentLeechAttack slot; if that slot
	/// is empty, it spawns at handEnd and hides nothing.
	/// </summary>
	void createSquadRagdoll() {

		if(tempSquad == null) {
			tempSquad = ctrlScript.giveSquadAtMud(targetPositionList[lastTarget]);
		}

		if(typeOfEnemy == 0) {
			if(tempSquad != null) {
				tempSquadRagDoll = null;
				tempSquadRagDoll = (GameObject)Instantiate(squadPrefab);
				tempSquadRagDoll.transform.position = tempSquad.transform.position;
				tempSquad.SetActive(false);
				SquadRagDollNew squadRagScript = tempSquadRagDoll.GetComponent<SquadRagDollNew>();
				tempSquadRagDoll.SetActive(true);
				squadRagScript.setHand(handEnd, this.transform.position);
			}
		}else {
			GameObject tempSquadSM = ctrlScript.giveSquadAtMud(targetPositionList[currentLeechAttack]);
			if(tempSquadSM == null) {
				tempSquadSM = handEnd.gameObject;

			}else {							
				tempSquadSM.SetActive(false);
				tempSquad = tempSquadSM;
			}
			tempSquadRagDoll = null;
			tempSquadRagDoll = (GameObject)Instantiate(squadPrefab);
			tempSquadRagDoll.transform.position = tempSquadSM.transform.position;
			if(animationType == 1) {
				tempSquadRagDoll.transform.position = new Vector3(5.85f, -0.49f, 4.77f);
			}
			tempSquadRagDoll.transform.rotation = Quaternion.identity;
			// Turns the ragdoll ±30° by comparing the first slot with the current one. Example:
			// list [6,7,5] with currentLeechAttack 2 gives 6 > 5, so -30; list [2,3,1] with index
			// 2 gives 2 > 1, so +30. Index 0 keeps the identity rotation.
			int oldInde = targetPositionList[0];
			int newIndex = targetPositionList[currentLeechAttack];

			if(oldInde > 4 && currentLeechAttack != 0) {
				if(oldInde > newIndex) {
					tempSquadRagDoll.transform.localEulerAngles = new Vector3(0, -30, 0);
				}else {
					tempSquadRagDoll.transform.localEulerAngles = new Vector3(0, 30, 0);
				}
			}else if(currentLeechAttack != 0) {
				if(oldInde < newIndex) {
					tempSquadRagDoll.transform.localEulerAngles = new Vector3(0, -30, 0);
				}else {
					tempSquadRagDoll.transform.localEulerAngles = new Vector3(0, 30, 0);
				}
			}
			SquadRagDollNew squadRagScript = tempSquadRagDoll.GetComponent<SquadRagDollNew>();
			tempSquadRagDoll.SetActive(true);
			squadRagScript.callFromLeech();
		}
	}
	
	/// <summary>
	/// Resumes walking; Update does the movement.
	/// </summary>
	void walkAgain () {
		animationByName("Walk");
		Rigidbody cBody = gameObject.GetComponent<Rigidbody>();
		cBody.isKinematic = false;
	}

	/// <summary>
	/// If the current slot is empty, it scans only the later entries and moves lastTarget to the
	/// first occupied one. lockIndex stops later matches from overwriting it. Example: list
	/// [2,3,4,1] with slot 2 empty and slot 3 occupied sets lastTarget to 1 and returns true. It
	/// returns false if none is found.
	/// </summary>
	bool anySquadAvailable() {

		bool output = true;
		if(ctrlScript.checkSquadAt(targetPositionList[lastTarget]) == 0) {
			output = false;
			if(lastTarget < targetPositionList.Count - 1) {
				int value = lastTarget + 1;
				int lockIndex = 0;
				for(int i = value; i < targetPositionList.Count; i++) {
					if(lockIndex == 0 && ctrlScript.checkSquadAt(targetPositionList[i]) == 1) {
						lockIndex = 1;
						lastTarget = i;
						output = true;
					}
				}		
			}
		}
		return output;
	}

	/// <summary>
	/// Action 3. The bounds check protects the list indexing inside anySquadAvailable, which may
	/// move lastTarget before the squad is fetched.
	/// </summary>
	void rayCastHit() {	
		if(lastTarget < targetPositionList.Count) {
			if(ctrlScript == null) {
				GameObject obj = GameObject.FindWithTag("EnemyCtrl");
				ctrlScript = obj.GetComponent<GameCtrl>();
			}
			if(anySquadAvailable()) {				
				tempSquad = ctrlScript.giveSquadAtMud(targetPositionList[lastTarget]);
				createSquadRagdoll();
			}else {
				walkAgain();
			}
		}
	}

	/// <summary>
	/// Destroys whatever needToDestroy holds when the Invoke fires.
	/// </summary>
	void destroyAfterDelay() {
		Destroy(needToDestroy);
	}
	
	/// <summary>
	/// Action 4: damages the grabbed squad. When it dies, the next catch is scheduled while
	/// lastTarget &lt; attackCount; otherwise the enemy walks. With attackCount 2 and no skipped
	/// slots, lastTarget goes 0, 1, 2, and the third kill resumes walking.
	/// </summary>
	void killSquadOnSmash() {
		if(tempSquad != null && statusInGame == 1 && myhealth > 0) {
			SquadEvent killSquad = tempSquad.GetComponent<SquadEvent>();
			if (killSquad != null) {
				float healthleft = killSquad.Damage(damageCount, Vector3.zero, 100, true);
				if(healthleft <= 0) {
					if(lastTarget < attackCount) {
						lastTarget++;
						animationByName("Idle");
						Invoke("CatcHCallAfterDelay", attackRate);
					}else {
						walkAgain();
					}
					needToDestroy = tempSquadRagDoll;
					tempSquadRagDoll = null;
					if(ctrlScript) {
						if(needToDestroy != null) {
							// The smash effect sits at the ragdoll's x, at y 1.13 and 1.5 units
							// lower on z; the ragdoll is destroyed 0.15 s later.
							ctrlScript.callVfx(new Vector3(needToDestroy.transform.position.x, 1.13f, needToDestroy.transform.position.z - 1.5f), "SmashSquad", null, 10);
						}
					}
					Invoke("destroyAfterDelay", 0.15f);
				}
			}
		}
	}

	void CatcHCallAfterDelay() {
		// A dead enemy does not catch again.
		if(myhealth > 0) {
			animationByName("Catch");
		}
		if(typeOfEnemy == 1) {
			attackSound.Play();
		}
	}
	
	void hideChain() {
		if(tempSquadRagDoll != null) {
			SquadRagDollNew squadRagScript = tempSquadRagDoll.GetComponent<SquadRagDollNew>();
			squadRagScript.setChainStatus(false);
		}
	}

	/// <summary>
	/// Moves currentLeechAttack to the next entry whose slot is occupied. Each pass increments it,
	/// so the loop ends either on a find or at the list's end. When the list runs out, the enemy
	/// walks, its target moves to z -1.96 and the tunnel collider is enabled.
	/// </summary>
	void checkForNextSMtoKill() {
		
		bool hasFoundSM = false;
		
		while(!hasFoundSM) {
			currentLeechAttack++;
			if(currentLeechAttack < targetPositionList.Count) {
				int targetIndex = targetPositionList[currentLeechAttack];
				if(ctrlScript.checkSquadAt(targetIndex) == 1) {					
					hasFoundSM = true;
					string animname = "catchRight";
					if(targetIndex <= 4) {
						// catchLeft also sets animationType 1, which places the ragdoll at a fixed
						// position in createSquadRagdoll. Example: list [6,7,5] at index 1 targets
						// 7 > 4 with a first entry of 6, not 8, so catchLeft.
						if((currentLeechAttack == 1 && targetPositionList[0] == 4) || currentLeechAttack == 2) {
							animname = "catchLeft";
							animationType = 1;
							if(typeOfEnemy == 1) {
								attackSound.Play();
							}
						}
					}else if(currentLeechAttack == 1 && targetPositionList[0] != 8) {
						animname = "catchLeft";
						animationType = 1;
						if(typeOfEnemy == 1) {
							attackSound.Play();
						}
					}	
					if(statusInGame == 1) {			
						golemAnimator.SetTrigger(animname);
						// Eating starts after 4.6 s, or 6 s for the third target.
						float delayTime = 4.6f;
						if(currentLeechAttack == 2) {
							delayTime = 6;
						}
						Invoke("leechEatStart", delayTime);
					}
				}
			}else {
				hasFoundSM = true;
				if(statusInGame == 1) {
					golemAnimator.SetTrigger("Walk");
				}
				moveToPoistion = new Vector3(moveToPoistion.x, 0.8f, -1.96f);
				if(reachToTunnelCollider != null) {
					reachToTunnelCollider.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Action dispatch for type 1. Actions 0 to 6 match type 0. Action 10 hides the ragdoll and
	/// damages the squad; on that squad's death it stops the gas and, only for the first target,
	/// looks for the next one. 11 spawns a ragdoll, 12 looks for the next target, and 14 and 15
	/// show the gas.
	/// </summary>
	void animCallForLeech(int actionNumber) {		
		if(actionNumber == 0 || actionNumber == 1) {
			movestatus = actionNumber;
		}else if(actionNumber == 2) {
			string vfxname = "XBarbWire";
			if(typeOfHitObj == 0) {
				vfxname = "SmashBlocker";
			}
			if(ctrlScript) {
				tempOtherObj.SetActive(false);				
				ctrlScript.callVfx(otherObjPosition, vfxname, null, 10);
			}
		}else if(actionNumber == 3) {
			rayCastHit();
		}else if(actionNumber == 4) {
			killSquadOnSmash();
		}else if(actionNumber == 5) {
			KilledBySquad();
		}else if(actionNumber == 6) {
			hideChain();
		}else if(actionNumber == 10) {
			if(tempSquadRagDoll != null) {
				tempSquadRagDoll.SetActive(false);
			}
			if(tempSquad != null) {		
				if(statusInGame == 1) {
					SquadEvent killSquad = tempSquad.GetComponent<SquadEvent>();
					if (killSquad != null) {
						float healthleft = killSquad.Damage(damageCount, Vector3.zero, 100, true);
						if(healthleft <= 0) {
							leechGas.SetActive(false);
							leechGasEmitter[2].Stop();
							if(currentLeechAttack == 0) {
								checkForNextSMtoKill();
							}
						}
					}
				}
			}
		}else if(actionNumber == 11) {
			createSquadRagdoll();
		}else if(actionNumber == 12) {
			checkForNextSMtoKill();
		}else if(actionNumber == 14) {
			if(!leechGas.activeSelf) {
				leechGas.SetActive(true);
			}
		}else if(actionNumber == 15) {
			leechGas.SetActive(true);			
			leechGasEmitter[2].Play();
		}
		
	}
	
	/// <summary>
	/// Entry point for animation events; type 1 goes to animCallForLeech.
	/// </summary>
	public void callsFromAnimCtrl(int actionNumber){
		if(typeOfEnemy == 0) {
			if(actionNumber == 0 || actionNumber == 1) {
				movestatus = actionNumber;
			}else if(actionNumber == 2) {
				string vfxname = "XBarbWire";
				if(typeOfHitObj == 0) {
					vfxname = "SmashBlocker";
				}
				if(ctrlScript) {
					tempOtherObj.SetActive(false);				
					ctrlScript.callVfx(otherObjPosition, vfxname, null, 10);
				}
			}else if(actionNumber == 3) {
				rayCastHit();
			}else if(actionNumber == 4) {
				killSquadOnSmash();
			}else if(actionNumber == 5) {
				KilledBySquad();
			}else if(actionNumber == 6) {
				hideChain();
			}
		}else {
			animCallForLeech(actionNumber);
		}
	}

	/// <summary>
	/// Only stops the enemy's actions; health is unchanged.
	/// </summary>
	void KilledBySquad() {
		statusInGame = 0;
	}
	/// <summary>
	/// Builds the type 1 list from groups 0–3 and 4–7: slot index+1, then index+2 unless at the
	/// group's end, then index unless at its start. Example: 5 gives [6,7,5] and 7 gives [8,7]; an
	/// index outside 0–7 leaves the list empty.
	/// </summary>
	void leechTargets(int index) {
		currentLeechAttack = 0;
		if(index >= 0 && index <= 3) {
			targetPositionList.Add(index + 1);
			if(index != 3) {
				targetPositionList.Add(index + 2);
			}
			if(index != 0) {
				targetPositionList.Add(index);
			}
		}else if(index >= 4 && index <= 7) {
			targetPositionList.Add(index + 1);
			if(index != 7) {
				targetPositionList.Add(index + 2);
			}
			if(index != 4) {
				targetPositionList.Add(index);
			}
		}
		for(int i = 0; i < targetPositionList.Count; i++) {
			GameObject tempObj = ctrlScript.giveSquadAtMud(targetPositionList[i]);
		}
	}
	
	/// <summary>
	/// Only a true value on a living, active enemy plays emitter 0 and the sound; otherwise the gas
	/// object is just set to value.
	/// </summary>
	void leechGasStatus(bool value) {
		if(statusInGame == 1 && myhealth > 0 && value) {
			if(leechGas != null) {			
				leechGas.SetActive(true);
				leechGasEmitter[0].Play();
				gasAttackSound.Play();
			}
		}else {
			if(leechGas != null) {						
				leechGas.SetActive(value);
			}
		}
	}
	void leechEndGasAction() {		
		leechEndGas.SetActive(true);
		leechGasEmitter[1].Play();
		gasAttackSound.Play();
	}
	void leechGasWithDelay () {		
		leechGasStatus(true);
	}
	
	/// <summary>
	/// 0 starts a gas attack: the gas appears after 4 s and StopGasAttack runs after 9 s. 1 resumes
	/// walking and 2 stops the gas. This is ignored once statusInGame is 0.
	/// </summary>
	public void callFromLeechParent(int index) {
		if(statusInGame == 1) {
			if(index == 0) {
				golemAnimator.SetTrigger("GasAttack");	
				Invoke("StopGasAttack", 9);			
				Invoke("leechGasWithDelay", 4);
				ctrlSounds(1, false);
			}else if (index == 1) {
				golemAnimator.SetTrigger("Walk");
				ctrlSounds(1, true);
			}else if(index == 2) {	
				leechGas.SetActive(false);		
				leechGasEmitter[0].Stop();
			}
		}
	}
	
	/// <summary>
	/// Needs values to hold at least five entries: health, damage per hit, speed, range,
	/// attackRate. If this runs before Start, Start later replaces movementSpeed and range.
	/// </summary>
	public void showGolemWith(float healthValue, int position, Transform moveTo, GameObject SpwanPossObj, float[] values, bool waitfordeathTemp){
		EnemyValues tempValue = this.gameObject.GetComponent<EnemyValues>();
		waitForDeath = waitfordeathTemp;
		damageCount = values[1];
		smIndex = position;
		enemyType = 5;
		movementSpeed = values[2];
		myhealth = values[0];
		EnemyHelathText.text = myhealth.ToString();
		startHealth = values[0];
		SpwanPos = SpwanPossObj.transform;
		attackRate = values[4];
		if(typeOfEnemy == 0) {
			attackCount = 2;
		}else {
			attackCount = 1;
		}
		range = values[3];
		// Waypoints are added in hierarchy order.
		foreach (Transform slot in SpwanPos) {
			points.Add(slot);
		}

		if(typeOfEnemy == 1) {
			moveToPoistion = new Vector3(moveTo.position.x, 0.8f, moveTo.position.z);
			enemyType = 101;
		}else {
			moveToPoistion = moveTo.position;
		}

		if(ctrlScript == null) {
			GameObject obj = GameObject.FindWithTag("EnemyCtrl");
			ctrlScript = obj.GetComponent<GameCtrl>();
		}

		// Type 0 slot orders exist only for spawn positions 0, 7 and 3. Any other position leaves
		// the list empty, squadAvailable false, and checkDistance never starts an attack.
		if(typeOfEnemy == 0) {
			if(position == 0) {
				targetPositionList.Add(0);
				targetPositionList.Add(5);
				targetPositionList.Add(1);
				targetPositionList.Add(2);
				targetPositionList.Add(3);
				targetPositionList.Add(4);
				targetPositionList.Add(6);
				targetPositionList.Add(7);
				targetPositionList.Add(8);
			}else if (position == 7) {
				targetPositionList.Add(2);
				targetPositionList.Add(3);
				targetPositionList.Add(4);
				targetPositionList.Add(1);
			}else if(position == 3) {
				targetPositionList.Add(6);
				targetPositionList.Add(7);
				targetPositionList.Add(8);
				targetPositionList.Add(5);
			}
			
			if(targetPositionList.Count > 0) {
				lastTarget = 0;
				squadAvailable = true;
			}else {
				squadAvailable = false;
			}
		}else {
			leechTargets(smIndex);
		}
	}

	/// <summary>
	/// Stops the animations on the root's EnemyMoveParent, if it has one.
	/// </summary>
	void stopParent() {
		GameObject parentObj = transform.root.gameObject;
		if(parentObj != null) {
			EnemyMoveParent moveParent = parentObj.GetComponent<EnemyMoveParent>();
			if(moveParent != null) {
				moveParent.stopAllAnimations();
			}
		}
	}

	public float DamageShow() {
		return myhealth;
	}
	
	/// <summary>
	/// Subtracts the hit and returns the remaining health. The death branch needs statusInGame 1,
	/// so it runs once. For type 1, gun_caliber 1000 skips the hit effect.
	/// </summary>
	public float Damage(float health, int lastHit, Vector3 hitPoint, int gun_caliber){
		myhealth -= health;
		healthInSlider();
		if(typeOfEnemy == 0) {
			mudEffect.SetActive(true);
			// Random.Range(1, 3) uses the int overload, so y is 1 or 2; cancelling first restarts
			// the 0.5 s hide timer on each hit.
			mudEffect.transform.localPosition = new Vector3(Random.Range(-1.0f, 0.5f), Random.Range(1, 3), 1.48f);
			CancelInvoke("MudEffectHide");
			Invoke("MudEffectHide", 0.5f);
		}
		if (myhealth <= 0 && statusInGame == 1) {
			if(leechGas != null) {
				leechGas.SetActive(false);
			}
			if(waitForDeath) {
				if (enemyCtrlScript == null) {
					GameObject obj = GameObject.FindWithTag ("EnemyCtrl");
					enemyCtrlScript = obj.GetComponent<EnemyCtrl> ();
				}
				enemyCtrlScript.CheckWaitForEnemyCount ();
			}
			stopParent();
			statusInGame = 0;
			movestatus = 0;
			lastHitBy = lastHit;
			ctrlSounds(-100, false);
			if (tempSquadRagDoll != null) {
				SquadRagDollNew squadRagScript = tempSquadRagDoll.GetComponent<SquadRagDollNew>();
				squadRagScript.stopAllOtherAction();
				tempSquadRagDoll.SetActive(false);
			}		
			if(typeOfEnemy == 1) {
				CreateureSound.clip = deadSound;
				CreateureSound.Play();
				CancelInvoke("PlaySoundFn");
			}else {
				CancelInvoke("PlaySoundFn");
			}	
			sendMessageToCtrl();	
		}else {
			if(typeOfEnemy == 0) {
				if (enemyCtrlScript == null) {
					GameObject obj = GameObject.FindWithTag ("EnemyCtrl");
					enemyCtrlScript = obj.GetComponent<EnemyCtrl> ();
				}
			}else {
				if (enemyCtrlScript == null) {
					GameObject obj = GameObject.FindWithTag ("EnemyCtrl");
					enemyCtrlScript = obj.GetComponent<EnemyCtrl> ();
				}
				if(enemyCtrlScript && gun_caliber != 1000) {
					enemyCtrlScript.showEffectFromEnemy(hitPoint, "BoseObj", this.gameObject.transform, gun_caliber);
				}
			}
		}
		EnemyHelathText.text = myhealth.ToString();
		return myhealth;
	}
	void MudEffectHide()
	{	
		mudEffect.SetActive(false);
	}
	
	/// <summary>
	/// Freezes movement and animation.
	/// </summary>
	public void onGameEndMud() {
		movestatus = 0;
		if(golemAnimator == null) {
			golemAnimator = GetComponent<Animator>();
		}
		golemAnimator.speed = 0;
	}
	void callAfterDelete() {

	}
	// Use this for initialization
	void Start () {
		// Caches the controller and animators. Speed becomes 0.6, or 2.0 for type 1, and range
		// comes from EnemyValues. The creature sound starts after 10 s.
		GameObject obj = GameObject.FindWithTag("EnemyCtrl");
		ctrlScript = obj.GetComponent<GameCtrl>();
		sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();
		golemAnimator = GetComponent<Animator>();
		EnemyValues tempValue = this.gameObject.GetComponent<EnemyValues>();
		movementSpeed = 0.6f;
		actionStatus = 0;
		range = tempValue.Range;
		if(typeOfEnemy == 1) {
			movementSpeed = 2.0f;
			range = tempValue.Range;
			Invoke("callAfterDelete", 1);
		}
		Invoke("PlaySoundFn", 10);
	}

	/// <summary>
	/// Reschedules itself every 10 s; Damage cancels it on death.
	/// </summary>
	void PlaySoundFn() {
		CreateureSound.Play();
		CancelInvoke("PlaySoundFn");
		Invoke("PlaySoundFn", 10);
	}
	
	void checkDistance() {
		// Only z is compared, so the distance is positive while the enemy is still beyond the
		// target.
		float distance = gameObject.transform.position.z - moveToPoistion.z;
		// Type 0 sets actionStatus even when no squad is found, so it never checks again and keeps
		// walking.
		if(typeOfEnemy == 0 && distance <= range && actionStatus == 0 && squadAvailable) {
			actionStatus = 1;
			if(anySquadAvailable()) {
				if(tempSquad == null) {
					tempSquad = ctrlScript.giveSquadAtMud(targetPositionList[lastTarget]);
				}
				animationByName("Catch");
				if(enemyType == 1) {
					attackSound.Play();
				}
				movestatus = 0;
			}
		}else if(typeOfEnemy == 1 && distance <= range && actionStatus == 0) {
			actionStatus = 1;
			if(ctrlScript.checkSquadAt(targetPositionList[lastTarget]) == 1) {
				callFromLeechParent(2);
				leechGas.SetActive(false);
				animationByName("Catch");
				if(typeOfEnemy == 1) {
					attackSound.Play();
				}
				isLeechStopMovemeent = true;
				Invoke("leechEatStart", 1.2f);
				createSquadRagdoll();
				movestatus = 0;
			} else {
				checkForNextSMtoKill();
			}
		}else if(typeOfEnemy == 1 && distance  <= range + 15 && actionStatus == 0 && !leechAttakAtart) {
			callFromLeechParent(0);
			leechAttakAtart = true;
			isLeechStopMovemeent = true;
			movestatus = 0;
			
		}	
	}

	void GasAttackFn() {
		callFromLeechParent(0);
	}
	/// <summary>
	/// While attackCount &gt; 1 and the "GameOver" pref is 0, it repeats the gas after attackRate
	/// and decrements the count. At attackCount 1 it hides the gas and walks after 1 s.
	/// </summary>
	void StopGasAttack(){
		if(attackCount > 1) {
			if(PlayerPrefs.GetInt("GameOver")== 0) {
				Invoke("GasAttackFn", attackRate);
				attackCount--;
			}
		}else {
			leechGas.SetActive(false);
			Invoke("StartWalk", 1);
		}
	}
	public void GasAttackStopEvent(int type)
	{	
		// 0 hides the gas; any other value shows it and plays the sound.
		if (type == 0) {
			leechGas.SetActive(false);	
		} else {
			
			leechGas.SetActive(true);
			gasAttackSound.Play();
		}
	}
	
	void StartWalk(){
		callFromLeechParent(1);
		movestatus = 1;
		isLeechStopMovemeent = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Waypoints are followed in order at a fixed height (0.5 for type 0, 0.7 for type 1), then
		// the enemy heads to moveToPoistion; type 1 keeps the target's own y on that last leg.
		checkDistance();
		healthSlider.transform.LookAt(moveToPoistion);
		
		if(movestatus == 1 && typeOfEnemy == 0) {
			if(count < points.Count) {
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, new Vector3(points[count].transform.position.x, 0.5f, points[count].transform.position.z), Time.deltaTime * movementSpeed);
				if(Vector3.Distance(gameObject.transform.position,points[count].transform.position)< 0.5f){
					count++;
				}
			} else {
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, new Vector3(moveToPoistion.x, 0.5f, moveToPoistion.z), Time.deltaTime * movementSpeed);
			}
		}else if(typeOfEnemy == 1 && movestatus == 1 && !isLeechStopMovemeent) {
			if(count < points.Count) {
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, new Vector3(points[count].transform.position.x, 0.7f, points[count].transform.position.z), Time.deltaTime * movementSpeed);
				if(Vector3.Distance(gameObject.transform.position,points[count].transform.position)< 0.5f){
					count++;
				}
			} else {
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, moveToPoistion, Time.deltaTime * movementSpeed);
			}
		}
	}
}
