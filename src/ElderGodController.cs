using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Boss flow: entry walks forward until z reaches 26, idle runs up to attackCount grab-and-smash
/// cycles on squad mates on its own side of x = 0, exit walks on forward.
/// </summary>
public class ElderGodController : MonoBehaviour {
	public int speed = 1;
	public GameObject squadPrefab;
	private List<Transform> allSquadMates = new List<Transform>();
	private GameObject tempSquad;
	private GameObject tempSquadRagDoll;
	private GameObject needToDestroy;
	private GameObject tempOtherObj;
	public Transform handEnd;
	private EnemyCtrl enemyCtrlScript;
	private GameCtrl ctrlScript;
	private float damageCount;
	private int lastTarget = 0;
	//health slider reference
	public Slider healthSlider;
	private Animator sliderAnimator;
	//float holds health
	public float health = 1000.0f;
	public float startHealth = 1000.0f;
	int movestatus = 1;
	
	//int to say what status the character is in the game
	int statusInGame = 1;
	private int idileanimCount = 0;
	private int idileanimRate = 0;
	
	private int attackRate = 0;
	private int attackCount = 0;
	private bool isAttackStart = false;
	private bool isRangeStart = false;
	public GameObject ColliderObj;
	private Rigidbody[] bodyArray;
	
	private WaitForSeconds timeForReload = new WaitForSeconds(2.5f);
	
	//float to say the interval between pattern is attacked
	public float attackInterval = 15f;
	private int randomNumber = -1;
	private bool isHitAnimActive = false;
	private bool isBloodEffectActive = false;
	private bool waitForDeath = false;
	private Transform mainPlayer;
	private int initialSMCountOnASide = 0;
	private Transform myAttack;
	private bool isAttckDone = false;
	private int count = 0;

	private enum ElderGodState { idle=0, entry, exit };

	private Transform whichSM;//to hold the sm object

	[SerializeField]
	private ElderGodState elderGodState;//to hold which state it is in


	
	//used handle animation
	[SerializeField]
	private Animator ElderGodAnimator;
	private bool isDead = false;
	private Animator camShake;
	
	void Awake()
	{
		//getting cttrl script
		GameObject temp = GameObject.FindWithTag ("EnemyCtrl");
		ctrlScript = temp.GetComponent<GameCtrl>();
		startHealth = health;
		GameObject tempObj = healthSlider.gameObject;
		sliderAnimator = tempObj.GetComponent <Animator>();
	}

	/// <summary>
	/// values must hold at least five entries; index 0 is health, 1 is smash damage, 4 is the
	/// seconds between attacks. attackCount is reset to 3 here.
	/// </summary>
	public void gameValuesSet(float[] values,bool waitforDeathTemp){
		this.waitForDeath = waitforDeathTemp;
		//setting the attributes
		this.health = values[0];
		this.startHealth = values[0];
		this.damageCount = values[1];
		// Truncated to whole seconds, so 9.9 becomes a 9-second delay in NextAttackDelay (never
		// less than the smash's 8).
		this.attackRate = (int)values [4];
		this.attackCount = 3;
	}

	public void getAllActiveSquadMates()
	{
		allSquadMates.Clear ();
		foreach (GameObject tempTrans in GameObject.FindGameObjectsWithTag("Squad")) {
			allSquadMates.Add(tempTrans.transform);
		}
	}
	

	// Use this for initialization
	void Start ()
	{
		mainPlayer = GameObject.Find("4P").transform;
		// The first target is chosen one second after Start, so squad mates spawned in the same
		// frame are found; Death cancels this if it comes first.
		Invoke ("makeDecision", 1f);
		camShake = GameObject.Find("CamRootForShake").GetComponent <Animator>();
		Invoke ("ColliderActiveFn", 2.0f);
	}
	
	void ColliderActiveFn(){
		ColliderObj.SetActive (true);
	}
	
	
	public GameObject sendEnObject(){
		return this.gameObject;
	}
	public GameObject sendHandObject(){
		return handEnd.gameObject;
	}
	public int enObjName(){
		return getMyIndex();
	}
	
	/// <summary>
	/// The object name must be "BOSE" followed by digits only, e.g. "BOSE3" gives 3; any other name
	/// makes int.Parse throw.
	/// </summary>
	private int getMyIndex(){
		string tempname = this.gameObject.name;
		tempname = tempname.Replace ("BOSE",string.Empty);
		return int.Parse (tempname);
	}

	private void makeDecision(){
		getAllActiveSquadMates();
		if(allSquadMates.Count > 0)
		{
			// This also fills initialSMCountOnASide, which decides in idle whether the boss
			// attacks at all or leaves.
			whichSM = firstTimeFindMyTarget();
		}
		else
		{
			whichSM = mainPlayer;
		}
		elderGodState = ElderGodState.entry;
		isAttckDone = false;
	}

	// Update is called once per frame
	void Update () {
		// Only one of these branches acts per frame, since moveToSM changes state only at the end
		// of its own branch.
		if(elderGodState == ElderGodState.entry && !isDead)
		{
			moveToSM(elderGodState);
		}
		if(elderGodState == ElderGodState.exit && !isDead)
		{
			moveToSM(elderGodState);
		}
		if(elderGodState == ElderGodState.idle && !isDead && isRangeStart)
		{
			moveToSM(elderGodState);
		}
		if(Input.GetKeyDown (KeyCode.D))
		{
			Death();
		}

	}
	//this method finds out only when it is new enemy.. subsequent calls are handled by other method
	private Transform firstTimeFindMyTarget ()
	{
		Transform curPos = null;
		float tempVal = 0f;
		foreach (Transform tempTransform in allSquadMates)
		{
			{
				if (transform.position.x > 0)
				{
					//if the enemy is in the left side
					if(tempTransform.transform.position.x > 0 ) // x less patther le paayum
					{
						// A distance of 0 is treated as "nothing picked yet", so a mate at exactly
						// the boss's x can be replaced by any later one.
						if(tempVal == 0)
						{
							//difference in the x position of the temp object and enemy
							tempVal = Mathf.Abs(tempTransform.transform.position.x - transform.position.x);
							//the first assignment
							curPos = tempTransform.transform;
						}
						else if (Mathf.Abs(tempTransform.transform.position.x - transform.position.x) < tempVal)
						{
							tempVal = Mathf.Abs(tempTransform.transform.position.x - transform.position.x);
							curPos = tempTransform.transform;
						}
						// The count is never reset, so every call adds to the total from earlier
						// calls.
						initialSMCountOnASide++;
					}
				}
				else if (transform.position.x < 0)
				{
					if(tempTransform.transform.position.x < 0 ) // x less patther le paayum
					{
						if(tempVal == 0)
						{
							//difference in the x position of the temp object and enemy
							tempVal = Mathf.Abs(tempTransform.transform.position.x - transform.position.x);
							//the first assignment
							curPos = tempTransform.transform;
						}
						else if (Mathf.Abs(tempTransform.transform.position.x - transform.position.x) < tempVal)
						{
							tempVal = Mathf.Abs(tempTransform.transform.position.x - transform.position.x);
							curPos = tempTransform.transform;
						}
						initialSMCountOnASide++;
					}
				}
			}
		}
		// With 2 mates on the side and attackCount 3, only 2 cycles run before the boss exits.
		if(initialSMCountOnASide < attackCount)
		{
			attackCount = initialSMCountOnASide;
		}
		return curPos;
	}
	
	
	/// <summary>
	/// Finds the nearest game object and send it. smPosTransform is sm object transform
	/// </summary>
	/// <returns>The nearest game object.</returns>
	/// <param name="smPosTransform">Sm object transform.</param>
	private Transform findNearestGameObject(Transform smPosTransform){
		Transform tempTransform = null;
		
		
		float tempVal = 0f;
		foreach (Transform tempObj in allSquadMates){
			if (transform.position.x > 0)
			{
			//if the enemy is in the left side
				if(tempObj.transform.position.x > 0 ) // x less patther le paayum
				{
					if (Vector3.Distance(tempObj.transform.position,smPosTransform.position) > 0)
					{
						if(tempVal == 0)
						{
							//difference in the x position of the temp object and enemy
							tempVal = Vector3.Distance(tempObj.transform.position,smPosTransform.position);
							//the first assignment
							tempTransform = tempObj.transform;
						}
						else 
							if (Vector3.Distance(tempObj.transform.position,smPosTransform.position)  < tempVal)
						{
							tempVal = Vector3.Distance(tempObj.transform.position,smPosTransform.position);
							tempTransform = tempObj.transform;
						}
					}
				}
			}
			else if (transform.position.x < 0)
			{
				//if the enemy is in the right side
				if(tempObj.transform.position.x < 0 ) // x less patther le paayum
				{
					if (Vector3.Distance(tempObj.transform.position,smPosTransform.position) > 0)
					{
						if(tempVal == 0)
						{
							//difference in the x position of the temp object and enemy
							tempVal = Vector3.Distance(tempObj.transform.position,smPosTransform.position);
							//the first assignment
							tempTransform = tempObj.transform;
						}
						else if (Vector3.Distance(tempObj.transform.position,smPosTransform.position) < tempVal)
						{
							tempVal = Vector3.Distance(tempObj.transform.position,smPosTransform.position);
							tempTransform = tempObj.transform;
						}
					}
				}
			}
		}
		
		return tempTransform;
	}

	/// <summary>
	/// Attack this instance.
	/// </summary>
	void attack(){
		getAllActiveSquadMates ();
		// The first attack uses the nearest-in-x target; later ones chain to the mate nearest the
		// previous victim. Either grabs no one when none is left on the boss's side.
		if (count == 0) {
			// The previous target may have been turned into a ragdoll or killed, so a fresh one is
			// chosen.
			if (!whichSM.gameObject.activeInHierarchy) {
				if (allSquadMates.Count > 0) {
					whichSM = firstTimeFindMyTarget ();
				} else {
					whichSM = mainPlayer;
				}			
			}
			if (!isAttckDone) {
				if(whichSM != mainPlayer)
				{
					myAttack = whichSM;
					if (myAttack != null)
						ElderGodAnimator.SetTrigger ("attack");
				}
				else{

					myAttack = mainPlayer;
					ElderGodAnimator.SetTrigger ("attack");
				}
			}
		} else {
			if (!isAttckDone) {
				if(whichSM != mainPlayer)
				{
					myAttack = findNearestGameObject(whichSM);
					whichSM = myAttack;
					if (myAttack != null)
						ElderGodAnimator.SetTrigger ("attack");
				}	else{
					myAttack = mainPlayer;
					ElderGodAnimator.SetTrigger ("attack");
				}
			}
		}

		count++;
	}

	/// <summary>
	/// Blockers and wire are only recorded here; they never stop the boss.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (statusInGame == 1) {
			if (other.tag == "TankBlocker" || other.tag == "BarbWire"){
				tempOtherObj = other.transform.root.gameObject;

					return;

			}
		}
		if (statusInGame == 1) {
			if (other.tag == "Tunnel"){
				
				//called for victory
				statusInGame = 0;
				if(enemyCtrlScript == null)
				{
					GameObject temp = GameObject.FindWithTag ("EnemyCtrl");
					enemyCtrlScript = temp.GetComponent<EnemyCtrl>();
				}
				// The boss always reports with the fixed arguments 2 and 1000.
				enemyCtrlScript.enemyReachedTunnel(2, 1000);
				elderGodState = ElderGodState.idle;
			}
		}
	}
	/// <summary>
	/// this method is used to delay NextAttackDelay
	/// </summary>
	void NextAttackDelay()
	{
		// lastTarget only grows when a smash kills, so a victim that survives does not count
		// toward attackCount.
		if (lastTarget >= attackCount)
		{
			elderGodState = ElderGodState.exit;
		}
		else
			{
			isAttackStart = false;
			isAttckDone = false;
		}
	}

	void attackNew()
	{
		getAllActiveSquadMates ();
		if (!whichSM.gameObject.activeInHierarchy) {
			if (allSquadMates.Count > 0) {
				whichSM = allSquadMates [Random.Range (0, allSquadMates.Count)];
			} else {
				whichSM = mainPlayer;
			}			
		}
		if (!isAttckDone) {
			if(whichSM != mainPlayer)
			{
				myAttack = findNearestGameObject(whichSM);
				ElderGodAnimator.SetTrigger ("attack");
			}	else{
				myAttack = mainPlayer;
				ElderGodAnimator.SetTrigger ("attack");
			}
		}
	}
	
	/// <summary>
	/// Called from an animation event through EventsHandleEG; needs tempSquadRagDoll, which
	/// killSquadOnSmash nulls after a kill.
	/// </summary>
	public void SMAttackStop()
	{

		SquadRagDoll tempSquadRagdoll = tempSquadRagDoll.GetComponent <SquadRagDoll> ();
		tempSquadRagdoll.StopElderGodAction ();
	}

	/// <summary>
	/// Called from the attack animation event. The real squad object is hidden and a ragdoll copy
	/// follows the hand; damage lands 8 seconds later, and the next attack waits at least for it.
	/// </summary>
	public void SMAttackStart()
	{
		tempSquad = myAttack.gameObject;
		createSquadRagdoll ();
		Invoke ("killSquadOnSmash",8.0f);
		idileanimCount = 0;
		Invoke("NextAttackDelay",Mathf.Max((float)attackRate,8.0f));
		isAttckDone = true;
	}

	private void killSquadOnSmash()
	{
		if (tempSquad != null && statusInGame == 1) {
			SquadEvent tempSquadEventScript = tempSquad.GetComponent<SquadEvent> ();
			if (tempSquadEventScript != null) {
				if (tempSquadEventScript.Damage (damageCount, Vector3.zero, 100,true) <= 0) {
					if (lastTarget < attackCount) {
						lastTarget++;
					}
					// The ragdoll is handed to needToDestroy before clearing the field, so a new
					// grab cannot overwrite the one awaiting destruction.
					needToDestroy = tempSquadRagDoll;
					tempSquadRagDoll = null;
					Invoke ("destroyAfterDelay",0.15f);
                 }
            }
		}
	}

	void destroyAfterDelay()
	{
		Destroy(needToDestroy);
	}

	private void createSquadRagdoll()
	{
		if (tempSquad != null){
			tempSquadRagDoll = null;
			tempSquadRagDoll = Instantiate(squadPrefab) as GameObject;
			tempSquadRagDoll.transform.position = tempSquad.transform.position;
			tempSquad.SetActive(false);
			SquadRagDoll tempSquadRagdoll = tempSquadRagDoll.GetComponent <SquadRagDoll> ();
			tempSquadRagDoll.SetActive (true);
			tempSquadRagdoll.setHandElderGod(handEnd,transform.position);
		}
	}

	/// <summary>
	/// Hides the health slider 2.5 seconds after the last reveal.
	/// </summary>
	IEnumerator hideSliderAfterDelay()
	{
		yield return timeForReload;
		if (gameObject.activeSelf) {
			sliderAnimator.SetTrigger ("HideSlider");
		}
	}

	public void showSlider()
	{

		if (gameObject.activeSelf && sliderAnimator != null)
		{
			if (!sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider"))
			{
				sliderAnimator.SetTrigger ("ShowSlider");
				// StopCoroutine with a new enumerator does not match the running one, so earlier
				// hide timers keep running.
				StopCoroutine (hideSliderAfterDelay ());
				StartCoroutine (hideSliderAfterDelay ());
			}
		}
	}

	/// <summary>
	/// The slider runs from 0 to 10; e.g. 250 of 1000 health gives 2.5, shown as 2.
	/// </summary>
	void healthInSlider()
	{	
		showSlider ();
		//this automatically decides the current health
		float len = ((health) / (startHealth)) * (10f);
		
		//assigns the slider val
		healthSlider.value = (int)len;
		
		// Keeps a sliver visible while any health is left: 5 of 1000 gives 0.05, shown as 1
		// instead of 0.
		if (len < 1 && len > 0) {
			healthSlider.value = 1;
		}
		
		if (healthSlider.value < 0) {
			healthSlider.value = 0;
		}
		
	}

	/// <summary>
	/// Damages the show and return the current health
	/// </summary>
	/// <returns>current health</returns>
	public float DamageShow(){
		return health;
	}
	/// <summary>
	/// Used to decrement the health / increment the health if needed
	/// </summary>
	/// <param name="healthChange">float value to add/subtract</param>
	public float Damage(float healthChange,int lastHit,Vector3 hitPoint,int gun_caliber){
		health -= healthChange;
		healthInSlider ();
			//call dead condition
		if (health <= 0 && movestatus == 1) {
			if(waitForDeath)
			{
				if(enemyCtrlScript == null)
				{
					GameObject temp = GameObject.FindWithTag ("EnemyCtrl");
					enemyCtrlScript = temp.GetComponent<EnemyCtrl>();
				}
				enemyCtrlScript.CheckWaitForEnemyCount();
			}
			Death();
			movestatus = 0;
			statusInGame = 0;
			// The ragdoll starts 6 seconds after death so the death animation can play first.
			Invoke ("getRagDollDetailsHide",6.0f);
 			sendMessageToCtrl();
			ctrlScript.CallSoundScript(9);
		}
		else if(movestatus == 1){
			Hit (hitPoint,gun_caliber);
		}
		return health;
	}

	/// <summary>
	/// sends the message to ctrl.
	/// </summary>
private void sendMessageToCtrl()
{
	if (enemyCtrlScript == null)
	{
		GameObject temp = GameObject.FindWithTag ("EnemyCtrl");
		enemyCtrlScript = temp.GetComponent<EnemyCtrl>();
	}
	if (enemyCtrlScript)
		
	{
		StartCoroutine("callEffect");
	}
}

	IEnumerator callEffect()
	{
		// The kill is reported 5 seconds after death.
		yield return new WaitForSeconds(5.0f);
		enemyCtrlScript.killedAtIndex(0, 0, 2);
	}

	void moveBetweenLines(){
		{
			// Walks forward toward z = 26 while sliding in x toward the current target.
			if (transform.position.z > 26)
			{// x positiveAxis
				transform.Translate(transform.forward * Time.deltaTime * -(1) * speed);
			}
			
			if (whichSM.position.x > transform.position.x)
			{
				transform.Translate(transform.right * Time.deltaTime * speed);
			}
			else
			{
				if(whichSM.position.x < transform.position.x)
				{
					transform.Translate(transform.right * Time.deltaTime *  -(1) * speed);
				}
			}
		}
	}
	/// <summary>
	/// Lunch enemies with time interval and animtion
	/// </summary>
	private void moveToSM(ElderGodState myState)
	{
		if (myState == ElderGodState.entry) {
			//the first path
			if (transform.position.z > 26) {
				// x positiveAxis
				transform.Translate (transform.forward * Time.deltaTime * -(1) * speed);
			} else {
				isRangeStart = true;
				elderGodState = ElderGodState.idle;
			}
		} else if (myState == ElderGodState.exit) {
				transform.Translate (transform.forward * Time.deltaTime * -(1) * speed);
		} else if (myState == ElderGodState.idle) {
				if (!isAttackStart)
				if (initialSMCountOnASide > 0) {
				attack();
					isAttackStart = true;
				} else if (statusInGame == 1) {
				elderGodState = ElderGodState.exit;
				}
		}
	}

	/// <summary>
	/// Gets the ragdoll details here
	/// </summary>
	private void getRagDollDetailsHide(){
		// The animator must be off, or it keeps posing the bones and the physics has no effect.
		ElderGodAnimator.enabled = false;
		bodyArray = GetComponentsInChildren <Rigidbody> ();
		GetComponent <Rigidbody> ().useGravity = true;
		GetComponent <Rigidbody> ().isKinematic = false;
		if(	GetComponent <BoxCollider> ()){
			// Colliders become triggers, so parts fall through the ground as the body is hidden 2
			// seconds later.
			GetComponent <BoxCollider>().isTrigger = true;
		}
		for (int i = 0; i < bodyArray.Length; i++) {		
			bodyArray[i].drag = 5.0f;
			bodyArray[i].useGravity = true;
			bodyArray[i].isKinematic = false;
			bodyArray[i].velocity = Vector3.zero;
			
			if(	bodyArray[i].GetComponent <BoxCollider> ()){
				bodyArray[i].GetComponent <BoxCollider>().isTrigger = true;
			}
			if(	bodyArray[i].GetComponent <CapsuleCollider> ()){
				bodyArray[i].GetComponent <CapsuleCollider>().isTrigger = true;
			}
			if(	bodyArray[i].GetComponent <SphereCollider> ()){
				bodyArray[i].GetComponent <SphereCollider>().isTrigger = true;
			}
		}
		Invoke ("HideObject", 2.0f);
	}

	private void HideObject()
	{
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Death this instance.
	/// </summary>
	public void Death(){
		// Drops the body to a fixed ground height so the death animation lines up with the floor.
		transform.position = new Vector3 (transform.position.x,-0.44f,transform.position.z);
		ElderGodAnimator.SetTrigger ("death");
		ColliderObj.SetActive (false);
		CancelInvoke("makeDecision");
		isDead = true;
	}

	public void AddWeightProperties()
	{
		camShake.SetTrigger ("shakeCamHeavy");
	}
	public void Hit(Vector3 hitPoint,int gun_caliber){

		// A hit animation is started at most once per 7 seconds and never over an attack;
		// otherwise only a hit effect shows.
		if (!ElderGodAnimator.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {

			if(!ElderGodAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Attack") && !isHitAnimActive){				
				ElderGodAnimator.SetTrigger ("hit");
				isHitAnimActive = true;
				StartCoroutine("ActivateAninEffect");
				return;
			}
		}
		if (enemyCtrlScript == null)
		{
			GameObject temp = GameObject.FindWithTag ("EnemyCtrl");
			enemyCtrlScript = temp.GetComponent<EnemyCtrl>();
		}
		// Hits with caliber 1000 show no effect.
		if(enemyCtrlScript && !isBloodEffectActive && gun_caliber != 1000)
		{
			enemyCtrlScript.showEffectFromEnemy (hitPoint, "BoseObj",handEnd.gameObject.transform,9);
		}
	}

	IEnumerator ActivateAninEffect()
	{
		yield return new WaitForSeconds(2.0f);
		isBloodEffectActive = false;
		yield return new WaitForSeconds(5.0f);
		isHitAnimActive = false;
	}


}
