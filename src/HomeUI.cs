/*
 * Runs a home-screen hub: menu options indexed by currentOption (-100 means none), tutorial
 * overlays in ttObjects gated by PlayerPrefs progress keys, camera walk animations and scene
 * loads. Start takes components from fixed objectsInUI slots, subscribes checkForSwipe to the
 * swipe controller, and either resumes a camera animation named by PlayerPrefs "lastScene" or
 * starts the intro animation and tutorial routing. UI buttons call buttonAction and
 * uiObjectBtnAction, which set currentOption and call whileMoving to lock touch and play that
 * option's camera animation. doActionInUI handles the numbered follow-up steps. Update polls squad
 * taps only while loadOutAction is 4, and shows the option label through the showButton coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class HomeUI : MonoBehaviour
{
	/// <summary>
	/// Slots are used by index: 1 holds CameraInGarage, 2 the label Animator, 3 CameraEvent,
	/// CameraScroll and SwipeAction, and 4 to 8 are panels that get toggled, so the array needs at
	/// least 9 entries.
	/// </summary>
	public GameObject[] objectsInUI;
	public Text messageInBtn;
	/// <summary>
	/// When 0, confirming option 0 loads scene 2 at once; any other value plays that option's
	/// camera animation instead.
	/// </summary>
	public int deleteAfter;

	/// <summary>
	/// Loadout stage: 4 enables squad tapping in Update, 5 follows a squad pick, 7 marks the roster
	/// as open and blocks checkForSwipe, and 0 resets.
	/// </summary>
	private int loadOutAction;
	private Animator[] animatorList;
	private int currentOption = -100, lastOption = -100;
	/// <summary>
	/// Copy of PlayerPrefs "ttFinished"; 1 means the tutorial is done, and any other value keeps
	/// the tutorial hints active.
	/// </summary>
	private int isTTActive = 1;
	/// <summary>
	/// One cached wait object is reused on every loop of showButton rather than allocating a new
	/// one each half second.
	/// </summary>
	private WaitForSeconds hideAfter = new WaitForSeconds (0.5f);
	/// <summary>
	/// True while showButton's loop runs; Update starts a new coroutine only when this is false.
	/// </summary>
	private bool isShowing;
	private bool isTouchActive = true;
	private bool isMoving = false;
	private Transform playerEnd;
	private CameraInGarage cameraRotate;
	private CameraEvent cameraAnimatorScript;
	private CameraScroll scrollCamera;
	private SwipeAction swipeCtrl;
	private ObjectsInHomeEnv ObjectInUI;
	public AudioSource FootStepsSound;
	/// <summary>
	/// Indexed by currentOption; codes 20, 21 and 26 lie beyond its length, so the label is not
	/// changed for them.
	/// </summary>
	string[] buttonOptions = { "Fight", "Find Match", "Go On Rails", "STORE", "LOAD OUT","TRENCH HQ","ARMOR" };
	/// <summary>
	/// Name of the object hit when a touch began; a tap counts only if the touch ends on an object
	/// with the same name.
	/// </summary>
	private string startTouchName = string.Empty;
	private int blockLayer = ~(1 << 17 | 1 << 15 | 1 << 2);
	/// <summary>
	/// Set by action 32 and cleared by 33; while true, actions 10, 20 and 21 are ignored and
	/// zoomOutInLoadOut skips callFromHome(7, 0).
	/// </summary>
	private bool rosterSelected = false;
	private int squadIndex;
	/// <summary>
	/// Indices up to 13 are used, so at least 14 entries are needed.
	/// </summary>
	public GameObject[] ttObjects;
	public GameObject doubleTapPopUp;

	/// <summary>
	/// Update calls this every frame unless touch is active and loadOutAction is 4, so a focused
	/// option lasts only until the next such frame.
	/// </summary>
	private void notLooking ()
	{
		if (currentOption != -100) {
			lastOption = currentOption;
			currentOption = -100;
		}
	}

	/// <summary>
	/// Drives the Animator float "Status": 1 for options 0, 3 and 4, otherwise 0. While the
	/// tutorial is unfinished it also shows hint 2 for those options and locks camera touch with
	/// code 102.
	/// </summary>
	void checkForActive ()
	{
		
		// Guards against the -100 sentinel and against codes past the end of the label table.
		if (currentOption != -100 && buttonOptions.Length > currentOption) {
			messageInBtn.text = buttonOptions [currentOption];
		}

		if (currentOption == 0 || currentOption == 3 || currentOption == 4) {
			animatorList [0].SetFloat ("Status", 1f);
		} else {
			animatorList [0].SetFloat ("Status", 0f);

		}


		if (isTTActive != 1) {
			ttObjects [1].SetActive (false);
			// Reads back the value set just above, so 1 here means currentOption is 0, 3 or 4.
			float value = animatorList [0].GetFloat ("Status");

			if (value == 1f) {
				ttObjects [2].SetActive (true);
				ttObjects [4].SetActive (false);
				cameraRotate.setTouchValue (false, 102);
			} else {
				ttObjects [2].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Fires "Show", then checks every 0.5 s until focus is cleared, then fires "Hide" and hides
	/// hint 2. If focus clears during the first wait, "Hide" comes after about 0.5 s.
	/// </summary>
	IEnumerator showButton ()
	{
		if (currentOption != -100 && buttonOptions.Length > currentOption) {
			animatorList [0].SetTrigger ("Show");
			messageInBtn.text = buttonOptions [currentOption];
		}
		while (isShowing) {
			yield return hideAfter;
			if (currentOption == -100) {
				isShowing = false;
			}
		}
		animatorList [0].SetTrigger ("Hide");
		ttObjects [2].SetActive (false);
	}

	private void selectedOption (string option)
	{
		if (loadOutAction == 4) {
			// The tapped object's name minus "Squad" must parse as an int, e.g. "Squad3" gives 3;
			// any other remainder makes int.Parse throw.
			string createSquad = option.Replace ("Squad", string.Empty);
			int numeber=int.Parse(createSquad);
			// Assigned before callFromHome so that call sees the tapped squad's index.
			ObjectInUI.squadIndex = squadIndex;
			ObjectInUI.callFromHome (1, numeber);
			// Stage 5 stops Update from calling touchSelect, so one tap makes one selection.
			loadOutAction = 5;
			objectsInUI [5].SetActive (false);
			cameraRotate.setTouchValue (false, currentOption);
			swipeCtrl.setSwipeStatus (0, true);
			objectsInUI [8].SetActive (true);
		}
	}



	public void blockSwipeArea (bool value)
	{
		swipeCtrl.setSwipeStatus (1, value);
	}

	/// <summary>
	/// Returns to loadout stage 4: squad taps are enabled again, swipe channel 0 is turned off,
	/// camera touch is restored with -100 and panel 5 is shown.
	/// </summary>
	public void zoomOutInLoadOut ()
	{
		if (!rosterSelected) {
			ObjectInUI.callFromHome (7, 0);
		}

		loadOutAction = 4;
		swipeCtrl.setSwipeStatus (0, false);
		cameraRotate.setTouchValue (true, -100);
		objectsInUI [5].SetActive (true);
	}

	/// <summary>
	/// Started by name through Invoke, so renaming it breaks those calls. Shows squad hint 6 and
	/// logs the event when SquadClickTut is 0, or when ttLevel is 4 or 5.
	/// </summary>
	private void SquadMateTutActive()
	{
		if (PlayerPrefs.GetInt ("SquadClickTut") == 0) {
			ttObjects [6].SetActive (true);
			PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_LoadoutSMTap",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
				string.Empty, string.Empty, string.Empty);
		} else if (PlayerPrefs.GetInt ("ttLevel") == 4 || PlayerPrefs.GetInt ("ttLevel") == 5) { // level check bcz: when we have only clicked loadout and exited from home. then we come here agin by click loadout
			ttObjects[6].SetActive(true);
			PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_LoadoutSMTap",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
				string.Empty, string.Empty, string.Empty);
		}
	}

	/// <summary>
	/// Tutorial step dispatcher; Types outside 0 to 10 do nothing. Types 9 and 10 route by
	/// progress, e.g. ttLevel 2 with storeTut 1 goes to step 7, and ttLevel 3 with storeTut 3 goes
	/// to step 0, which shows hint 5 because 3 &lt; 6.
	/// </summary>
	public void LodOutTutStart(int Type)
	{
		switch (Type) {
		case 0: // for the first enter in loadout screen after FTUE
			{

				if (PlayerPrefs.GetInt ("ttLevel") < 6) {
					ttObjects [5].SetActive (true);
					cameraRotate.setTouchValue (false, 102);
				}
				break;
			}
		case 1:
			{
				ttObjects [5].SetActive (false);
				break;
			}
		case 2:
			{
				if (PlayerPrefs.GetInt ("ttLevel") < 6) {
					Invoke ("SquadMateTutActive", 1.0f);
				}
				break;
			}
		case 3:
			{
				swipeCtrl.setSwipeStatus(0, false);
				break;
			}
		case 4:
			{
				swipeCtrl.setSwipeStatus(0, true);
				break;
			}
		case 5:
			{
				cameraRotate.setTouchValue (false, 102);
				// Hint 13 appears only when GamePlayTut is nonzero and OptionTut is 0; every other
				// combination shows hint 9.
				if (PlayerPrefs.GetInt ("GamePlayTut") == 0) {
					ttObjects [9].SetActive (true);
				} else if (PlayerPrefs.GetInt ("OptionTut") == 0) {
					ttObjects [13].SetActive (true);
				} else {
					ttObjects [9].SetActive (true);
				}
				ttObjects [11].SetActive (false);
				ttObjects [12].SetActive (false);
				break;
			}
		case 6:
			{
				ttObjects [9].SetActive (false);
				break;
			}
		case 7:
			{
				cameraRotate.setTouchValue (false, 102);
				ttObjects [10].SetActive (true);
				ttObjects [11].SetActive (false);
				break;
			}	
		case 8:
			{
				ttObjects [10].SetActive (false);
				break;
			}
		case 9:
			{
				if (PlayerPrefs.GetInt ("ttLevel") == 0) {
					LodOutTutStart (5);
				} else if ((PlayerPrefs.GetInt ("ttLevel") == 1) || (PlayerPrefs.GetInt ("storeTut") < 3)) {
					LodOutTutStart (7);
				} else if ((PlayerPrefs.GetInt ("ttLevel") < 6) && (PlayerPrefs.GetInt ("storeTut") >= 3)) {
					LodOutTutStart (0);
				}
				break;
			}	
		// Same routing as case 9 except the ttLevel 0 branch to step 5.
		case 10:
			{
				if ((PlayerPrefs.GetInt ("ttLevel") == 1) || (PlayerPrefs.GetInt ("storeTut") < 3)) {
					LodOutTutStart (7);
				} else if ((PlayerPrefs.GetInt ("ttLevel") < 6) && (PlayerPrefs.GetInt ("storeTut") >= 3)) {
					LodOutTutStart (0);
				}
				break;
			}                                  	

		}
	}

	/// <summary>
	/// Handler for swipeCtrl.swipe0, subscribed in Start. It acts only once ttLevel is at least 6
	/// and the roster stage 7 is not set; option 2 returns to loadout stage 4, and any other option
	/// is forwarded as callFromHome(6, option).
	/// </summary>
	private void checkForSwipe (int option)
	{
		if (PlayerPrefs.GetInt ("ttLevel") >= 6 && loadOutAction != 7) {
			if (option == 2) {
				zoomOutInLoadOut ();
			} else {
				ObjectInUI.callFromHome (6, option);
			}
		}
	}

	/// <summary>
	/// On Android and iPhone, pairs each Began touch with an Ended touch on the same object name;
	/// other platforms use forEditor. An Ended touch that hits nothing leaves the old start name in
	/// place.
	/// </summary>
	private void touchSelect ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						startTouchName = string.Empty + hit.transform.gameObject.name;
					}
				} else if (touch.phase == TouchPhase.Ended) {
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						if (startTouchName == hit.transform.gameObject.name) {
							if (hit.collider.CompareTag ("Squad")) {
								// Squad-tagged colliders must carry an SMValue, or reading sMIndex
								// throws.
								SMValue _SMValue = hit.collider.gameObject.GetComponent<SMValue> ();
								squadIndex = _SMValue.sMIndex;
								selectedOption (startTouchName);
							}
						}
						startTouchName = string.Empty;
					}
				}
			}
		} else {
			forEditor ();
		}
		
	}

	/// <summary>
	/// Uses GetMouseButton, which is true every frame the button is held, but selectedOption's move
	/// to stage 5 stops further calls after the first hit.
	/// </summary>
	private void forEditor ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit ();
		if (Input.GetMouseButton (0) && Physics.Raycast (ray, out hit)) {
			startTouchName = string.Empty + hit.collider.name;
			if (hit.collider.CompareTag ("Squad")) {
				SMValue _SMValue = hit.collider.gameObject.GetComponent<SMValue> ();
				squadIndex = _SMValue.sMIndex;
				selectedOption (startTouchName);
			}
			
		}
		
	}


	void Update ()
	{
		
		if (isTouchActive) {
			if (loadOutAction == 4) {
				touchSelect ();
			} else {
				notLooking ();
			}
		} else {
			notLooking ();
		}
		if (currentOption != -100) {
			checkForActive ();
			if (!isShowing) {
				isShowing = true;
				StopCoroutine (showButton ());
				StartCoroutine (showButton ());
			}
		}
	}





	/// <summary>
	/// Any status other than 1 shows hints 0, 4 and 1; status 1 hides hints 0 and 4. Both paths
	/// restore camera touch with -100.
	/// </summary>
	void checkkForTT (int ttStatus)
	{

		if (ttStatus != 1) {
			ttObjects [0].SetActive (true);
			ttObjects [4].SetActive (true);
			ttObjects [1].SetActive (true);
			cameraRotate.setTouchValue (true, -100);
		} else if (ttStatus == 1) {
			ttObjects [0].SetActive (false);
			ttObjects [4].SetActive (false);
			cameraRotate.setTouchValue (true, -100);
		}
	}
	#region Actions

	/// <summary>
	/// Shared start of a walk: it hides hint 3, turns touch off, hides panel 4, locks the camera
	/// and plays the animation keyed by currentOption, so callers must set currentOption first.
	/// Option 4 also enters loadout stage 4.
	/// </summary>
	void whileMoving ()
	{
		ttObjects [3].SetActive (false);
		isTouchActive = false;
		objectsInUI [4].SetActive (false);
		cameraRotate.setTouchValue (false, currentOption);
		cameraAnimatorScript.playCameraAnimation (currentOption);
		if (currentOption == 4) {
			loadOutAction = 4;
		}
	}


	/// <summary>
	/// Branch order matters: actions 12 and 11 are checked first, and after them a currentOption of
	/// 0, 3 or 4 wins over any action code. For example, currentOption 3 with action 20 walks to
	/// option 3.
	/// </summary>
	public void buttonAction (int action)
	{
		if (action == 12) {
			PlayerPrefs.SetInt ("ttFinished", 1);
			// Level 100 fails every "< 6" tutorial check, so the tutorial steps stop showing.
			PlayerPrefs.SetInt ("ttLevel", 100);
			ttObjects [11].SetActive (true);
			ttObjects [12].SetActive (true);
			isTTActive = PlayerPrefs.GetInt ("ttFinished");
			checkkForTT (isTTActive);
		} else if (action == 11) {
			objectsInUI [6].SetActive (false);
			LodOutTutStart (9);
			checkkForTT (isTTActive);
		} else if (currentOption == 0) {
			ttObjects [3].SetActive (false);
			if (deleteAfter == 0) {
				StopCoroutine (showButton ());
				animatorList [0].SetTrigger ("Load");
				messageInBtn.text = "Loading!!!";
				SceneManager.LoadScene (2);
			} else {
				isTouchActive = false;
				objectsInUI [4].SetActive (false);
				cameraRotate.setTouchValue (false, currentOption);
				cameraAnimatorScript.playCameraAnimation (currentOption);
			}
			
		} else if (currentOption == 3 || currentOption == 4) {
			
			whileMoving ();
		} else if (action == 10 && !rosterSelected && !ttObjects[6].activeSelf) {
			FootStepsSound.Play ();
			scrollCamera.scrollAction (false);
			cameraRotate.setTouchValue (false, currentOption);
			cameraAnimatorScript.playCameraAnimation (10);
			objectsInUI [5].SetActive (false);
			loadOutAction = 0;


		} else if (action == 20 && !rosterSelected && !ttObjects[6].activeSelf) {
			FootStepsSound.Play ();
			currentOption = 20;
			objectsInUI [5].SetActive (false);
			whileMoving ();
		} else if (action == 21 && !rosterSelected && !ttObjects[6].activeSelf) {
			PlayerPrefs.SetInt ("StoreType", 0);
			FootStepsSound.Play ();
			currentOption = 21;
			objectsInUI [5].SetActive (false);
			whileMoving ();
		} else if (action == 26 && !ttObjects[6].activeSelf) {
			PlayFabEvent.playfabEventScript.OnEventTutHospital ("Hospital_Tap",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
				string.Empty);
			FootStepsSound.Play ();
			currentOption = 26;
			objectsInUI [5].SetActive (false);
			whileMoving ();
		} else if (action == 31) {
			FootStepsSound.Play ();
			currentOption = 21;
			objectsInUI [5].SetActive (false);
			whileMoving ();
		} else if (action == 32) {
			rosterSelected = true;
			cameraRotate.setTouchValue (false, 102);
			swipeCtrl.setSwipeStatus (0, true);
			objectsInUI [7].SetActive (true);
			objectsInUI [5].SetActive (false);
			objectsInUI [8].SetActive (true);
			loadOutAction = 7;
		} else if (action == 33) {
			rosterSelected = false;
			objectsInUI [7].SetActive (false);
		} else if (action == 34) {
			FootStepsSound.Play ();
			currentOption = 21;
			objectsInUI [7].SetActive (false);
			objectsInUI [5].SetActive (false);
			whileMoving ();
		}
	}

	/// <summary>
	/// Numbered follow-up steps: 0 gives control back after a walk, 1 loads a store scene chosen by
	/// StoreType, 4 restores touch and reroutes the tutorial through step 10, 5 picks a gameplay
	/// scene by GamePlayTut, and 8 loads scene 14.
	/// </summary>
	public void doActionInUI (int option)
	{
		if (option == 0) {
			isTouchActive = true;
			cameraRotate.setTouchValue (true, -100);
			objectsInUI [5].SetActive (true);
			FootStepsSound.Stop ();
			if (PlayerPrefs.GetInt ("ttLevel") < 5) {
				Invoke ("SquadMateTutActive", 1.0f);
			}
		} else if (option == 1) {
			FootStepsSound.Stop ();
			if (PlayerPrefs.GetInt ("StoreType") == 0) {
				SceneManager.LoadScene (4);
			} else {
				SceneManager.LoadScene (7);
			}
		} else if (option == 2) {
			cameraAnimatorScript.playCameraAnimation (101);
		} else if (option == 3) {
			cameraAnimatorScript.playCameraAnimation (100);
		} else if (option == 4) {
			FootStepsSound.Stop ();
			isTouchActive = true;
			ObjectInUI.callFromHome (5, 0);
			cameraRotate.setTouchValue (true, -100);
			LodOutTutStart (10);
			checkkForTT (isTTActive);
		} else if (option == 5) {
			FootStepsSound.Stop ();
			if (PlayerPrefs.GetInt ("GamePlayTut") == 0) {
				SceneManager.LoadScene (3);
			} else {
				SceneManager.LoadScene (5);
			}
		} else if (option == 6) {
			ObjectInUI.callFromHome (2, 0);
		} else if (option == 7) {
			ObjectInUI.callFromHome (4, 0);
			LodOutTutStart (2);
		} else if (option == 8) {
			FootStepsSound.Stop ();
			SceneManager.LoadScene (14);
		}
	}


	/// <summary>
	/// Accepts clicks by tutorial progress. At ttLevel 0 only index 0 works, and only while hint 13
	/// is hidden. At ttLevel 1, or with storeTut below 3, only index 3 works. At ttLevel 3 with
	/// storeTut at least 3, only index 4 works. Otherwise any index works, e.g. ttLevel 2 with
	/// storeTut 5. Footsteps start before these checks, even when the click is then ignored.
	/// </summary>
	public void uiObjectBtnAction (int clickedIndex)
	{
		if ((PlayerPrefs.GetInt ("GamePlayTut") != 0)) {
			FootStepsSound.Play ();
		}
		if (PlayerPrefs.GetInt ("ttLevel") == 0) {
			if (clickedIndex == 0) {
				PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_Fight",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
					string.Empty,string.Empty,string.Empty);
			
				if (!ttObjects [13].activeSelf) {
					LodOutTutStart (6);
				
					currentOption = clickedIndex;
					whileMoving ();	
				}
				
			}
		} else if (PlayerPrefs.GetInt ("ttLevel") == 1 || (PlayerPrefs.GetInt ("storeTut") < 3)) { //Tut for Armoury(store)
			if (clickedIndex == 3) {
				//Playfab Event
				PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_Armoury",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
					string.Empty,string.Empty,string.Empty);
				
				PlayerPrefs.SetInt ("StoreType", 0);
				LodOutTutStart (8);
				currentOption = clickedIndex;
				whileMoving ();
			}
		} else if (PlayerPrefs.GetInt ("ttLevel") == 3 && (PlayerPrefs.GetInt ("storeTut") >= 3)) { // Tut for loading(roster, overalls, swipe)
			if (clickedIndex == 4) {
				//Playfab Event
				PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_Loadout",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
					string.Empty,string.Empty,string.Empty);
				
				doubleTapPopUp.SetActive (true);
				//Playfab Event
				PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_DoubleTap",PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"),
					string.Empty,string.Empty,string.Empty);

				LodOutTutStart (1);

				currentOption = clickedIndex;
				whileMoving ();	
			}
		} else {
			
			PlayerPrefs.SetInt ("StoreType", 0);
			currentOption = clickedIndex;
			whileMoving ();	

		}
	}

	private void delay ()
	{
		// buttonAction(3) takes its currentOption 3 branch, which ends in whileMoving.
		currentOption = 3;
		buttonAction (currentOption);
	}
	#endregion

	// Use this for initialization
	void Start ()
	{
		// Hides hints 11 and 12 according to tutorial progress.
		if (PlayerPrefs.GetInt ("ttLevel") == 0) {
			ttObjects [11].SetActive (false);
			ttObjects [12].SetActive (false);
		} else if (PlayerPrefs.GetInt ("ttLevel") == 1) {
			ttObjects [11].SetActive (false);
		} else if (PlayerPrefs.GetInt ("ttLevel") == 2) {
			ttObjects [11].SetActive (false);
		} else if (PlayerPrefs.GetInt ("storeTut") < 3) {
			ttObjects [11].SetActive (false);
		}
		loadOutAction = 0;
		isTouchActive = true;
		isMoving = false;
		isShowing = false;

		playerEnd = objectsInUI [1].transform;

		animatorList = new Animator[1];
		animatorList [0] = objectsInUI [2].GetComponent<Animator> ();
		cameraRotate = objectsInUI [1].GetComponent<CameraInGarage> ();
		cameraAnimatorScript = objectsInUI [3].GetComponent<CameraEvent> ();
		scrollCamera = objectsInUI [3].GetComponent<CameraScroll> ();
		swipeCtrl = objectsInUI [3].GetComponent<SwipeAction> ();
		// The subscription needs swipeCtrl fetched on the line above.
		swipeCtrl.swipe0 += checkForSwipe;
		ObjectInUI = GetComponent<ObjectsInHomeEnv> ();

		// Sets the unlock keys once, on the first run.
		if (PlayerPrefs.GetInt ("isZwarFirstTime") == 0) {
			PlayerPrefs.SetInt ("unLockAll", 0);	
			PlayerPrefs.SetInt ("lvlUnlocked", 0);	
			PlayerPrefs.SetInt ("levelSelected", 0);	

			PlayerPrefs.SetInt ("isZwarFirstTime", 1);
		}

		PlayerPrefs.SetInt ("ttFinished", 1);

		int lastScene = PlayerPrefs.GetInt ("lastScene");
		// A nonzero lastScene means the player is returning from another scene. Its code is
		// replayed as a camera animation with touch locked, then cleared so the next load takes
		// the other branch.
		if (lastScene != 0) {
			cameraAnimatorScript.Cameraobject.SetActive (false);
			if (lastScene == 11 || lastScene == 12) {
				FootStepsSound.Play ();

				isTouchActive = false;
				objectsInUI [4].SetActive (false);
				cameraRotate.setTouchValue (false, currentOption);
				ObjectInUI.callFromHome (3, 0);

				cameraAnimatorScript.playCameraAnimation (lastScene);
			} else if (lastScene == 22 || lastScene == 23) {
				FootStepsSound.Play ();
				ttObjects [3].SetActive (false);
				loadOutAction = 4;
				isTouchActive = false;
				objectsInUI [4].SetActive (false);
				cameraRotate.setTouchValue (false, currentOption);

				ObjectInUI.callFromHome (3, 0);

				cameraAnimatorScript.playCameraAnimation (lastScene);
			} else if (lastScene == 24 || lastScene == 25) {
				FootStepsSound.Play ();
				ttObjects [3].SetActive (false);
				loadOutAction = 4;
				isTouchActive = false;
				objectsInUI [4].SetActive (false);
				cameraRotate.setTouchValue (false, currentOption);

				ObjectInUI.callFromHome (3, 0);

				cameraAnimatorScript.playCameraAnimation (lastScene);
			} else if (lastScene == 27) {
				FootStepsSound.Play ();
				ttObjects [3].SetActive (false);
				loadOutAction = 4;

				isTouchActive = false;
				objectsInUI [4].SetActive (false);
				cameraRotate.setTouchValue (false, currentOption);

				ObjectInUI.callFromHome (3, 0);

				cameraAnimatorScript.playCameraAnimation (lastScene);
			} else if (lastScene == 28 || lastScene == 29 || lastScene == 30) {
				FootStepsSound.Play ();
				ttObjects [3].SetActive (false);
				loadOutAction = 4;
				isTouchActive = false;
				objectsInUI [4].SetActive (false);
				cameraRotate.setTouchValue (false, currentOption);

				ObjectInUI.callFromHome (3, 0);

				cameraAnimatorScript.playCameraAnimation (lastScene);
			}
			PlayerPrefs.SetInt ("lastScene", 0);
		} else {
			if (PlayerPrefs.GetInt ("ttFinished") == 0) {
				objectsInUI [6].SetActive (true);
			} else {
				objectsInUI [6].SetActive (false);
				LodOutTutStart (9);
				checkkForTT (isTTActive);
			}
			cameraAnimatorScript.playCameraAnimation (13);
			isTTActive = PlayerPrefs.GetInt ("ttFinished");
			
			if (isTTActive != 1) {
				cameraRotate.setTouchValue (false, 102);
			}
		}

		// Runs last, so step 5's hints replace any set earlier in Start.
		if (PlayerPrefs.GetInt ("OptionTut") == 0)
		{
			LodOutTutStart (5);
		}
	}

	public void SquadGunChangeAnim(int squad,int guntype)
	{
		ObjectInUI.callFromHomeSquadAnim (squad , guntype);
	}



	void OnApplicationQuit ()
	{
		// These two selection keys are cleared on quit.
		PlayerPrefs.SetInt ("orderSelected", 0);
		PlayerPrefs.SetInt ("amoSelected", 0);
	}

}
