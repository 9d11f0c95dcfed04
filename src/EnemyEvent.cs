using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class EnemyEvent : MonoBehaviour 
{
	//slider to show health for enemy
	public  Slider healthSlider;	
	//text object to show health count for enemy
	public 	Text EnemyHelathText;	
	//crossed delegate to ctrl
	public  delegate void ENEventDelegate0(Vector3 posDied,AnimatorStateInfo AnimState,int enemyType,Vector3 dir,int typeOfKill);
	public event ENEventDelegate0 enEventDelegate0;
	//call back delegate to ctrl
	public  delegate GameObject ENEventDelegate1(int functionNo, int index, int action,int status);
	public event ENEventDelegate1 enEventDelegate1;
	//call back delegate to game ctrl
	public  delegate void ENEventDelegate2(Vector3 pointToShow,string tagName, Transform parent,int caliberType);
	public event ENEventDelegate2 enEventDelegate2;
	//call back delegate to enemy move parent
	public  delegate void ENEventDelegate3();
	public event ENEventDelegate3 enEventDelegate3;
	//enemy controller script
	private EnemyCtrl enemyCtrlScript;
	//game controller script
	private GameCtrl gameCtrlScript;
	//debuging process
	public bool printIT;
	//animator for enemy
	private Animator enemyAnimator;
	//animator for slide
	private Animator sliderAnimator;
	//variable to have reload time
	private float ReloadTime = 5f;
	//wait for seconds(2.5 second) used ins coroutine
	private WaitForSeconds timeForReload;
	//wait for seconds(random time from 0.3 to 1)
	private WaitForSeconds startShootAfterDelay;
	//wait for seconds(1 second) used ins coroutine
	private WaitForSeconds waitForReload;
	//wait for seconds(1 second) used ins coroutine
	private WaitForSeconds waitForOtherAnim;
	//wait for seconds(10 seconds) used ins coroutine
	private WaitForSeconds climbCheckTime;
	//variable to get move status of enemy
	private float MoveStatus;
	//variable to enemy type(soldier,heavy,ragider and grenadier)
	private int enemyType;
	//variable to get collision status when leader collide with barwire
	private int collidingBarwire;
	//variable to get status which is collided
	private int movingParent;
	//variable to check move status has started
	private int pMoveStarted;
	//variable to check move status has ended
	private int pMoveEnd;
	//variable to get current game level
	private int gameLevel;
	//variable to get reload status
	private int isReloading;
	//variable to get damage type of enemy whose dying(heavy killed by me or by other input)
	private int killedBy;
	//variable to check enemy is valid to pass game through this
	private int statusInGame;
	//variable to check enemy is climbing made trench
	private int isClimbingUp;
	//flag to check enemy is barbwire lead used
	private bool isBarbWire;
	//flag to check enemy is in safe positoon
	private bool enemyActingNormal;
	//direction of hit for enemy
	private Vector3 lastHitDir;
	//gives current info of animation which is playing in enemy
	private AnimatorStateInfo lastInfo;
	//last hit collider of enemy with either barwire or tank blocker
	private Collider lastHitCollider;
	//dummy climber game object with enemy climbing up
	public 	GameObject otherEPrefabs;
	//flag to check collision between enemy and other
	private bool isCollisionCall;
	//flag to check cqc case between enemy and squad
	private bool IsCqcCall;
	//flag to check bayonet cqc case between enemy and squad
	private bool isBayonetCQCStart;
	//flag to check pistol cqc case between enemy and squad
	private bool pistolCqcCall;
	//flag to check enemy is killed squad
	private bool isSquadKilled;
	//flag to check enemy is in trench
	private bool isEnemyInTrench;
	//flag to check enemy is in tunnel
	private bool isEnemyInTunnel;
	//flag to check enemy is hitted fog
	public  bool isHitFog;
	//flag to check enemy is collide line
	private bool isCollideLine;
	//variable to set grid number for enemy (grid number contains collection of enemies)
	private int gridNO;	//grid for enemy
	//variable to set count of clones in level
	public  int countGenerateCount;
	private bool isSenemyShoot;		//true or false
	private bool isBarbareHit;		//true or false
	private bool waitforDeath; //true or false
	private int ShootCount;
	private int lodShootCount = 5;
	//variable to check game status in game over or game
	private int gameStatus = 1;

	/// <summary>
	/// This function is called to get call back from ctrl
	/// </summary>
	/// <returns>The event1 fun.</returns>
	/// <param name="functionNo">Function no.</param>
	/// <param name="index">Index.</param>
	/// <param name="action">Action.</param>
	/// <param name="status">Status.</param>
	GameObject callEvent1Fun(int functionNo, int index, int action,int status)
	{
		if(enEventDelegate1!=null)
			return enEventDelegate1(functionNo,index,action,status);
		return null;
	}

	/// <summary>
	/// This function is called to restart the selected enemy
	/// </summary>
	/// <param name="isFromReset">If set to <c>true</c> is from reset.</param>
	void reSetEnemy(bool isFromReset)
	{
		isEnemyInTunnel = false;
		pMoveStarted = 0;
		pMoveEnd = 0;
		checkStuck(false);
		statusInGame = 1;
		isClimbingUp = 0;
		enemyActingNormal = false;
		isBarbWire = false;
		collidingBarwire = 0;
		movingParent = 0;
		// Health returns to startHealth, which setEnemyValues sets; the reset uses no level value
		// of its own.
		myhealth = startHealth;
		EnemyHelathText.text = myhealth.ToString();
		healthSlider.value = 11f;
		gameObject.SetActive(true);
		enemyAnimator.SetInteger("onHit",0);
		enemyAnimator.SetBool("MyTarget",true);
		MoveStatus = 0f;
		callAnim("holdWalk",2);
		lastInfo = enemyAnimator.GetCurrentAnimatorStateInfo(0);
		isReloading = 0;
		enemyAnimator.SetFloat("MoveStatus",MoveStatus);
		enemyAnimator.SetBool("Reloaded",false);
		lastHitDir = Vector3.zero;
		isCollisionCall = false;
		IsCqcCall = false;
		isBayonetCQCStart = false;
		isSquadKilled = false;
		isEnemyInTrench = false;
		isHitFog = false;
		// Special_FrenchTown swaps in the normal animator, undoing the special animator loaded by
		// SpecialEnemyCall.
		if (Application.loadedLevelName == "Special_FrenchTown") {
			SpecialEnemyCallReset (enemyType);
		}

		if (Application.loadedLevelName == "Special_WarFactory" || Application.loadedLevelName == "Special_Abbey" ||
			Application.loadedLevelName == "Special_EnemyHQ")
			isHitFog = true;

		isCollideLine = false;		
		pistolCqcCall = false;
		// Counts each reuse of this pooled enemy.
		countGenerateCount ++;
		isSenemyShoot = false;
	}

	/// <summary>
	/// This function is called from animation critical frame - start
	/// </summary>
	public void ReloadStart()
	{
	}

	/// <summary>
	/// This function is called from animation critical frame - end
	/// </summary>
	public void ReloadEnd()
	{
	}

	/// <summary>
	/// /// This function is called to reload the rifle for enemy
	/// </summary>
	/// <param name="action">Action likes 0 and 1 to start reload, 2 to end reload.</param>
	void enemyReload(int action)
	{
		if(action == 0)
		{
			// isReloading is only set while standing, so a walking enemy reports no reload.
			if(MoveStatus < 1)
				isReloading = 1;
			if(enemyType == 3 || enemyType == 4)
			{
				if(MoveStatus < 1)
					enemyAnimator.SetBool ("Reloaded", false);
				enemyAnimator.SetTrigger ("Reload");
				enemyAnimator.SetInteger ("onHit", 1);
			}
		}
		else	if(action == 1)
		{		
			if(enemyType == 0 || enemyType == 4)
			{
				// Types 0 and 4 reload only when standing, or when moving while held against wire.
				if(MoveStatus == 0 ||(MoveStatus == 1 && collidingBarwire == 1))
				{
					enemyAnimator.SetTrigger ("Reload");
					enemyAnimator.SetInteger ("onHit", 1);
				}
			}
			else	if(enemyType == 2)
			{
				enemyAnimator.SetBool ("Reloaded", false);
				enemyAnimator.SetInteger ("onHit", 2);
			}
		}
		else
		{
			if(	enemyType == 0 || enemyType == 2 ||enemyType == 3  ||enemyType == 4)
			{
				enemyAnimator.SetBool("Reloaded",true);
			}
			isReloading = 0;
		}
	}

	/// <summary>
	/// /// This function is called to perform reload for each 5 seconds also depends type of enemy
	/// </summary>
	/// <returns>The time.</returns>
	IEnumerator reloadTime ()
	{
		if(isClimbingUp == 0)
		{
			enemyReload(0);
		}
		if(isClimbingUp == 0)
		{
			enemyReload(1);
		}
		// timeForReload is 2.5 seconds from Start until setEnemyValues replaces it with the given
		// reload time.
		yield return timeForReload;
		
		// Heavy enemies standing still get an extra second before the reload ends.
		if(enemyType == 3)
		{
			if(MoveStatus < 1)
			{
				yield return new WaitForSeconds(1);				
			}
		}
		if(isClimbingUp == 0)
		{
			enemyReload(2);
		}
	}
	/// <summary>
	/// This function is called to play the shooting animation after few seconds of delay
	/// </summary>
	/// <returns>The after delay.</returns>
	IEnumerator shootAfterDelay ()
	{
		yield return startShootAfterDelay;
		if(isClimbingUp == 0)
		{
			enemyAnimator.SetTrigger ("Shoot");
			enemyAnimator.SetInteger("onHit",0);			
		}
	}

	/// <summary>
	/// This function is called to play reload and shoot animation depends of its type of enemy
	/// </summary>
	/// <param name="callRelaod">If set to <c>true</c> call relaod.</param>
	void reLoadAndShoot(int callRelaod)
	{
		// StopCoroutine called with a fresh IEnumerator does not match the running instance, so an
		// earlier reloadTime keeps running; only StopAllCoroutines (action 2) ends it.
		StopCoroutine(reloadTime());	
		if(callRelaod == 1)		
		{
			StartCoroutine(reloadTime());	
		}
	}
	/// <summary>
	/// This function is called to play shooting animation
	/// </summary>
	void justShoot()
	{
		// A new shootAfterDelay instance is passed here, so an earlier pending shot is not
		// cancelled and two Shoot triggers can fire.
		StopCoroutine(shootAfterDelay());
		StartCoroutine(shootAfterDelay());
	}

	/// <summary>
	/// This functio nis called to play animation with enemy(idel standing to hold standing) in coroutine
	/// </summary>
	/// <returns>The with name.</returns>
	/// <param name="name">Name.</param>
	IEnumerator playAnimWithName (string name)
	{
		yield return waitForOtherAnim;
		if(isClimbingUp == 0 && movingParent == 0)
		{
			enemyAnimator.SetTrigger (name);
		}
	}

	/// <summary>
	/// This function is called to play animation with enemy(idel standing to hold standing)
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="number">Number.</param>
	void callAnim(string name, int number)
	{
		enemyAnimator.SetInteger ("onHit",number);
		// A fresh enumerator is passed, so a pending playAnimWithName from an earlier call still
		// fires its trigger after its one-second wait.
		StopCoroutine(playAnimWithName(name));
		StartCoroutine(playAnimWithName(name));
	}

	/// <summary>
	/// This function gets the animator from enemy
	/// </summary>
	void getAnimator()
	{
		if(enemyAnimator == null)
			enemyAnimator = GetComponent<Animator>();
	}

	/// <summary>
	/// This function is called to check enemy is stuck somewhere
	/// </summary>
	/// <returns>The status.</returns>
	IEnumerator stuckStatus()
	{
		yield return climbCheckTime;
		// After ten seconds of climbing, an enemy that never crossed range and is still below y
		// 0.1 is treated as stuck and killed.
		if(enemyActingNormal != true)
		{
			if(gameObject.transform.position.y < 0.1f)
			{
				// Killing with the remaining health drives myhealth to exactly 0, which meets the
				// <= 0 death rule.
				Damage(myhealth, Vector3.zero,0, Vector3.zero);
			}
		}
	}

	/// <summary>
	/// This method is called to start or stop enemy stuck status -> coroutine of stuck status
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	void checkStuck(bool value)
	{
		// Stopping by string matches coroutines started by string, which is why checkStuck starts
		// stuckStatus by name; mixing the two forms would leave a timer running.
		StopCoroutine("stuckStatus");
		if(value == true)
		{
			StartCoroutine("stuckStatus");
		}
	}

	/// <summary>
	/// /// This function is called to perform animation in play
	/// </summary>
	/// <param name="action">Action.</param>
	public void callAnimation(int action)
	{
		getAnimator();
		// Reset runs before the active check so an inactive pooled enemy can be revived.
		if(action == 3)
		{
			reSetEnemy(true);		//play restart function
			return;
		}
		if(gameObject.activeSelf == false || enemyAnimator == null)
			return;
		switch(action)
		{
		case 0 : 	reLoadAndShoot(1);		break;	//play relaod rifle finction
		case 1 : 	
			if(enemyType != 3)
			{
				justShoot();
			}
			//play shoot function
			break;
		case 2 : 	StopAllCoroutines();	break;	//stop all the coroutines
		case 4 : 					//play aim Walk animation
				enemyAnimator.SetBool("Reloaded",false);
				callAnim("AimWalk",3);
				break;
		case 5 : 					//play hold the rifle -- idel standing animation
				MoveStatus = 0;
				enemyAnimator.SetFloat("MoveStatus",MoveStatus);
				enemyAnimator.SetBool("MyTarget",false);
				if(enemyType == 3)
				{
					enemyAnimator.CrossFade("AimWalk", 0.1f);
					enemyAnimator.SetInteger ("onHit", 2);
				}
				else
				{
					callAnim("holdWalk",2);
				}
				break;
		case 6 : 					//play walk with rifle animation
				enemyAnimator.SetBool("Reloaded",true);
				callAnim("AimWalk",3);
				break;
		case 7 : 					//throw grenade from enemy with thorw grenade animation
				reLoadAndShoot(0);
				isReloading = 0;
				callAnim("WalkGrenade",5);
				break;
		case 9 :					//play baynet with rifle animation
				MoveStatus = 1;
				enemyAnimator.SetFloat("MoveStatus",MoveStatus);
				enemyAnimator.SetTrigger("BayonetAttack");
				enemyAnimator.SetBool("Reloaded",true);
				isReloading = 0;
				break;
		case 10 :  //play climbing up - 10 - for tank blocker		11	- for parent enemy ride (outside trench)
		case 11:
				pMoveStarted = 1;
				pMoveEnd = 0;
				movingParent = action;
				// The enemy snaps to its carrier's origin before the ride starts.
				gameObject.transform.localPosition = Vector3.zero;
				if(action == 10)
				{
					enemyAnimator.SetTrigger("Climb");
					// Only the tank-blocker climb arms the stuck timer; the outside-trench ride
					// does not.
					checkStuck(true);
				}				
				break;
		case 12 :						//play climb ending image
				if(statusInGame == 1)
				{	
					// Only a living enemy finishes the climb; this resumes the AI, shooting and
					// walking in that order.
					CallEnemyAI(1);
					CallShootFnAi();
					isReloading = 0;
					isClimbingUp = 0;
					pMoveEnd = 1;
					MoveStatus = 1;
					enemyAnimator.SetFloat("MoveStatus",MoveStatus);
					movingParent = 0;
					walkStatus(1);
				}				
				break;
		case 13:	//freeze the animation
				enemyAnimator.speed = 0f;
				break;
		}
	}

	/// <summary>
	/// This function is called by animation on last frame
	/// </summary>
	public void EndClimbAnim ()
	{
		enemyAnimator.SetFloat("MoveStatus",0);		
	}

	/// <summary>
	/// This function is called by animation for heavy gunner enemy
	/// </summary>
	public void ShootfnCallFromAi()
	{
		enemyAnimator.SetTrigger ("Shoot");
	}

	/// <summary>
	/// This function returns the current enemy gameobject index value
	/// </summary>
	/// <returns>The en object name.</returns>
	public int enObjName ()
	{
		return getMyIndex();
	}

	/// <summary>
	/// This function returns the enemy gme object value
	/// </summary>
	/// <returns>The en object.</returns>
	public GameObject sendEnObject()
	{
		return this.gameObject;
	}

	/// <summary>
	/// This function returns the squad game object at the given index
	/// </summary>
	/// <returns>The squad object.</returns>
	/// <param name="index">Index.</param>
	public GameObject squadAtPosition( int index)
	{
		return callEvent1Fun(0,index,1000,1000);
	}

	/// <summary>
	/// This function is called to instantiate the game object prefab when call from enemy script
	/// </summary>
	/// <returns>The for enemy.</returns>
	/// <param name="objName">Object name.</param>
	public GameObject createObjforEnemy(string objName)
	{
		var instgamObj = Instantiate(Resources.Load(objName, typeof(GameObject))) as GameObject;
		return instgamObj;
	}	

	/// <summary>
	/// This method is called to get enemy index value from object index
	/// </summary>
	/// <returns>The my index.</returns>
	public int getMyIndex()
	{
		// The index is the object's name with every "Fighter" removed; any other text left in the
		// name makes int.Parse throw.
		string subText = this.gameObject.name.Replace("Fighter",string.Empty);
		int toInt = int.Parse(subText);
		return toInt;

	}

	/// <summary>
	/// This method is called to play shooting animation for different types of enemies
	/// </summary>
	public void ShootNow()
	{
		if(this.gameObject.activeSelf)
		{
			if(enemyType == 0 || enemyType == 1 ||enemyType == 2 || enemyType == 3 ||enemyType == 4)
			{
				// isSenemyShoot throttles reports to once per ResetShootAnim wait, from 0.07 to
				// 2.3 seconds by type.
				if(isSenemyShoot == false)
				{
					isSenemyShoot = true;
					StartCoroutine("ResetShootAnim");
					callEvent1Fun(1,getMyIndex(),3,1);
				}
			}
			else
			{
				callEvent1Fun(1,getMyIndex(),3,1);
			}
		}
	
	}

	void CallWalkStart()
	{
		callEvent1Fun(1,getMyIndex(),1,1);
	}

	/// <summary>
	/// This function is called to check current enemy is in walking mode or not
	/// </summary>
	/// <param name="walkStatus">Walk status.</param>
	public void walkStatus(int walkStatus)
	{
		if(this.gameObject.activeSelf)
		{
			// Heavy enemies past the fog switch to aim walk at once; otherwise the walk start is
			// reported after a delay.
			if(enemyType == 3 && isHitFog)
			{
				callAnimation(6);	
				enemyAnimator.SetBool("isShootChange",true);
			}
			else if(enemyType == 3)
			{
				CancelInvoke("CallWalkStart");
				Invoke("CallWalkStart",1);
			}
			if(enemyType == 2 && walkStatus == 2)
			{
				CancelInvoke("CallWalkStart");
				Invoke("CallWalkStart",1f);
			}
			else if((enemyType == 1 ||enemyType == 0) && walkStatus == 2)
			{
				CancelInvoke("CallWalkStart");
				Invoke("CallWalkStart",1.4f);
			}
			callEvent1Fun(1,getMyIndex(),1,walkStatus);
		}	
	}

	/// <summary>
	/// This function is called when heavy pysically gives reloading to give damage to squad
	/// </summary>
	public void HeavyReload()
	{
		if(this.gameObject.activeSelf)
		{
			callEvent1Fun(1,getMyIndex(),203,203);
		}
	}

	/// <summary>
	/// This function is called to throw the grenade 
	/// </summary>
	/// <param name="option">Option to check max force for thorw grenade.</param>
	public void ThroughGrenade(int option)
	{
		if(this.gameObject.activeSelf)
		{
			// Option 5 is used to resume the pre-obstacle animation instead of throwing.
			if(option == 5)
			{
				playLastAfterTankBlockerAnim();
			}
			else
			{
				if(enemyType == 0 || enemyType == 1 ||enemyType == 2 || enemyType == 3 ||enemyType == 4)
				{
					if(isSenemyShoot == false)
					{
						isSenemyShoot = true;
						StartCoroutine("ResetShootAnim");
						callEvent1Fun(1,getMyIndex(),4,option);
					}
				}
				else
				{
					callEvent1Fun(1,getMyIndex(),4,option);
				}
			}
		}
	}


	IEnumerator ResetShootAnim()
	{
		if(enemyType == 0 || enemyType == 1)
		{
			yield return new WaitForSeconds(1.1f);
		}
		else if(enemyType ==2)
		{
			yield return new WaitForSeconds(2.3f);
		}
		else if(enemyType ==4)
		{
			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			yield return new WaitForSeconds(0.07f);
		}
		isSenemyShoot = false;
	}



	public void ShootStart()
	{
		if(getMyIndex() == 0)
		{
		}
	}

	/// <summary>
	/// This function is called heavy gunner for play animation for shoot
	/// </summary>
	public void AnimShootStart()
	{
	}

	public void ShootEnd()
	{
		if(getMyIndex() == 0)
		{
		}
	}

	/// <summary>
	/// This function is called by barb wire end plane animation
	/// </summary>
	public void BarbWireKill()
	{
		Invoke("KillBarbWireEnemy",2f);
	}

	private void KillBarbWireEnemy()
	{
		if(this.gameObject.activeSelf)
		{
			// Damage of health plus 100 always takes health to zero or below, so the wire kill
			// cannot leave the enemy alive.
			Damage(myhealth + 100, Vector3.zero,3,Vector3.zero);
			// Runs after the enemy may already be inactive; it still damages the wire obstacle by
			// 7.5 through lastHitCollider.
			reduseHealth(7.5f);
		}
	}

	/// <summary>
	/// This function is called by shoot animation to give damage to optional objects
	/// </summary>
	public void giveDamageToObstacle()
	{
		int toReturn = reduseHealth(25);
		// Once the obstacle is down the enemy returns to its earlier animation and walks on
		// standing.
		if(toReturn == 1)
		{
			playLastAfterTankBlockerAnim();
			walkStatus(1);
			MoveStatus = 0;
			enemyAnimator.SetFloat("MoveStatus",MoveStatus);
		}	
	}
	/// <summary>
	/// /// This function is called by shoot animation to give damage to squad and enemies
	/// </summary>
	public void BayonetAttack()
	{
		if(this.gameObject.activeSelf)
		{
			callEvent1Fun(1,getMyIndex(),5,1);
		}
	}

	/// <summary>
	/// This function is called by thorw grenade animation to get the grenade and delete from prefab
	/// </summary>
	public void FireAttack()
	{
		if(this.gameObject.activeSelf)
		{
			callEvent1Fun(1,getMyIndex(),7,1);
		}
	}

	/// <summary>
	/// This variable used to update the health in customized value
	/// </summary>
	private float myhealth = 1.0f;
	private float startHealth = 1.0f;
	/// <summary>
	/// This coroutines called to hide the slider after reload time seconds
	/// </summary>
	/// <returns>The slider after delay.</returns>
	IEnumerator hideSliderAfterDelay()
	{
		yield return timeForReload;
		if(this.gameObject.activeSelf)
		{
			sliderAnimator.SetTrigger("HideSlider");
		}
	}

	/// <summary>
	/// This function is called to play slider animation
	/// </summary>
	public void showSlider()
	{
		if(this.gameObject.activeSelf)
		{
			if(sliderAnimator!=null)
			{
				// The show trigger only fires when the slider is not already in the EnemySlider
				// state, so repeat hits do not restart the hide timer.
				if (sliderAnimator.GetCurrentAnimatorStateInfo (0).IsName ("EnemySlider") != true) {
					sliderAnimator.SetTrigger ("ShowSlider");
					StopCoroutine (hideSliderAfterDelay ());
					StartCoroutine (hideSliderAfterDelay ());
				}
			}
		}
	}
	/// <summary>
	/// This function is wcalled to set value for enemy slider 
	/// </summary>
	void healthInSlider()
	{
		showSlider();
		// Health is scaled to 0..10 and truncated, e.g. 3 of 40 gives 0.75, shown as 1 so a living
		// enemy never reads empty; the slider reset value 11 is above this range.
		float Percent = (myhealth)/(startHealth) * 10;
		healthSlider.value = (int)Percent;	
		if(Percent < 1  && Percent > 0)
		{
			healthSlider.value = 1;
		}
		if(healthSlider.value < 0f)
			healthSlider.value = 0;
	}

	/// <summary>
	/// This function is called when enemy coliided with enemy move parent
	/// </summary>
	void killedWhenParentSupports()
	{
		GameObject rootObject = transform.root.gameObject;
		if(rootObject !=null)
		{
			EnemyMoveParent enemymove = rootObject.GetComponent<EnemyMoveParent>();
			if(enemymove)
			{
				enemymove.laderAnimatorCall(2);
			}
		}
	}

	/// <summary>
	/// This function is called to remove rats from body and disable rat
	/// </summary>
	void removeRatsFromBody()
	{
		Transform[] allkids = this.gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in allkids)
		{
			if(child.CompareTag("Rat"))
			{
				child.transform.parent = null;
				child.gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// This function  is called by ctrl to get the current health of the enemy
	/// </summary>
	/// <returns>The show.</returns>
	public float DamageShow()
	{
		return myhealth;
	}

	/// <summary>
	/// This function is called to give damage to enemy from different cases
	/// </summary>
	/// <returns>The damage.</returns>
	/// <param name="health">Health.</param>
	/// <param name="hitDir">Hit dir.</param>
	/// <param name="damageBy">Damage by.</param>
	/// <param name="hitPoint">Hit point.</param>
	public float Damage(float health,Vector3 hitDir,int damageBy, Vector3 hitPoint)
	{
		killedBy = damageBy;
		if(hitDir.x != 0f || hitDir.y !=0f || hitDir.z != 0)
		{
			lastHitDir = hitDir;
		}
		myhealth = myhealth - health;
		healthInSlider();
		if(enemyAnimator!=null)
		{
			if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Hitted") == false && isClimbingUp == 0
				&& movingParent == 0)
			{
				if(killedBy == 10)
				{
					if(UnityEngine.Random.Range(0,2) == 0)
					{
						enemyAnimator.SetFloat ("Caliber", 0);
					}
					else
					{
						enemyAnimator.SetFloat ("Caliber", 0.5f);
					}

					enemyAnimator.SetTrigger("HitWhileShoot");
				}
				else
				{
					enemyAnimator.SetFloat ("Caliber", 1);
					enemyAnimator.SetTrigger("HitWhileShoot");
				}
			}
		}
		// The statusInGame check makes the death branch run once; a second lethal hit before reset
		// only lowers health and updates the text.
		if(myhealth <= 0f && statusInGame == 1)
		{
			if(PlayerPrefs.GetInt("AttackMyTarget") == 1)
			{
				PlayerPrefs.SetInt("AttackMyTarget",0);
			}
			statusInGame = 0;
			if(waitforDeath == true)
			{
				// enEventDelegate3 is invoked without a null check, so waitforDeath must only be
				// set true when an EnemyMoveParent has subscribed.
				enEventDelegate3();
			}
			killedWhenParentSupports();
			// The object is deactivated before the kill is reported, so handlers see an inactive
			// enemy; running coroutines stop here too.
			if(enemyAnimator != null)
				lastInfo = enemyAnimator.GetCurrentAnimatorStateInfo(0);
			this.gameObject.SetActive(false);
			checkStuck(false);
			// sendMessageToCtrl parses the number from the object name, which must be "Fighter"
			// followed by digits or int.Parse throws.
			sendMessageToCtrl();
			removeRatsFromBody();
		}
		else
		{
			// Damage tagged 1000 skips the hit effect; other hits spawn one effect every
			// lodShootCount+1 hits, e.g. with lodShootCount 3 on the 4th, 8th and 12th hit.
			if(damageBy != 1000)
			{
				ShootCount ++;
				if(ShootCount > lodShootCount)
				{
					ShootCount = 0;
					if(enemyType == 3)
					{
						// Enemy type 3 shows a metal hit effect; all others show the body effect.
						// enEventDelegate2 must have a subscriber or this throws.
						enEventDelegate2(hitPoint,"Metal",this.gameObject.transform,damageBy);
					}
					else
					{
						enEventDelegate2(hitPoint,"EnemyObj",this.gameObject.transform,damageBy);
					}
				}
			}
		}
		EnemyHelathText.text = myhealth.ToString();
		return myhealth;
	}

	/// <summary>
	/// This function is called to change the shootibg angle and move gun in spine to shoot in 360 degree
	/// </summary>
	/// <param name="targetDir">Target dir.</param>
	/// <param name="gunEnd">Gun end.</param>
	/// <param name="isShooting">If set to <c>true</c> is shooting.</param>
	public void changeShootingAngle(Vector3 targetDir,Transform gunEnd,bool isShooting)
	{
		// The angle from the gun's forward is scaled to 0..1 over 90 degrees, e.g. 45 gives 0.5;
		// wider angles clamp to 1.
		var angle = Vector3.Angle(targetDir,gunEnd.forward );
		float maxAngle = 90;
		if(angle > maxAngle)
		{
			enemyAnimator.SetFloat ("Angle", 1);
		}
		else
		{
			enemyAnimator.SetFloat ("Angle", angle/maxAngle);
		}
	}

	/// <summary>
	/// This function is called by shooting animation for siren rider
	/// </summary>
	public void RaiderCQCall()
	{
		enemyAnimator.SetFloat ("Angle", 1);
	}

	public void RaiderCQCEnd()
	{
		enemyAnimator.SetFloat ("Angle", 0.5f);
	}

	public void setEnemyGridNo(int myGridNo,bool waitForDeathTemp)
	{
		waitforDeath = waitForDeathTemp;
		gridNO = myGridNo;
	}
	/// <summary>
	/// This function is called to have setup of enemy with type and health
	/// </summary>
	/// <param name="healthValue">Health value.</param>
	/// <param name="reloadTime">Reload time.</param>
	/// <param name="typeOfEnemy">Type of enemy.</param>
	public void setEnemyValues(float healthValue,float reloadTime,int typeOfEnemy,int currentLevel)
	{		
		myhealth = healthValue;
		startHealth = myhealth;
		ReloadTime = reloadTime;
		enemyType = typeOfEnemy;
		timeForReload = new WaitForSeconds(ReloadTime);
		gameLevel = currentLevel;
		EnemyHelathText.text = myhealth.ToString();
		if(Application.loadedLevelName == "Special_WarFactory" || Application.loadedLevelName == "Special_Abbey" ||
			Application.loadedLevelName == "Special_EnemyHQ")
			isHitFog = true;

		// Higher detail settings lower lodShootCount, giving more hit effects: above 3 every hit,
		// 2-3 every 4th, else every 6th.
		if(PlayerPrefs.GetInt("LODLevel") > 3)
		{
			lodShootCount = 0;
		}
		else if(PlayerPrefs.GetInt("LODLevel") > 1)
		{
			lodShootCount = 3;
		}
		else
		{
			lodShootCount = 5;
		}
	}

	public void getNewObstacleIfAny()
	{
		callEvent1Fun(2,getMyIndex(),0,0);
	}

	/// <summary>
	/// This function is called when enemy fighter is killed to get message to ctrl enemy fighter is killed
	/// </summary>
	private void sendMessageToCtrl()
	{
		string subText = this.gameObject.name.Replace("Fighter",string.Empty);
		int toInt = int.Parse(subText);
	
		{
			callEvent1Fun(3,toInt,enemyType,0);
		}
		// enEventDelegate0 is called without a null check and needs a subscriber whenever killedBy
		// is not -100.
		if(killedBy != -100)
		{
			// A killedBy of -100 reports the removal without the death callback, so no death
			// effect is played for that kill type.
			enEventDelegate0(gameObject.transform.position,lastInfo,enemyType,lastHitDir,killedBy);
		}
	}

	/// <summary>
	/// This function is called to play last animation after breacking the efffects like tank blocker(idel standing to hold standing animation)
	/// </summary>
	void playLastAfterTankBlockerAnim()
	{
		// Resumes the state saved in lastInfo at the same normalized time; lastInfo is only saved
		// when not already in a wire or blocker state, so the resume never loops back into one.
		enemyAnimator.CrossFade(lastInfo.nameHash,0.01f,0,lastInfo.normalizedTime);
		isClimbingUp = 0;
		isBarbWire = false;
	}

	/// <summary>
	/// This function is called to changes the collider condition for tankblocker like disable and enable
	/// </summary>
	/// <returns>The collider.</returns>
	/// <param name="tankBlocker">Tank blocker.</param>
	IEnumerator activateCollider(Collider tankBlocker)
	{
		// The blocker collider is turned off for three one-second waits so the same blocker cannot
		// retrigger the climb while it plays.
		tankBlocker.enabled = false;
		yield return waitForReload;
		yield return waitForReload;
		yield return waitForReload;
		tankBlocker.enabled = true;
	}

	/// <summary>
	/// This function is called to climb up the enemy after tank blockers and barb wires
	/// </summary>
	/// <param name="other">Other.</param>
	/// <param name="nameOfAnim">Name of animation.</param>
	void climbingUp(Collider other,string nameOfAnim)
	{
		if(enemyAnimator !=null)
		{
			// Each entry starts another activateCollider on the same blocker; the stop call
			// matches nothing, so overlapping runs re-enable the collider at the earliest
			// three-second mark.
			StopCoroutine(activateCollider(other));
			StartCoroutine(activateCollider(other));
			// The pre-obstacle state is kept only if the enemy is not already in a wire or blocker
			// state, so a second obstacle does not overwrite it.
			if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("BarbWire") != true)
			{
				if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("TankBlocker") != true)
				{
					if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("BarbWireStart") != true)
					{
						lastInfo = enemyAnimator.GetCurrentAnimatorStateInfo(0);
					}
				}
			}
			enemyAnimator.SetTrigger(nameOfAnim);
			isClimbingUp = 1;
			isBarbWire = true;
		}
	}

	/// <summary>
	/// This function is called to give damage to optional objects
	/// </summary>
	/// <returns>The health.</returns>
	/// <param name="rateOfDamage">Rate of damage.</param>
	int reduseHealth(float rateOfDamage)
	{
		int enemyStatus = 0;
		if(lastHitCollider != null)
		{
			// Only the 25-point shot also plays the hit animation on the obstacle's root animator.
			if(rateOfDamage == 25)
			{
				Animator enemyAnimatorNew = lastHitCollider.transform.root.gameObject.GetComponent<Animator>();
				if(enemyAnimatorNew!=null)
				{
					enemyAnimatorNew.SetTrigger("Hitted");
				}
			}
			Obstacle ObstacleCs = lastHitCollider.transform.root.GetComponent<Obstacle>();
			if(ObstacleCs)
			{
				float healthVal = ObstacleCs.setDamageWith(rateOfDamage,true,1);
					if(healthVal <= 0)
					{
						enemyStatus = 1;
					}
			}
		}
		else
		{
			// With no stored obstacle the enemy counts as free, so callers resume walking at once.
			enemyStatus = 1;
		}
		return enemyStatus;

	}

	/// <summary>
	/// This function is called to start the bloood effect on body of a enemy
	/// </summary>
	/// <returns>The blood while.</returns>
	/// <param name="bodyParts">Body parts.</param>
	IEnumerator showBloodWhile(Transform[] bodyParts)
	{
		int index = 0;
		yield return timeForReload;
		yield return waitForReload;
		// Blood cycles through the body parts while isBarbWire stays true, first after the reload
		// wait plus one second, then every random shoot delay.
		while(isBarbWire == true)
		{
			callEffectsByEnemy(bodyParts[index].position,"bloodBarbWire",bodyParts[index]);
			index ++;
			if(index >= bodyParts.Length)
			{
				index = 0;
			}
			yield return startShootAfterDelay;
		}
	}
	/// <summary>
	/// This function is called to get the body part with transform name on a gameobject
	/// </summary>
	/// <returns>The part with name.</returns>
	/// <param name="name">Name.</param>
	/// <param name="children">Children.</param>
	Transform bodyPartWithName(string name,Transform[] children)
	{
		foreach(Transform tr in children)
		{
			if(tr.gameObject.name == name)
			{
				return tr;
			}
		}
		return null;
	}

	/// <summary>
	/// This function is called to show the blood effect on various body parts
	/// </summary>
	void showBloodEffect()
	{
		string[] bodyParts = {"Bind_LeftLeg","Bind_RightHandThumb4","Bind_RightLeg","Bind_RightUpLeg",
			"Bind_LeftHandThumb4","Bind_LeftUpLeg"};
		Transform[] bodyTransforms = new Transform[bodyParts.Length];
		Transform[] childs = gameObject.transform.root.GetComponentsInChildren<Transform>();
		for(int i = 0;i < bodyParts.Length;i++)
		{
			Transform bodyPart = bodyPartWithName(bodyParts[i],childs);
			if(bodyPart!=null)
			{
				bodyTransforms[i] = bodyPart;
			}
			else
			{
				// Missing bones fall back to this transform so the array has no nulls during the
				// blood loop.
				bodyTransforms[i] = this.transform;
			}
		}

		// The array built above is new each call, so this stop never cancels an earlier blood
		// loop; each one only ends when isBarbWire turns false.
		StopCoroutine(showBloodWhile(bodyTransforms));
		StartCoroutine(showBloodWhile(bodyTransforms));
	}

	/// <summary>
	/// This function is called to check enemy is reached near by the tunel
	/// </summary>
	void enemyReachedTunel()
	{
		if(PlayerPrefs.GetInt("AttackMyTarget") == 1)
		{
			PlayerPrefs.SetInt("AttackMyTarget",0);
		}

		statusInGame = 0;
		killedWhenParentSupports();
		checkStuck(false);

		// Deactivation is delayed half a second, unlike death, so the enemy stays visible briefly
		// as it enters the tunnel.
		Invoke("diasableEnemy",0.5f);
		string subText = this.gameObject.name.Replace("Fighter",string.Empty);
		if(waitforDeath == true)
		{
			enEventDelegate3();
		}
		callEvent1Fun(3,int.Parse(subText),enemyType,0);
		removeRatsFromBody();
	}

	/// <summary>
	/// This function is called to hide the enemy after some time
	/// </summary>
	private void diasableEnemy()
	{
		this.gameObject.SetActive(false);
	}
	/// <summary>
	/// This coroutine is used to call cqc start after some time
	/// </summary>
	/// <returns>The collider activate.</returns>
	IEnumerator LineColliderActivate()
	{
		yield return new WaitForSeconds(0.3f);
		isCollideLine = false;				
	}

	/// <summary>
	/// This function is called to hit with only one barrage
	/// </summary>
	void ActivateBarbareAnim()
	{
		isBarbareHit = false;
	}

	/// <summary>
	/// This function is used to find collider with different tags
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
	{
		if(gameStatus == 1 && other.tag == "Squad" && enemyType == 7)
		{
			MoveStatus = 1;
			enemyAnimator.SetFloat("MoveStatus",MoveStatus);
			callEvent1Fun(1,getMyIndex(),1,0);
		}
		else if(gameStatus == 1 && other.tag == "Tunnel" && enemyType != 7 && isEnemyInTunnel != true)
		{
			isEnemyInTunnel = true;
			// Grid 0 outside Special_FrenchTown reports type 1000 instead of the real enemy type.
			if(gridNO == 0 && Application.loadedLevelName != "Special_FrenchTown")
			{
				callEvent1Fun(4,2,1000,0);
			}
			else
			{
				callEvent1Fun(4,2,enemyType,0);
			}
			enemyReachedTunel();
		}
		else if(gameStatus == 1 && other.tag == "TankBlocker")
		{
			climbingUp(other,"TankBlocker");
		}
		else if(gameStatus == 1 && other.tag == "BarbWire" && isBarbareHit ==false)
		{
			if(enemyType == 2)
			{
				climbingUp(other,"BarbWire");
			}
			else
			{
				if(isClimbingUp != 1)
				{
					if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("BarbWire") != true)
					{
						if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("TankBlocker") != true)
						{
							if(enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("BarbWireStart") != true)
							{
								enemyAnimator.SetTrigger("BarbWire");
							}
						}
					}
				}
				isBarbareHit = true;
				// Non-type-2 enemies ignore further wire triggers for eight seconds after a hit.
				Invoke("ActivateBarbareAnim", 8);
				if(enemyType == 3)
				{
					MoveStatus = 1;
					enemyAnimator.SetFloat("MoveStatus",MoveStatus);
					callEvent1Fun(1,getMyIndex(),1,0);
				}
				isClimbingUp = 1;
				isBarbWire = true;
				lastHitCollider = other;
			}
		}
		else if(gameStatus == 1 && other.tag == "Fog" && isHitFog != true)
		{
			isHitFog = true;
			// Fog and line hits look up GameCtrl lazily; the cqc branches below use gameCtrlScript
			// directly and rely on Start having found it.
			if(gameCtrlScript == null)
				gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl));
			gameCtrlScript.crossFogLayer();
		}
		else if (gameStatus == 1 && other.tag == "SquadLine" && isCollideLine == false && pistolCqcCall != true) {
			// The line trigger is blocked for 0.3 seconds so one pass through the squad line calls
			// crossFogLayer once.
			isCollideLine = true;
			StopCoroutine ("LineColliderActivate");
			StartCoroutine ("LineColliderActivate");
			if (gameCtrlScript == null)
				gameCtrlScript = (GameCtrl)FindObjectOfType (typeof(GameCtrl));
			gameCtrlScript.crossFogLayer ();
		}
		// IsCqcCall stays true until reset, so each enemy starts bayonet close combat with only
		// one squad member per life.
		if(gameStatus == 1 && other.tag == "cqc" && IsCqcCall == false && isSquadKilled == false)
		{
			switch(other.gameObject.name)
			{
			case "Squad7":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(7,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad6":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(6,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad5":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(5,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad4":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(4,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad3":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(3,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad2":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(2,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad1":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(1,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			case "Squad0":
				IsCqcCall = true;
				callAnimation(9);
				gameCtrlScript.CqcFunctionCall(0,this.gameObject,6);
				if(enemyCtrlScript)
				{
					enemyCtrlScript.enemyCQCStart(getMyIndex());
				}
				break;
			}
		}
		// Pistol close combat uses code 100 and is also one-shot per life; pistolCqcCall also
		// blocks the squad line trigger.
		if(gameStatus == 1 && other.tag == "PistolCQC" && pistolCqcCall == false && isSquadKilled == false)
		{
			switch(other.gameObject.name)
			{
			case "Squad7":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(7,this.gameObject,100);
				break;
			case "Squad6":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(6,this.gameObject,100);
				break;
			case "Squad5":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(5,this.gameObject,100);
				break;
			case "Squad4":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(4,this.gameObject,100);
				break;
			case "Squad3":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(3,this.gameObject,100);
				break;
			case "Squad2":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(2,this.gameObject,100);
				break;
			case "Squad1":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(1,this.gameObject,100);
				break;
			case "Squad0":
				pistolCqcCall = true;
				gameCtrlScript.CqcFunctionCall(0,this.gameObject,100);
				break;
			}
		}

		// isBayonetCQCStart is cleared in reSetEnemy, so each life starts bayonet close combat
		// only once.
		if(gameStatus == 1 && other.tag == "BayonetCQCStart" && isBayonetCQCStart == false && isSquadKilled == false)
		{
			switch(other.gameObject.name)
			{
			case "Squad7":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(7,this.gameObject,101);
				break;
			case "Squad6":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(6,this.gameObject,101);
				break;
			case "Squad5":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(5,this.gameObject,101);
				break;
			case "Squad4":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(4,this.gameObject,101);
				break;
			case "Squad3":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(3,this.gameObject,101);
				break;
			case "Squad2":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(2,this.gameObject,101);
				break;
			case "Squad1":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(1,this.gameObject,101);
				break;
			case "Squad0":
				isBayonetCQCStart = true;
				gameCtrlScript.CqcFunctionCall(0,this.gameObject,101);
				break;
			}
		}
	}


	void OnCollisionExit(Collision collision)
	{
		if(collision.transform.gameObject.tag == "BarbWire")
		{
			MoveStatus = 0;
			collidingBarwire = 0;
			enemyAnimator.SetFloat("MoveStatus",MoveStatus);

		}
	}

	/// <summary>
	/// This function is called when enemy collided with other objects
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnCollisionEnter(Collision collision)
	{
		// Only the first contact is checked for wire, so wire touching through another contact is
		// missed.
		ContactPoint contact0 = collision.contacts[0];
		if(contact0.otherCollider.tag == "BarbWire")
		{
			MoveStatus = 1;
			collidingBarwire = 1 ;
			enemyAnimator.SetFloat("MoveStatus",MoveStatus);
		}
		else if(gameStatus == 1 && collision.gameObject.tag == "Truench" && isCollisionCall != true)
		{
			CallEnemyAI(0);

			isCollisionCall = true;
			enemyAnimator.SetTrigger("Climb");
			GameObject inset = Instantiate(otherEPrefabs);
			inset.transform.position = Vector3.zero;


			// Outside the two factory and HQ levels the enemy is dropped to y -1.46 before being
			// parented to the climber.
			if(gameObject.transform.position.y >-1 && Application.loadedLevelName != "Special_WarFactory" &&
				Application.loadedLevelName != "Special_EnemyHQ")
			{
				gameObject.transform.position = new Vector3(gameObject.transform.position.x,-1.46f,gameObject.transform.position.z);
			}
			// The enemy is parented under the climber's first child and made kinematic so the
			// climber animation carries it out.
			gameObject.transform.parent = inset.transform.GetChild(0);
			gameObject.transform.rotation = Quaternion.Euler(0f,180f,0f);
			Rigidbody enemyrigibody = gameObject.GetComponent<Rigidbody>();
			enemyrigibody.useGravity = false;
			enemyrigibody.isKinematic = true;
			Animator insetAnim = inset.GetComponent<Animator>();

			if(Application.loadedLevelName == "Special_WarFactory" ||
				Application.loadedLevelName == "Special_EnemyHQ")
			{
				insetAnim.SetTrigger("WarfactoryClimb");
			}
			else
			{
				insetAnim.SetTrigger("Lader");
			}
			isClimbingUp = 1;
			MoveStatus = 0;
			isEnemyInTrench = true;
			// isEnemyInTrench blocks the fallback check below for four seconds, then clears.
			Invoke("EnemyClimbDelay",4f);
		}
		if(collision.gameObject.tag == "Truench")
		{
			// An enemy already below -0.5 in a trench without climbing gets a second chance after
			// four seconds through EnemyClimbCheck.
			if(transform.position.y < -0.5f && isEnemyInTrench == false)
			{
				isEnemyInTrench = true;
				Invoke("EnemyClimbCheck",4f);
			}
		}
	}

	void EnemyClimbDelay()
	{
		isEnemyInTrench = false;
	}

	void EnemyClimbCheck()
	{
		// The fallback climb only runs if the enemy is still below y 0.9 after the wait.
		if(transform.position.y < 0.9f )
		{
			isEnemyInTrench = false;
			CallEnemyAI(0);
				
			enemyAnimator.SetTrigger("Climb");
			GameObject inset = Instantiate(otherEPrefabs);
			inset.transform.position = Vector3.zero;
			gameObject.transform.parent = inset.transform.GetChild(0);
			gameObject.transform.rotation = Quaternion.Euler(0f,180f,0f);
			Rigidbody enemyrigibody = gameObject.GetComponent<Rigidbody>();
			enemyrigibody.useGravity = false;
			enemyrigibody.isKinematic = true;
			Animator insetAnim = inset.GetComponent<Animator>();

			if(Application.loadedLevelName == "Special_WarFactory" ||
				Application.loadedLevelName == "Special_EnemyHQ")
			{
				insetAnim.SetTrigger("WarfactoryClimb");
			}
			else
			{
				insetAnim.SetTrigger("Lader");
			}
			isClimbingUp = 1;
			MoveStatus = 0;
		}
	}
	void CallEnemyAI(int value)
	{
		if(enemyCtrlScript == null)
			enemyCtrlScript = (EnemyCtrl)FindObjectOfType(typeof(EnemyCtrl));
		// EnemyCtrl is looked up lazily here; CallShootFnAi has no such lookup and relies on it
		// existing.
		enemyCtrlScript.EnemyClimbFn(getMyIndex(),value);
	}
	void CallShootFnAi()
	{
		enemyCtrlScript.EnemyShootFn(getMyIndex());
	}

	public void callEffectsByEnemy(Vector3 pointToShow,string tagName, Transform parent)
	{
		enEventDelegate2(pointToShow,tagName,parent,10);
	}

	/// <summary>
	/// This function is called to check animation is playing with enemy  - reload,hold
	/// </summary>
	/// <returns>The animation.</returns>
	/// <param name="reload">Reload.</param>
	public int checkAnimation(int reload)
	{
		if(reload == 0)
		{
			return isClimbingUp;
		}
		if(reload == 1)
		{
			if(transform.parent)
			{
				return 1;
			}
			return 0;
		}
		if(reload == 2)
		{
			return collidingBarwire;//--- same for holding posit
		}
		if(reload == 3)
		{
			return isReloading;
		}
		if(reload == 4)
		{
			if(printIT == true)
			{
				return 1 ;
			}
			return 0;
		}
		return isReloading;
	}


	/// <summary>
	/// This function is called to hide the enemy when he passed through the tunnel
	/// </summary>
	/// <param name="typeOfEnemy">Type of enemy.</param>
	public void enemyCrossedRange(int typeOfEnemy)
	{
		enemyActingNormal = true;
		callEvent1Fun(5,typeOfEnemy,1000,1000);
	}
	
	/// <summary>
	/// This function is called to perform enemy posssilbility calculation -> to find the nearst position for enemy
	/// </summary>
	/// <param name="enemyPosNO">Enemy position no.</param>
	public void CallFromEnemyAI(int enemyPosNO)
	{
		if(enemyCtrlScript)
		{
			enemyCtrlScript.IsFindTempPoss = false;
			enemyCtrlScript.possCalculate(transform.position,1,getMyIndex(),enemyPosNO);
		}
	}

	public void SpecialEnemyCall(int typeofEnemy)
	{
		string AnimText = string.Empty;
		switch(typeofEnemy)
		{
		case 0: AnimText = "GrenadierEditSpecial"; break;
		case 1: AnimText = "GrenadierEditSpecial"; break;
		case 2: AnimText = "ShieldAnimatorEdit"; break;
		case 3: AnimText = "HeavyEdit"; break;
		case 4: AnimText = "TrenchRiderEdit"; break;
		case 6:	AnimText = "FlameThrowerEdit"; break;
		}

		var newControler = Resources.Load("Animators/EnemyAnimators/" + AnimText) as RuntimeAnimatorController;
		if(newControler != null)
		{
			enemyAnimator.runtimeAnimatorController = newControler;
		}
	}

	public void SpecialEnemyCallReset(int typeofEnemy)
	{
		string AnimText = string.Empty;
		switch(typeofEnemy)
		{
		case 0: AnimText = "GrenadierEdit"; break;
		case 1: AnimText = "GrenadierEdit"; break;
		case 2: AnimText = "ShieldAnimatorNew"; break;
		case 3: AnimText = "HeavyNew"; break;
		case 4: AnimText = "TrenchRiderNew"; break;
		case 6: AnimText = "FlameThrower"; break;
		}
		var newControler = Resources.Load("Animators/EnemyAnimators/" + AnimText) as RuntimeAnimatorController;
		if(newControler != null)
		{
			enemyAnimator.runtimeAnimatorController = newControler;
		}

	}

	public void ShootPositionChange(int Type,bool isLeft)
	{
		if(Type != 100)
		{
		enemyAnimator.SetBool("isShootChange",true);
			if(isLeft)
			{
				enemyAnimator.SetFloat("shootDirection",0);
			}
			else
			{
				enemyAnimator.SetFloat("shootDirection",1);
			}
		}
		else
			enemyAnimator.SetBool("isShootChange",false);
	}


	public void EnemyKillSquad()
	{
	}

	/// <summary>
	/// This function is the start function to set up the initial values of the enemy
	/// </summary>
	void Start()
	{
		// myhealth here is the inspector or earlier set value; setEnemyValues replaces both later.
		startHealth = myhealth;
		gameStatus = 1;
		healthSlider.value = 11;
		sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();

		enemyCtrlScript = (EnemyCtrl)FindObjectOfType(typeof(EnemyCtrl));
		gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl));

		timeForReload = new WaitForSeconds(2.5f);
		// Each enemy gets its own random 0.3-1 second shoot delay, fixed for its life.
		var starTimeN = UnityEngine.Random.Range(0.3f,1.0f);
		startShootAfterDelay = new WaitForSeconds(starTimeN);
		waitForReload = new WaitForSeconds(1.0f);
		waitForOtherAnim = new WaitForSeconds(1.0f);
		climbCheckTime = new WaitForSeconds(10);

		enemyAnimator = GetComponent<Animator>();
		EnemyHelathText.text = myhealth.ToString();
	}

	public void EnemyPossCheck(int type)
	{
		if(enemyCtrlScript == null)
			enemyCtrlScript = (EnemyCtrl)FindObjectOfType(typeof(EnemyCtrl));

		enemyCtrlScript.possShow(transform.position,type);
	}
	
}
