using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Drives the hospital scene. It puts hospitalised squad mates into up to eight beds, regenerates
/// their health over real time, and lets the player heal one instantly for war bonds. State is kept
/// through gameInData and PlayerPrefs.
/// </summary>
public class HospitalCtrl : MonoBehaviour {

	public GameData gameInData;						//Game data Object
	public Camera hospitalCam;						//Hospital Camera for various camera position
	public Transform[] sMBeadPoss;					//Squad mate Bead position
	public Transform[] sMBeadCamPoss;				//Camera position of various squad card position
	public GameObject[] sMCards;					//Squad mate Card game object Array
	private int beadIndex;							//Used for index of Beads 
	private GameObject beadSMObj;					//used for instantiating beadSM object
	private bool isBttnClick;						//used for camera position 
	private bool isSquadClick;						//used for double click prevention
	public Animator sMMedicalSheetPopup;			//Squad mate card Animator  
	public Text squadName;							//squad name text
	public Text healHealTime;						//time to heal squad mate text
	public Text sanityHealTime;						//time to heal sanity text
	public Text specialText;						//Special Params text
	private float currentSlider;					//Squad mate current Health Vlaue
	public Slider healthSlider;						//Health Slider
	public Slider sanitySlider;						//Sanity Slider
	private SquadData allSMs;						//Squad mate Data variable
	private int currentSelectedSM;					//Selected Squad mate ID
	private float currentHealth;					//Current Squad mate Health value
	public Text totalTimeHealth;					//total time to regain Squad mate Health text
	public Text cashCountText;						//Cash Count text
	public Text goldCountText;						//Gold Coin count text
	public GameObject leftArrow;					//LeftArrow Game Object
	public GameObject rightArrow;					//RightArrow Game Object
	public GameObject ImgeAnim1;					//Transition panel for scene 1
	private GameObject selectedSMObj;				//Selected Squad go Object
	public Text reportText;							//Report text
	private Animator squadAnimator;					//Squad Anim animator
	[HideInInspector]
	public DateTime EndTime;						//End time plain DateTime 
	[HideInInspector]
	public DateTime EndTimeBed;						//End time plain DateTime 
	[HideInInspector]
	public TimeSpan  LifeSpanDiffence, LifeSpan, LifeSpanBed, LifeSpanDiffenceBed , LifeSpanDiffenceNew; //time different between Current and Timespans
	private DateTime original,updated;				//time on next call to start
	private DateTime originalBed,updatedBed;		//time on next call to start
	[HideInInspector]
	public float hospitalHealthValue = 140f;		//140% of health = 70
	[HideInInspector]
	public float squadHealthValue = 200f;			//squad mate Health value
	public GameObject imgeAnim2;					//squadAnim
	private bool isBackBtnClick;					//Back Btn Click for Hosptial (war bond)
	public Animator mainCamAnim;					//squad mate Animator object
	public GameObject insufficientPopup;			//Insufficient cash to recover squad-mate pop-up
	public Text insufficientText;					//Insufficient Cash Text
	public AudioSource soundObjList;				//Audio Source Variable
	private bool isArrowBtnClick;					//Arrow button click used for abruptly close popup
	public Animator coinEffect;						//gold coin effect
	public Animator cashEffect;						//cash effect
	public Slider playerXPSlider;					//Player Level Slider
	public Text playerXpLevel;						//Text of Player level
	public Text playerCurrentXpValue;				//Text of Player XP
	/// <summary>
	/// Indexed by squad mate index. The 36 names cover indices 0–35, while the loops here use 0–31.
	/// </summary>
	private string[] squadNames = {
		"PRIVATE HARRY","PRIVATE SMITH","PRIVATE JONES","PRIVATE OWEN",
		"PRIVATE LAURIE","PRIVATE ATKINSON",

		"PRIVATE HARRY 1","PRIVATE SMITH 1","PRIVATE JONES 1","PRIVATE OWEN 1",
		"PRIVATE LAURIE 1","PRIVATE ATKINSON 1",

		"PRIVATE HARRY 2","PRIVATE SMITH 2","PRIVATE JONES 2","PRIVATE OWEN 2 ",
		"PRIVATE LAURIE 2","PRIVATE ATKINSON 2",

		"PRIVATE HARRY 3","PRIVATE SMITH 3","PRIVATE JONES 3","PRIVATE OWEN 3",
		"PRIVATE LAURIE 3","PRIVATE ATKINSON 3",

		"PRIVATE HARRY 4","PRIVATE SMITH 4","PRIVATE JONES 4","PRIVATE OWEN 4",
		"PRIVATE LAURIE 4","PRIVATE ATKINSON 4",

		"PRIVATE HARRY 5","PRIVATE SMITH 5","PRIVATE JONES 5","PRIVATE OWEN 5",
		"PRIVATE LAURIE 5","PRIVATE ATKINSON 5",
	};
	public GameObject[] tutPopup;				//Tutorial Popups for Hospital
	private bool isHospitalTutIsActive;			//Hosptial tutorial Active;
	private int activeSquadCount;				//Active Squad Mate Count
	/// <summary>
	/// Bed objects currently shown. A mate is removed when healed, and the poll runs only while
	/// this list is not empty.
	/// </summary>
	private List<GameObject> smBedList = new List<GameObject>();		//List of SM in Hospital
	/// <summary>
	/// XP needed per level, indexed by xpLevel. From level 7 on the requirement stays at 24880.
	/// </summary>
	private int[] playerXP = {200,600,1800,3600,7200,12960,20740,24880,24880,24880,24880,24880,24880,24880,24880,24880,24880,24880};
	public Text instantHealCashAmount;			//Instant Heal Cash Amount Text
	public GameObject warBondsPopup;			//WarBonds Popup gameobject
	public Text[] warBondCount;					//Warbound count Text
	public Text[] warBondPrice;					//Price
	private int selectSquadIndex;				//Selected Squad mate index
	public GameObject cardblockerBtn;			//Card CLosing Blocker game Object
	public Text SquadCount;						//squadCount
	public RectTransform rightArrowTemp,leftArrowTemp;
	public GameObject andriodBackuppopUp;		//Android back ButtonPopup Game Object

	void Start () {
	   // On screens wider than 2400 px the arrows are moved in to ±160 on x.
	   if(Screen.width >2400){
           rightArrowTemp.transform.localPosition = new Vector3(-160f,rightArrow.transform.localPosition.y, 0);
           leftArrowTemp.transform.localPosition = new Vector3(160f,leftArrow.transform.localPosition.y,0);
	   }

		
		imgeAnim2.gameObject.SetActive (true);				//Squad Anim made Active
		allSMs = gameInData.LoadSquad ();					//Load SquadMate data
		// Replaced by the computed regeneration span on the first card click.
		LifeSpan = TimeSpan.FromMinutes (3.3f);				//calculate SquadMate Health recover time
		rightArrow.SetActive (true);						//Right arrow made Active
		leftArrow.SetActive (false);						//Left arrow made in-Active
		ImgeAnim1.SetActive (false);						//Image Anim made In-Active
		HeaderUpdate ();										//Update the Header GUI
		// Squad mate data must be processed before the delayed ResetSMHalth, which reads
		// SquadmateData[0] for the maximum health.
		StoreJson.Instance.ProcessSquadmate ();				//Pcocess JSOn file of SM data
		StoreJson.Instance.ProcessPriceList ();				//Currency packs for the war bond buttons
		// ResetSMHalth must run before sMUpdate. It sets hospitalHealthValue, which the bed filter
		// uses, and it promotes mates that healed while away so they do not get a bed.
		Invoke ("ResetSMHalth", 0.4f);						//Squace mate SM Health reset
		Invoke ("sMUpdate", 0.6f);							//Squad mate Bead instantiate of Hospitalised SM
		Invoke ("SpriteOff", 1f);							//Squad sprite off
		playerXpCalculation ();								//Player XP calculation
	}
	private void SpriteOff(){												//Deactivate the animation game object of SquadMate
		imgeAnim2.gameObject.SetActive(false);
	}
	private void HeaderUpdate(){											
		goldCountText.text = PlayerPrefs.GetInt("soverigns").ToString ();	//Update the Gold count text
		cashCountText.text = PlayerPrefs.GetInt ("warBonds").ToString ();	//Update the War Bond count text
		SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString (); //Update the Active squad count text
	}
	private void playerXpCalculation(){
		float progressValue=0.0f;
		float maxValue=0.0f,currentValue=0f;
		currentValue = PlayerPrefs.GetInt ("xp");
		// xpLevel indexes playerXP, so it must be 0–17. The table holds no zeros, so the division
		// never divides by zero.
		maxValue = playerXP[PlayerPrefs.GetInt ("xpLevel")];
		// Progress is on a 0–10 scale and truncated. Example: 299 XP of 600 gives 4.98, shown as
		// 4.
		progressValue = ((currentValue/maxValue)*10);
		playerXPSlider.value = (int)progressValue;
		playerXpLevel.text = PlayerPrefs.GetInt ("xpLevel").ToString ();
		playerCurrentXpValue.text = PlayerPrefs.GetInt ("xp").ToString () +"/"+playerXP[PlayerPrefs.GetInt ("xpLevel")].ToString ();
	}
	private void ResetSMHalth(){
      squadHealthValue = StoreJson.Instance.SquadmateData[0].Health;		//Squad mate Health is 200
		// The hospital threshold is 70% of maximum health; with a maximum of 200 it is 140.
		hospitalHealthValue = (squadHealthValue*70)/100;					//Hopitalised SM Health maintain 40% < Health<70%
		int smStatus = 1;													//Set the default Status
		activeSquadCount = 0;
		SquadData allSms = gameInData.LoadSquad ();
		// Assumes at least 32 squad mates, each with at least 12 otherValues: index 4 is health, 5
		// is status and 6 is sanity.
		for(int i =0;i<32;i++){
			if (System.Convert.ToInt32 (allSms._iSmDetails [i].otherValues [5]) == 1) { //Check for Active SM (status==1)
				activeSquadCount++;											//Increment Count based on condition in for loop
			}
		}
		PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
		SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();

		for(int i =0;i<32;i++){												//Check for alll SM
			float [] otherValues;
			float SmHealthNew = allSms._iSmDetails [i].otherValues [4];		//Calculate new SM Health
			smStatus = System.Convert.ToInt32 (allSms._iSmDetails [i].otherValues [5]);	//Calculate new SM staus
			allSms._iSmDetails [i].currentGunIndex = allSms._iSmDetails [i].currentGunIndex;
			// Every call sets primaryIndex and secondaryIndex to 0 for all 32 mates, whatever
			// their status.
			allSms._iSmDetails [i].primaryIndex = 0;
			allSms._iSmDetails [i].secondaryIndex = 0;
			// Only mates with health strictly between 0 and the maximum regenerate. Dead mates (0
			// or less) and fully healed ones keep their health and status.
			if (allSms._iSmDetails [i].otherValues [4] > 0 && allSms._iSmDetails [i].otherValues [4] < squadHealthValue) {		//Count for aLive SM and Healthy(0<Health<200)
				EndTime = UnbiasedTime.Instance.Now ();
				LifeSpanDiffence = EndTime.Subtract (Convert.ToDateTime(allSms._iSmDetails [i].TimeValue));	//Calculate different after Inactive on exit game
				// Health regenerates at 0.2 points per second of real time since TimeValue, which
				// is one point every 5 seconds. Example: 10 minutes away is 600 s, adding 120, so
				// a mate at 30 reaches 150 and passes a threshold of 140.
				SmHealthNew += ((float)LifeSpanDiffence.TotalSeconds * 0.2f);								//Calculate SM Health different after inactive on exit game
				if (SmHealthNew > squadHealthValue) {														// Reset on SquadMate Health more thna 200f
					SmHealthNew = squadHealthValue;
				}
				// A hospitalised mate (status 2) that reaches 70% of maximum health leaves the
				// hospital. It becomes active (1) while fewer than 8 are active, otherwise it gets
				// status 5. Other statuses never change here.
				if (SmHealthNew >= hospitalHealthValue) {	// check for health is more than 140% and change its status to Active
					if (smStatus == 2) {
						if (activeSquadCount < 8) {
							smStatus = 1;															//Active SM
							activeSquadCount++;
							PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
							SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();
						} else {
							smStatus = 5;
						}
					}
				}
			
				otherValues = new float[]{
				allSms._iSmDetails [i].otherValues[0],           //previous values...
				allSms._iSmDetails [i].otherValues[1],           //previous values...
				allSms._iSmDetails [i].otherValues[2],           //previous values...
				allSms._iSmDetails [i].otherValues[3],           //previous values...
				SmHealthNew,        //changed value...
				(float)smStatus,    //change value...
				allSms._iSmDetails [i].otherValues [6],
				allSms._iSmDetails [i].otherValues [7],
				allSms._iSmDetails [i].otherValues [8],
				allSms._iSmDetails [i].otherValues [9],
				allSms._iSmDetails [i].otherValues [10],
				allSms._iSmDetails [i].otherValues [11]
				};

				allSms._iSmDetails [i].otherValues = otherValues;
			} 
			allSms._iSmDetails [i].equipItemValues = allSms._iSmDetails [i].equipItemValues;
			// TimeValue is moved to now for every mate not in status 3, so the next run only
			// counts time from this point. Without it the same elapsed time would be added to
			// health again on each call. Status 3 keeps its old timestamp.
			if(System.Convert.ToInt32 (allSms._iSmDetails [i].otherValues [5]) !=3){
				allSms._iSmDetails [i].TimeValue = (UnbiasedTime.Instance.Now()).ToString ();			//Store the new time Value in SM Data
			}else{
				allSms._iSmDetails [i].TimeValue = allSms._iSmDetails [i].TimeValue;
			}
			// Saved inside the loop, so the squad is written once per mate, 32 times per call.
			gameInData.saveSMDetails (1, allSms);													//Save the Squad mate Details.
		}
	}
	/// <summary>
	/// Same steps as ResetSMHalth, except that every stored TimeValue is left as it is.
	/// </summary>
	private void ResetSMHalthNew(){
		squadHealthValue = StoreJson.Instance.SquadmateData[0].Health;		//Squad mate Health is 200
		hospitalHealthValue = (squadHealthValue*70)/100;					//Hopitalised SM Health maintain 40% < Health<70%
		int smStatus = 1;													//Set the default Status
		activeSquadCount = 0;
		SquadData allSms = gameInData.LoadSquad ();
		for(int i =0;i<32;i++){
			if (System.Convert.ToInt32 (allSms._iSmDetails [i].otherValues [5]) == 1) { //Check for Active SM (status==1)
				activeSquadCount++;											//Increment Count based on condition in for loop
			}
		}
		PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
		SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();

		for(int i =0;i<32;i++){												//Check for alll SM
			float [] otherValues;
			float SmHealthNew = allSms._iSmDetails [i].otherValues [4];		//Calculate new SM Health
			smStatus = System.Convert.ToInt32 (allSms._iSmDetails [i].otherValues [5]);	//Calculate new SM staus
			allSms._iSmDetails [i].currentGunIndex = allSms._iSmDetails [i].currentGunIndex;
			allSms._iSmDetails [i].primaryIndex = 0;
			allSms._iSmDetails [i].secondaryIndex = 0;
			if (allSms._iSmDetails [i].otherValues [4] > 0 && allSms._iSmDetails [i].otherValues [4] < squadHealthValue) {		//Count for aLive SM and Healthy(0<Health<200)
				EndTime = UnbiasedTime.Instance.Now();
				LifeSpanDiffenceNew = EndTime.Subtract (Convert.ToDateTime (allSms._iSmDetails [i].TimeValue));	//Calculate different after Inactive on exit game
				SmHealthNew += ((float)LifeSpanDiffenceNew.TotalSeconds * 0.2f);								//Calculate SM Health different after inactive on exit game
				if (SmHealthNew > squadHealthValue) {														// Reset on SquadMate Health more thna 200f
					SmHealthNew = squadHealthValue;
				}
				if (SmHealthNew >= hospitalHealthValue) {	// check for health is more than 140% and change its status to Active
					if (smStatus == 2) {
						if (activeSquadCount < 8) {
							smStatus = 1;															//Active SM
							activeSquadCount++;
							PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
							SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();
						} else {
							smStatus = 5;
						}
					}
				}

				otherValues = new float[]{
					allSms._iSmDetails [i].otherValues[0],           //previous values...
					allSms._iSmDetails [i].otherValues[1],           //previous values...
					allSms._iSmDetails [i].otherValues[2],           //previous values...
					allSms._iSmDetails [i].otherValues[3],           //previous values...
					SmHealthNew,        //changed value...
					(float)smStatus,    //change value...
					allSms._iSmDetails [i].otherValues [6],
					allSms._iSmDetails [i].otherValues [7],
					allSms._iSmDetails [i].otherValues [8],
					allSms._iSmDetails [i].otherValues [9],
					allSms._iSmDetails [i].otherValues [10],
					allSms._iSmDetails [i].otherValues [11]
				};

				allSms._iSmDetails [i].otherValues = otherValues;
			} 
			allSms._iSmDetails [i].equipItemValues = allSms._iSmDetails [i].equipItemValues;
			allSms._iSmDetails [i].TimeValue = allSms._iSmDetails [i].TimeValue;
			gameInData.saveSMDetails (1, allSms);													//Save the Squad mate Details.
		}
	}
	/// <summary>
	/// Each call flips the camera between the right and left positions; only type 0 does anything.
	/// </summary>
	void hospitalCamPoss(int type){						//HCamera position change and Left arrow and right arrow active state
		if (type == 0) {
				if (!isBttnClick) {											//for click or double click
					isBttnClick = true;
					hospitalCam.transform.position = new Vector3 (3.23f,0.28f,-2.5f);		//Right
					hospitalCam.transform.eulerAngles = new Vector3 (15f,6f,0f);
				} else if (isBttnClick) {
					hospitalCam.transform.position = new Vector3 (-3.7f,0.28f,-2.5f);		//Left
					hospitalCam.transform.eulerAngles = new Vector3 (15f,6f,0f);
					isBttnClick = false;
		}
	   }
	}
	void sMUpdate(){
		beadIndex = 0;					//Bead position
		activeSquadCount = 0;
		allSMs = gameInData.LoadSquad ();
		for (int i = 0; i < 32; i++) {											// SquadMate list create
			if (Convert.ToInt32(allSMs._iSmDetails [i].otherValues [5]) == 1) {	//Count for Active SM (status==1)
				activeSquadCount++;												//Increment Count based on condition in for loop
			}
			// A mate gets a bed only if hospitalised (status 2), alive and below the threshold.
			// Beds fill in squad index order and at most 8 are used, so further patients are not
			// shown.
			if (Convert.ToInt32(allSMs._iSmDetails [i].otherValues [5]) == 2								//Count for In-Active SM (status==2)
				&& allSMs._iSmDetails [i].otherValues [4] < hospitalHealthValue								//Count for In-active and health < hospital health value
				&& allSMs._iSmDetails [i].otherValues [4] > 0												//Health >0
				&& beadIndex < 8) {																			//Only 8 Slots available in hospital
				// The tutorial popup appears as soon as any mate is placed in a bed while
				// HospitalTut is 0.
				if (PlayerPrefs.GetInt ("HospitalTut") == 0) {
					tutPopup [0].SetActive (true);
					isHospitalTutIsActive = true;
				}
				beadSMObj = Instantiate (Resources.Load ("Loadout/Hosptal_pose_animnew", typeof(GameObject))) as GameObject;	//Load the prefabs game object
				SMHospitalScript sMScript = beadSMObj.GetComponent<SMHospitalScript> ();
				sMScript.smIndex = i;														//index no of SM
				sMScript.beadNo = beadIndex;												//Bead no
				smBedList.Add(beadSMObj);
				beadSMObj.name = i.ToString () + beadIndex.ToString () + " Squad";
				beadSMObj.transform.parent = sMBeadPoss [beadIndex];
				squadAnimator = beadSMObj.GetComponent<Animator> ();							//Squad Anim Animator variable assign
				beadSMObj.transform.localPosition = new Vector3 (0,0,0);
				beadSMObj.transform.localEulerAngles = new Vector3 (0, 0, 0);
				// Each bed index has its own pose trigger, rotation and offset. Bed 3 has no
				// branch of its own and takes the final else with "sit3".
				if (beadIndex == 0) {
					squadAnimator.SetTrigger ("dead");											//Squad Anim trigger (0đź’€,1ch1,2bed2,3bed1,4ch2)
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.358f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z - 0.019573f);
				} else if (beadIndex == 1) {
					squadAnimator.SetTrigger ("sit1");
					beadSMObj.transform.localEulerAngles = new Vector3 (0, -180, 0);
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.258f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z - 0.019573f);
				} else if (beadIndex == 2) {
					squadAnimator.SetTrigger ("bed2");
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.358f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z - 0.019573f);
				} else if (beadIndex == 4) {
					beadSMObj.transform.localEulerAngles = new Vector3 (0, 180f, 0);
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.24982f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z + 0.00144f);
					squadAnimator.SetTrigger ("sit2");
				} else if (beadIndex == 5) {
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.30f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z);
					squadAnimator.SetTrigger ("bed1");
				} else if (beadIndex == 6) {
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.358f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z);
					squadAnimator.SetTrigger ("sit1");
				} else if (beadIndex == 7) {
					squadAnimator.SetTrigger ("dead");
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.258f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z - 0.019573f);
				} else {
					beadSMObj.transform.localPosition = new Vector3 (sMBeadPoss [beadIndex].transform.localPosition.x + 0.30f, sMBeadPoss [beadIndex].transform.localPosition.y, sMBeadPoss [beadIndex].transform.localPosition.z);
					squadAnimator.SetTrigger ("sit3");
				}
				// sMCards and sMBeadPoss must each hold at least 8 entries, one per bed index.
				sMCards [beadIndex].SetActive (true);
				beadIndex++;
			}
		}
		if (smBedList.Count > 0) {
			// CancelInvoke before InvokeRepeating keeps a single one-second poll, because each
			// InvokeRepeating call would otherwise add another repeat.
			CancelInvoke ("BedSMUpdateCheck");
			InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
			allSMs = gameInData.LoadSquad ();
		}
	}
	void smClick(int index, int sMIndex){											// Squad-mate Card on Click
		// Both flags must be clear. isSquadClick stays set while a card is open, and
		// isArrowBtnClick stays set for 0.1 s after an arrow press.
		if (!isSquadClick && !isArrowBtnClick) {
			isBackBtnClick = true;
			allSMs = gameInData.LoadSquad ();
			ResetSMHalth ();
			sMMedicalSheetPopup.gameObject.SetActive (true);
			instantHealCashAmount.text = "INSTANTLY HEAL. " +StoreJson.Instance.InstantData[1].CurrencyAmount;
			sMMedicalSheetPopup.SetTrigger ("cardin");										//SquadMate card animation in
			cardblockerBtn.SetActive (true);
			currentSelectedSM = sMIndex;
			CameraInHospital.CamScript.isMoveStart = false;
			hospitalCam.transform.position = sMBeadCamPoss [index].transform.position;		//SquadMate Candidate Camera Focus
			squadName.text = squadNames[sMIndex];
			specialText.text = StoreJson.Instance.SquadmateData[sMIndex].Comments;
			// Sliders use a 0–10 scale truncated to whole steps. Example: health 130 of 200 gives
			// 6.5, shown as 6. Sanity is out of 1000, so 450 gives 4.
			currentSlider = (allSMs._iSmDetails [sMIndex].otherValues [4] / squadHealthValue) * 10;
			healthSlider.value = (int)currentSlider;
			currentSlider = (allSMs._iSmDetails [sMIndex].otherValues [6] / 1000) * 10;
			sanitySlider.value = (int)currentSlider;
			isSquadClick = true;
			selectSquadIndex = sMIndex;
			float healthReqire = (squadHealthValue - allSMs._iSmDetails [sMIndex].otherValues [4]);
			currentHealth = allSMs._iSmDetails [sMIndex].otherValues [4];							//Get the current health
			original = UnbiasedTime.Instance.Now ();
			updated = original.AddSeconds (-((float)squadHealthValue - Convert.ToInt16 (healthReqire)));
			float healthTemp = (hospitalHealthValue - allSMs._iSmDetails [sMIndex].otherValues [4]);
			// Seconds needed to regenerate from 0 to the hospital threshold at 5 s per point. At a
			// threshold of 140 this is 700 s, about 11.7 minutes.
			float healthRegenTime = (hospitalHealthValue * 5);
			float healthRegenMin = (healthRegenTime / 60);
			// The countdown start is set back by current health × 5 s, so time already served
			// covers the health the mate has. Example with a maximum of 200: the threshold is 140
			// and the full span is 700 s. A mate at 100 starts 500 s in, leaving 200 s, shown as
			// 03:20.
			updated = original.AddSeconds ((-((hospitalHealthValue - healthTemp) * 5)));

			LifeSpan = TimeSpan.FromMinutes ((double)healthRegenMin);
			// A mate at 0 health or less shows no timers or sliders and reports "Dead".
			if (allSMs._iSmDetails [sMIndex].otherValues [4] <= 0) {
				healHealTime.gameObject.SetActive (false);
				totalTimeHealth.gameObject.SetActive (false);
				sanityHealTime.gameObject.SetActive (false);
				healthSlider.gameObject.SetActive (false);
				sanitySlider.gameObject.SetActive (false);
				reportText.text = "Dead";
			} else {
				healHealTime.gameObject.SetActive (true);
				totalTimeHealth.gameObject.SetActive (true);
				sanityHealTime.gameObject.SetActive (true);
				healthSlider.gameObject.SetActive (true);
				sanitySlider.gameObject.SetActive (true);
				reportText.text = "Put " + squadNames [sMIndex] + " is in critical condition and exposure to constant horrors have rendered him quite mad.";
			}
		}
	}
	void SaveSMHealthInvoke(){
		SaveSMHealth (currentSelectedSM);
	}
	/// <summary>
	/// Writes currentHealth back for the given mate and sets status 2 (hospitalised), keeping the
	/// other values.
	/// </summary>
	void SaveSMHealth(int smIndex){																//Save the SM Heath after exit
			allSMs = gameInData.LoadSquad ();			
			allSMs._iSmDetails [smIndex].currentGunIndex = allSMs._iSmDetails [smIndex].currentGunIndex;
			allSMs._iSmDetails [smIndex].primaryIndex = allSMs._iSmDetails [smIndex].primaryIndex;
			allSMs._iSmDetails [smIndex].secondaryIndex = allSMs._iSmDetails [smIndex].secondaryIndex;
			allSMs._iSmDetails [smIndex].TimeValue = allSMs._iSmDetails [smIndex].TimeValue;
			allSMs._iSmDetails [smIndex].equipItemValues = allSMs._iSmDetails [smIndex].equipItemValues;
			allSMs._iSmDetails [smIndex].otherValues = new float[]{
				allSMs._iSmDetails [smIndex].otherValues[0],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[1],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[2],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[3],           //previous values...
				currentHealth,        //changed value...
				2f,    //change value...
				allSMs._iSmDetails [smIndex].otherValues [6],
				allSMs._iSmDetails [smIndex].otherValues [7],
				allSMs._iSmDetails [smIndex].otherValues [8],
				allSMs._iSmDetails [smIndex].otherValues [9],
				allSMs._iSmDetails [smIndex].otherValues [10],
				allSMs._iSmDetails [smIndex].otherValues [11]
			};
			gameInData.saveSMDetails (1, allSMs);
			currentSlider = (currentHealth / squadHealthValue) * 10;
			healthSlider.value = (int)currentSlider;
	}
	/// <summary>
	/// Recomputes currentHealth, updated and LifeSpan for a mate without opening the card. It does
	/// nothing while a card is open or just after an arrow press.
	/// </summary>
	void smClickTemp(int index, int sMIndex){											// SMCalculator On Click
		if (!isSquadClick && !isArrowBtnClick) {
			allSMs = gameInData.LoadSquad ();
			ResetSMHalth ();
			float healthReqire = (squadHealthValue - allSMs._iSmDetails [sMIndex].otherValues [4]);
			currentHealth = allSMs._iSmDetails [sMIndex].otherValues [4];							//Get the current health
			original = UnbiasedTime.Instance.Now ();
			updated = original.AddSeconds (-((float)squadHealthValue - Convert.ToInt16 (healthReqire)));
			float healthTemp = (hospitalHealthValue - allSMs._iSmDetails [sMIndex].otherValues [4]);
			float healthRegenTime = (hospitalHealthValue * 5);
			float healthRegenMin = (healthRegenTime / 60);
			updated = original.AddSeconds ((-((hospitalHealthValue - healthTemp) * 5)));

			LifeSpan = TimeSpan.FromMinutes ((double)healthRegenMin);
		}
	}
	public void hospitalBtnClick(int type){												//All Click Btn events
		switch (type) {
		case 0:																			//HOspital Cam Position;
			hospitalCamPoss (0);
			break;
		case 1:
				if (!isHospitalTutIsActive) {
					soundObjList.Play ();
					rightArrow.SetActive (false);									//hospital to loadout
					leftArrow.SetActive (true);
					hospitalCam.transform.localPosition = new Vector3 (0f, 0f, 0f);
					// isArrowBtnClick blocks card clicks until SMClickActivate clears it 0.1 s
					// later, so the tap that turns the camera does not also open a card.
					isArrowBtnClick = true;
					Invoke ("SMClickActivate", 0.1f);
					if (isSquadClick) {
						sMMedicalSheetPopup.SetTrigger ("cardout");
					}
					cardblockerBtn.SetActive (false);
					CameraInHospital.CamScript.MoveCameraFn (true);
					mainCamAnim.SetTrigger ("right");
					if (smBedList.Count > 0) {
						CancelInvoke ("BedSMUpdateCheck");
						InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
						allSMs = gameInData.LoadSquad ();
					}
				}
			break;
		case 2:																			//Loadout to hospital
				if (!isHospitalTutIsActive) {
					soundObjList.Play ();
					rightArrow.SetActive (true);
					leftArrow.SetActive (false);
					hospitalCam.transform.localPosition = new Vector3 (0f, 0f, 0f);
					isArrowBtnClick = true;
					Invoke ("SMClickActivate", 0.1f);
					if (isSquadClick) {
						sMMedicalSheetPopup.SetTrigger ("cardout");
					}
					cardblockerBtn.SetActive (false);
					CameraInHospital.CamScript.MoveCameraFn (false);
					mainCamAnim.SetTrigger ("left");
					if (smBedList.Count > 0) {
						CancelInvoke ("BedSMUpdateCheck");
						InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
						allSMs = gameInData.LoadSquad ();
					}
				}
			break;
		case 3:																			//Squad mate Card cancel
				if (!isHospitalTutIsActive) {
					soundObjList.Play ();
					if (isBackBtnClick) {											//Backbtn click for close the popup
						isBackBtnClick = false;
						Invoke ("SMClickActivate", 0.1f);
						sMMedicalSheetPopup.SetTrigger ("cardout");
						cardblockerBtn.SetActive (false);
						hospitalCam.transform.localPosition = new Vector3 (0f, 0f, 0f);
						if (smBedList.Count > 0) {
							CancelInvoke ("BedSMUpdateCheck");
							InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
							allSMs = gameInData.LoadSquad ();
						}
					} else {
						LoadOutBtnClick ();
					}
				}
			break;
		case 4:																			//Squad mate Card instant healing
		soundObjList.Play ();
				// During the tutorial the war bond balance is raised to at least the heal cost, so
				// the tutorial heal always succeeds. The tutorial is marked finished before the
				// payment check.
				if (PlayerPrefs.GetInt ("HospitalTut") == 0) {
						if (PlayerPrefs.GetInt ("warBonds") < StoreJson.Instance.InstantData [1].CurrencyAmount) {
							PlayerPrefs.SetInt ("warBonds", StoreJson.Instance.InstantData [1].CurrencyAmount);
						}
						PlayerPrefs.SetInt ("HospitalTut", 1);
						tutPopup [1].SetActive (false);
						tutPopup [2].SetActive (false);						//Hospital tutorial ending
						tutPopup [3].SetActive (false);
						tutPopup [4].SetActive (false);
						isHospitalTutIsActive = false;
				}
				if (PlayerPrefs.GetInt ("warBonds") >= StoreJson.Instance.InstantData[1].CurrencyAmount) { //Heal only when sufficinent warbond is present
					StartCoroutine("cashAnimEffect");
					CancelInvoke ("SaveSMHealthInvoke");
					Invoke ("SMClickActivate", 0.1f);
					sMMedicalSheetPopup.SetTrigger ("cardout");								//Card out animation trigger
					cardblockerBtn.SetActive (false);
					isBackBtnClick = false;
					SquadData allSMs = gameInData.LoadSquad ();
					allSMs._iSmDetails [currentSelectedSM].currentGunIndex = allSMs._iSmDetails [currentSelectedSM].currentGunIndex;
					allSMs._iSmDetails [currentSelectedSM].primaryIndex = allSMs._iSmDetails [currentSelectedSM].primaryIndex;
					allSMs._iSmDetails [currentSelectedSM].secondaryIndex = allSMs._iSmDetails [currentSelectedSM].secondaryIndex;
					allSMs._iSmDetails [currentSelectedSM].TimeValue = allSMs._iSmDetails [currentSelectedSM].TimeValue;
					allSMs._iSmDetails [currentSelectedSM].equipItemValues = allSMs._iSmDetails [currentSelectedSM].equipItemValues;
					// A healed mate is set to full health and becomes active (1) only while fewer
					// than 8 are active. Otherwise it gets status 5, still with full health.
					if (activeSquadCount < 8) {											//Change the squad status
						activeSquadCount++;
						PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
						SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();
						allSMs._iSmDetails [currentSelectedSM].otherValues = new float[]{
							allSMs._iSmDetails [currentSelectedSM].otherValues[0],           //previous values...
							allSMs._iSmDetails [currentSelectedSM].otherValues[1],           //previous values...
							allSMs._iSmDetails [currentSelectedSM].otherValues[2],           //previous values...
							allSMs._iSmDetails [currentSelectedSM].otherValues[3],           //previous values...
							squadHealthValue,        //changed value...
							1f,    //change value...
							allSMs._iSmDetails [currentSelectedSM].otherValues [6],
							allSMs._iSmDetails [currentSelectedSM].otherValues [7],
							allSMs._iSmDetails [currentSelectedSM].otherValues [8],
							allSMs._iSmDetails [currentSelectedSM].otherValues [9],
							allSMs._iSmDetails [currentSelectedSM].otherValues [10],
							allSMs._iSmDetails [currentSelectedSM].otherValues [11]
						};
					} else {
						allSMs._iSmDetails [currentSelectedSM].otherValues = new float[]{
							allSMs._iSmDetails [currentSelectedSM].otherValues[0],           //previous values...
							allSMs._iSmDetails [currentSelectedSM].otherValues[1],           //previous values...
							allSMs._iSmDetails [currentSelectedSM].otherValues[2],           //previous values...
							allSMs._iSmDetails [currentSelectedSM].otherValues[3],           //previous values...
							squadHealthValue,        //changed value...
							5f,    //change value...
							allSMs._iSmDetails [currentSelectedSM].otherValues [6],
							allSMs._iSmDetails [currentSelectedSM].otherValues [7],
							allSMs._iSmDetails [currentSelectedSM].otherValues [8],
							allSMs._iSmDetails [currentSelectedSM].otherValues [9],
							allSMs._iSmDetails [currentSelectedSM].otherValues [10],
							allSMs._iSmDetails [currentSelectedSM].otherValues [11]
						};
					}
					gameInData.saveSMDetails (1, allSMs);										//Save the progress of SM
					// The event is sent before the cost is deducted below, so it reports the
					// balance from before payment.
					PlayFabEvent.playfabEventScript.OnEventTutHospital(
						"Hospital_SMHeal",
						PlayerPrefs.GetInt ("warBonds"),
						PlayerPrefs.GetInt ("soverigns"),
						PlayerPrefs.GetInt ("xpLevel"),
						squadNames [currentSelectedSM]
					);  // Playfab Event Activate for Hospital Tutorial
				
					currentSlider = (squadHealthValue / squadHealthValue) * 10f;
					healthSlider.value = (int)currentSlider;
					// The cost is InstantData[1].CurrencyAmount, the same amount shown on the card
					// button and checked above.
					PlayerPrefs.SetInt ("warBonds", PlayerPrefs.GetInt ("warBonds") - StoreJson.Instance.InstantData[1].CurrencyAmount);
					hospitalCam.transform.localPosition = new Vector3 (0f, 0f, 0f);
					cashCountText.text = PlayerPrefs.GetInt ("warBonds").ToString ();
					selectedSMObj.SetActive (false);
					getSquadHealth (currentSelectedSM);										//Retrive the SM health
					smBedList.Remove(selectedSMObj);
				} else {
					insufficientPopupFn(1);
				}
				if (smBedList.Count > 0) {
					CancelInvoke ("BedSMUpdateCheck");
					InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
					allSMs = gameInData.LoadSquad ();
				}
			break;
		case 5:																		//Back button in SM card or HOspital scene
			if (!isHospitalTutIsActive) {
				soundObjList.Play ();
				if (isBackBtnClick) {
					isBackBtnClick = false;
					Invoke ("SMClickActivate", 0.1f);
					sMMedicalSheetPopup.SetTrigger ("cardout");
					cardblockerBtn.SetActive (false);
					hospitalCam.transform.localPosition = new Vector3 (0f, 0f, 0f);
					if (smBedList.Count > 0) {
						CancelInvoke ("BedSMUpdateCheck");
						InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
						allSMs = gameInData.LoadSquad ();
					}
				}
			}
			break;
		}
	}
	void SMClickActivate(){
		isSquadClick = false;
		CameraInHospital.CamScript.isMoveStart = true;
		isArrowBtnClick = false;
	}
	/// <summary>
	/// Reloads the squad and reruns ResetSMHalth for all mates, which also moves their TimeValue to
	/// now.
	/// </summary>
	void getSquadHealth(int index){
		allSMs = gameInData.LoadSquad ();
		ResetSMHalth ();
	}

	/// <summary>
	/// 0 opens the quit popup, 1 closes it and 2 quits the application.
	/// </summary>
	public void AndroidBackBtnAction(int type){								//Backbtn click on hospital and loadout scene
		switch (type) {
		case 0:
			andriodBackuppopUp.SetActive(true);
			break;
		case 1:
			andriodBackuppopUp.SetActive(false);
			break;
		case 2:
			Application.Quit ();			
			break;
		}
	}
	void Update(){
		
		// Escape closes an open card through the back button case. With no card open, it shows the
		// quit popup.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (sMMedicalSheetPopup.gameObject.activeInHierarchy) {
				hospitalBtnClick (5);
			} else {																			//for Mobile back Button
				AndroidBackBtnAction (0);
			}
		}
		if(Input.GetMouseButtonUp(0)) {																//Input Register in Android and PC
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 100.0f)) {	//Raycasting the for Machine gun ray object
				if (hit.collider.tag == "Squad") {		//check for enter trigger tag
					string objName = hit.collider.name;
					selectedSMObj = hit.collider.gameObject;
					// The collider hit may be a child of the bed object. In that case the script
					// and the selected object come from the parent. selectedSMObj is the object
					// that instant heal and timed recovery later hide and remove from smBedList.
					SMHospitalScript smObj = selectedSMObj.GetComponent<SMHospitalScript>();
					if (smObj == null) {
						smObj = hit.collider.gameObject.transform.parent.GetComponent<SMHospitalScript> ();
						selectedSMObj = hit.collider.gameObject.transform.parent.gameObject;
					}
						// Until the hospital tutorial is done, only the mate in bed 0 opens a
						// card, and the tutorial moves from popup 0 to popup 1.
						if (PlayerPrefs.GetInt ("HospitalTut") == 0) {
							if (smObj.beadNo == 0) {
								smClick (smObj.beadNo, smObj.smIndex);
								tutPopup [0].SetActive (false);
								tutPopup [1].SetActive (true);
							}
						} else {
							smClick (smObj.beadNo, smObj.smIndex);
					}
				}
			}
		}
		// While a card is open, the countdown runs from updated and is compared in whole seconds.
		// When it expires, the mate is recovered without any charge.
		if (isSquadClick) {
			EndTime = UnbiasedTime.Instance.Now();
			LifeSpanDiffence = EndTime.Subtract (updated);
			if ((int)LifeSpan.TotalSeconds <= (int)LifeSpanDiffence.TotalSeconds) {
				isSquadClick = false;
				CameraInHospital.CamScript.isMoveStart = true;
				SMHealthRegain ();
			} else {
				// Only the Minutes and Seconds parts are shown, so a remaining span of an hour or
				// more would lose its hours.
				healHealTime.text = (LifeSpan - LifeSpanDiffence).Minutes.ToString ("D2") + ":" + (LifeSpan - LifeSpanDiffence).Seconds.ToString ("D2");
				totalTimeHealth.text = (LifeSpan - LifeSpanDiffence).Minutes.ToString ("D2") + ":" + (LifeSpan - LifeSpanDiffence).Seconds.ToString ("D2");
			}
		}
	}

	/// <summary>
	/// Runs once a second while beds are occupied. It accrues health for all mates, then checks
	/// each bed's countdown with the same 5 s per point rule as the card. When one finishes, that
	/// mate is recovered and polling stops. callNextBedSm restarts polling one second later if beds
	/// remain.
	/// </summary>
	void BedSMUpdateCheck(){
		if (smBedList.Count > 0) {
			ResetSMHalth ();
			
			for (int i = 0; i < smBedList.Count; i++) {
				
				SMHospitalScript sMScript = smBedList[i].GetComponent<SMHospitalScript> ();
				float healthReqire = (squadHealthValue - allSMs._iSmDetails [sMScript.smIndex].otherValues [4]);
				smClickTemp (0, sMScript.smIndex);
				originalBed = UnbiasedTime.Instance.Now();
				updatedBed = originalBed.AddSeconds (-((float)squadHealthValue - Convert.ToInt16 (healthReqire)));
				float healthTemp = (hospitalHealthValue - allSMs._iSmDetails [sMScript.smIndex].otherValues [4]);
				float healthRegenTime = (hospitalHealthValue * 5);
				float healthRegenMin = (healthRegenTime / 60);
				updatedBed = originalBed.AddSeconds ((-((hospitalHealthValue - healthTemp) * 5)));

				LifeSpanBed = TimeSpan.FromMinutes ((double)healthRegenMin);
				EndTimeBed = UnbiasedTime.Instance.Now();
				LifeSpanDiffenceBed = EndTimeBed.Subtract (updatedBed);
				if ((int)LifeSpanBed.TotalSeconds <= (int)LifeSpanDiffenceBed.TotalSeconds) {
					
					SMHealthRegainNext (sMScript.smIndex, smBedList [i]);
					CancelInvoke ("BedSMUpdateCheck");
				}
			}
		}
	}
	public void FightBtnClick(){														//When fight button click
		if (!isHospitalTutIsActive) {
			soundObjList.Play();
			ImgeAnim1.gameObject.SetActive (true);													//Transition Panel made active
			// lastScene records which button left the hospital: 27 loadout, 28 fight, 29 home, 30
			// store. Every exit loads scene 18 in trench day mode from ttLevel 6, otherwise scene
			// 1.
			PlayerPrefs.SetInt ("lastScene", 28);
			if (PlayerPrefs.GetInt ("TrenchDayMode") == 1 && PlayerPrefs.GetInt ("ttLevel") >= 6) {
				SceneManager.LoadScene (18);
			} else {
				SceneManager.LoadScene (1);											//Load the scene
			}
		}
	}
	public void HomeBtnClicK(){															//When Home button click
		if (!isHospitalTutIsActive) {
			soundObjList.Play ();
			ImgeAnim1.gameObject.SetActive (true);													//Transition Panel made active
			PlayerPrefs.SetInt ("lastScene", 29);
			if (PlayerPrefs.GetInt ("TrenchDayMode") == 1 && PlayerPrefs.GetInt ("ttLevel") >= 6) {
				SceneManager.LoadScene (18);
			} else {
				SceneManager.LoadScene (1);											//Load the scene
			}
		}
	}
	public void StoreBtnClicK(){														//When Store button click
		if (!isHospitalTutIsActive) {
			soundObjList.Play();
			ImgeAnim1.gameObject.SetActive (true);														//Transition Panel made active
			PlayerPrefs.SetInt ("lastScene", 30);
			if (PlayerPrefs.GetInt ("TrenchDayMode") == 1 && PlayerPrefs.GetInt ("ttLevel") >= 6) {
				SceneManager.LoadScene (18);
			} else {
				SceneManager.LoadScene (1);														//Load the scene
			}
		}
	}
	public void LoadOutBtnClick(){
		if (!isHospitalTutIsActive) {
			soundObjList.Play ();
			ImgeAnim1.gameObject.SetActive (true);													//Transition Panel made active
			PlayerPrefs.SetInt ("lastScene", 27);
			if (PlayerPrefs.GetInt ("TrenchDayMode") == 1 && PlayerPrefs.GetInt ("ttLevel") >= 6) {
				SceneManager.LoadScene (18);
			} else {
				SceneManager.LoadScene (1);											//Load the scene
			}
		}
	}
	public void insufficientBtnClick(int type){
		if (type == 0) {
			// GunType and StoreType are written before leaving for the store scene.
			PlayerPrefs.SetInt ("GunType", 16);
			PlayerPrefs.SetInt ("StoreType", 1);
			StoreBtnClicK ();
		} else {
			insufficientPopup.SetActive (false);
			soundObjList.Play();
		}
	}
	/// <summary>
	/// Type 0 is for sovereigns; any other value is for war bonds.
	/// </summary>
	void insufficientPopupFn(int type){
		insufficientPopup.SetActive (true);
		if (type == 0) {
			insufficientText.text = "Insufficient sovereigns. Please purchase more from the Armoury.";
		} else {
			insufficientText.text = "Insufficient War Bonds. Please purchase more from the Armoury.";
		}
	}
	/// <summary>
	/// Shows the cash effect for 2 seconds, then hides it again.
	/// </summary>
	IEnumerator cashAnimEffect() {
		cashEffect.gameObject.SetActive (true);
		cashEffect.SetTrigger ("cashout");
		yield return new WaitForSeconds (2f);
		cashEffect.gameObject.SetActive (false);
	}
	IEnumerator goldAnimEffect() {
		coinEffect.gameObject.SetActive (true);
		coinEffect.SetTrigger ("coinout");
		yield return new WaitForSeconds (2f);
		coinEffect.gameObject.SetActive (false);
	}
	/// <summary>
	/// Advances the tutorial from popup 2 to popups 3 and 4.
	/// </summary>
	public void tutBtnClick(){
		tutPopup [2].SetActive (false);
		tutPopup [3].SetActive (true);
		tutPopup [4].SetActive (true);
	}
	/// <summary>
	/// Types 0–2 add the war bond count of the matching currency pack, and 10 closes the popup. Any
	/// other value does nothing.
	/// </summary>
	public void WarBondsBtnClick(int type){
		switch (type) {
		case 0:
			PlayerPrefs.SetInt ("warBonds", (PlayerPrefs.GetInt ("warBonds") + StoreJson.Instance.CurrencyPricrData [0].WarbondsCount));
			cashCountText.text = PlayerPrefs.GetInt ("warBonds").ToString ();
			break;
		case 1:
			PlayerPrefs.SetInt ("warBonds", (PlayerPrefs.GetInt ("warBonds") + StoreJson.Instance.CurrencyPricrData [1].WarbondsCount));
			cashCountText.text = PlayerPrefs.GetInt ("warBonds").ToString ();
			break;
		case 2:
			PlayerPrefs.SetInt ("warBonds", (PlayerPrefs.GetInt ("warBonds") + StoreJson.Instance.CurrencyPricrData [2].WarbondsCount));
			cashCountText.text = PlayerPrefs.GetInt ("warBonds").ToString ();
			break;
		case 10:
			warBondsPopup.SetActive (false);
			break;
		}
	}
	/// <summary>
	/// Called when the open card's countdown ends. It runs the same recovery steps as instant heal
	/// but charges no war bonds.
	/// </summary>
	public void SMHealthRegain(){																//Save the Squad mate Details.
		CancelInvoke ("SaveSMHealthInvoke");
		Invoke ("SMClickActivate", 0.1f);
		sMMedicalSheetPopup.SetTrigger ("cardout");
		cardblockerBtn.SetActive (false);
		isBackBtnClick = false;
		SquadData allSMs = gameInData.LoadSquad ();
		allSMs._iSmDetails [currentSelectedSM].currentGunIndex = allSMs._iSmDetails [currentSelectedSM].currentGunIndex;
		allSMs._iSmDetails [currentSelectedSM].primaryIndex = allSMs._iSmDetails [currentSelectedSM].primaryIndex;
		allSMs._iSmDetails [currentSelectedSM].secondaryIndex = allSMs._iSmDetails [currentSelectedSM].secondaryIndex;
		allSMs._iSmDetails [currentSelectedSM].TimeValue = allSMs._iSmDetails [currentSelectedSM].TimeValue;
		allSMs._iSmDetails [currentSelectedSM].equipItemValues = allSMs._iSmDetails [currentSelectedSM].equipItemValues;
		if (activeSquadCount < 8) {											//Change the squad status
			activeSquadCount++;
			PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
			SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();
			allSMs._iSmDetails [currentSelectedSM].otherValues = new float[]{
				allSMs._iSmDetails [currentSelectedSM].otherValues[0],           //previous values...
				allSMs._iSmDetails [currentSelectedSM].otherValues[1],           //previous values...
				allSMs._iSmDetails [currentSelectedSM].otherValues[2],           //previous values...
				allSMs._iSmDetails [currentSelectedSM].otherValues[3],           //previous values...
				squadHealthValue,        //changed value...
				1f,    //change value...
				allSMs._iSmDetails [currentSelectedSM].otherValues [6],
				allSMs._iSmDetails [currentSelectedSM].otherValues [7],
				allSMs._iSmDetails [currentSelectedSM].otherValues [8],
				allSMs._iSmDetails [currentSelectedSM].otherValues [9],
				allSMs._iSmDetails [currentSelectedSM].otherValues [10],
				allSMs._iSmDetails [currentSelectedSM].otherValues [11]
			};
		} else {
			allSMs._iSmDetails [currentSelectedSM].otherValues = new float[]{
				allSMs._iSmDetails [currentSelectedSM].otherValues[0],           //previous values...
				allSMs._iSmDetails [currentSelectedSM].otherValues[1],           //previous values...
				allSMs._iSmDetails [currentSelectedSM].otherValues[2],           //previous values...
				allSMs._iSmDetails [currentSelectedSM].otherValues[3],           //previous values...
				squadHealthValue,        //changed value...
				5f,    //change value...
				allSMs._iSmDetails [currentSelectedSM].otherValues [6],
				allSMs._iSmDetails [currentSelectedSM].otherValues [7],
				allSMs._iSmDetails [currentSelectedSM].otherValues [8],
				allSMs._iSmDetails [currentSelectedSM].otherValues [9],
				allSMs._iSmDetails [currentSelectedSM].otherValues [10],
				allSMs._iSmDetails [currentSelectedSM].otherValues [11]
			};
		}
		gameInData.saveSMDetails (1, allSMs);										//Save the progress of SM
		PlayFabEvent.playfabEventScript.OnEventTutHospital(
			"Hospital_SMHeal",
			PlayerPrefs.GetInt ("warBonds"),
			PlayerPrefs.GetInt ("soverigns"),
			PlayerPrefs.GetInt ("xpLevel"),
			squadNames [currentSelectedSM]
		);  // Playfab Event Activate for Hospital Tutorial

		currentSlider = (squadHealthValue / squadHealthValue) * 10f;
		healthSlider.value = (int)currentSlider;
		hospitalCam.transform.localPosition = new Vector3 (0f, 0f, 0f);
		cashCountText.text = PlayerPrefs.GetInt ("warBonds").ToString ();
		selectedSMObj.SetActive (false);
		getSquadHealth (currentSelectedSM);										//Retrive the SM health
		smBedList.Remove(selectedSMObj);
		if (smBedList.Count > 0) {
			CancelInvoke ("BedSMUpdateCheck");
			InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
			allSMs = gameInData.LoadSquad ();
		}
	}
	/// <summary>
	/// Recovers a bed mate whose countdown has ended. The mate gets full health and status 1, or
	/// status 5 when 8 are already active. The bed object is hidden and removed from smBedList, and
	/// polling resumes after 1 s.
	/// </summary>
	public void SMHealthRegainNext(int smIndex,GameObject BedSM){
		SquadData allSMs = gameInData.LoadSquad ();
		allSMs._iSmDetails [smIndex].currentGunIndex = allSMs._iSmDetails [smIndex].currentGunIndex;
		allSMs._iSmDetails [smIndex].primaryIndex = allSMs._iSmDetails [smIndex].primaryIndex;
		allSMs._iSmDetails [smIndex].secondaryIndex = allSMs._iSmDetails [smIndex].secondaryIndex;
		allSMs._iSmDetails [smIndex].TimeValue = allSMs._iSmDetails [smIndex].TimeValue;
		allSMs._iSmDetails [smIndex].equipItemValues = allSMs._iSmDetails [smIndex].equipItemValues;
		if (activeSquadCount < 8) {											//Change the squad status
			activeSquadCount++;
			PlayerPrefs.SetInt ("ActiveSquadCount", activeSquadCount);
			SquadCount.text = PlayerPrefs.GetInt ("ActiveSquadCount").ToString ();
			allSMs._iSmDetails [smIndex].otherValues = new float[]{
				allSMs._iSmDetails [smIndex].otherValues[0],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[1],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[2],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[3],           //previous values...
				squadHealthValue,        //changed value...
				1f,    //change value...
				allSMs._iSmDetails [smIndex].otherValues [6],
				allSMs._iSmDetails [smIndex].otherValues [7],
				allSMs._iSmDetails [smIndex].otherValues [8],
				allSMs._iSmDetails [smIndex].otherValues [9],
				allSMs._iSmDetails [smIndex].otherValues [10],
				allSMs._iSmDetails [smIndex].otherValues [11]
			};
		} else {
			allSMs._iSmDetails [smIndex].otherValues = new float[]{
				allSMs._iSmDetails [smIndex].otherValues[0],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[1],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[2],           //previous values...
				allSMs._iSmDetails [smIndex].otherValues[3],           //previous values...
				squadHealthValue,        //changed value...
				5f,    //change value...
				allSMs._iSmDetails [smIndex].otherValues [6],
				allSMs._iSmDetails [smIndex].otherValues [7],
				allSMs._iSmDetails [smIndex].otherValues [8],
				allSMs._iSmDetails [smIndex].otherValues [9],
				allSMs._iSmDetails [smIndex].otherValues [10],
				allSMs._iSmDetails [smIndex].otherValues [11]
			};
		}
		gameInData.saveSMDetails (1, allSMs);										//Save the progress of SM
		PlayFabEvent.playfabEventScript.OnEventTutHospital(
			"Hospital_SMHeal",
			PlayerPrefs.GetInt ("warBonds"),
			PlayerPrefs.GetInt ("soverigns"),
			PlayerPrefs.GetInt ("xpLevel"),
			squadNames [smIndex]
		);  // Playfab Event Activate for Hospital Tutorial
		BedSM.SetActive (false);
		getSquadHealth (smIndex);										//Retrive the SM health
		smBedList.Remove(BedSM);
		Invoke("callNextBedSm",1f);
	}
	void callNextBedSm(){
			if (smBedList.Count > 0) {
				allSMs = gameInData.LoadSquad ();
				CancelInvoke ("BedSMUpdateCheck");
				InvokeRepeating ("BedSMUpdateCheck", 1f, 1f);
			}
	}
	/// <summary>
	/// Recomputes the countdown values for the given mate like smClickTemp, but without the click
	/// guards and without opening the card.
	/// </summary>
	void smClickNew(int index, int sMIndex){											// Squad-mate Card on Click
			ResetSMHalth ();
			allSMs = gameInData.LoadSquad ();
			selectSquadIndex = sMIndex;
			float healthReqire = (squadHealthValue - allSMs._iSmDetails [sMIndex].otherValues [4]);
			currentHealth = allSMs._iSmDetails [sMIndex].otherValues [4];							//Get the current health
			original = UnbiasedTime.Instance.Now ();
			updated = original.AddSeconds (-((float)squadHealthValue - Convert.ToInt16 (healthReqire)));
			float healthTemp = (hospitalHealthValue - allSMs._iSmDetails [sMIndex].otherValues [4]);

			float healthRegenTime = (hospitalHealthValue * 5);
			float healthRegenMin = (healthRegenTime / 60);
			updated = original.AddSeconds ((-((hospitalHealthValue - healthTemp) * 5)));

			LifeSpan = TimeSpan.FromMinutes ((double)healthRegenMin);
	}
}
