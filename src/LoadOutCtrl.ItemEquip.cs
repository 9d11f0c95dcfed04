/*
 * Runs the loadout screen's equipment flow for squad members. A list row reports a pick through
 * CallFromEquipmentList or CallFromGunList, which stores the row in previousObj along with the
 * chosen type and index. SquadItemEquipBtn then moves the store's per-row counts, writes the
 * member's slot, refreshes the row and slot icons, logs an analytics event, reloads the squad and
 * hands the new gear to smGunDetailFetch. Tutorial progress is held in the PlayerPrefs key
 * "ttLevel" and moves forward through TutorialActions. The other helpers turn rows into buy
 * buttons, rebuild a member's health, toggle knives and play sounds.
 */
using System;  
using UnityEngine;
using UnityEngine.UI;

public partial class LoadOutCtrl : ZWarAnalytics {

	#region SQUAD FUNCTION=========================================================================
	/// <summary>
	/// Relies on CallFromEquipmentList having run first, because that call sets previousObj,
	/// selectItemType and selectItemIndex, which every branch below reads.
	/// </summary>
	public void SquadItemEquipBtn()
	{

		// Equipping is the step that moves tutorial levels 4 and 5 forward. Step 10 hides popup 3,
		// sets ttLevel to 5 and shows popup 6. Step 14 hides popup 3 and sets ttLevel to 6. Each
		// step also logs its own tutorial event.
		if (PlayerPrefs.GetInt ("ttLevel") == 4) {
			TutorialActions (10);
		} else if (PlayerPrefs.GetInt ("ttLevel") == 5) {
			TutorialActions (14);
		}
		// Hides the equip button until another row is picked, then moves the store counts and the
		// member's slot before any display is built.
		soundPlayFn (0);
		equipMentEquipBtn.SetActive (false);
		SquadEquipDataChanges ();

		// With no remembered row, the row text, slot icon and event are all skipped, but the squad
		// reload and the BtnClick refresh below still run.
		if (previousObj != null) {
			// The count text reads column 1, which SquadEquipDataChanges raised just above, so the
			// figure already includes this equip. Column 0 is shown after the slash.
			EquipmentListPrefab tempObjScript = previousObj.GetComponent<EquipmentListPrefab> ();
			tempObjScript.equipedObj.SetActive (true);

			if (selectItemType == 10) {
				tempObjScript.equipCount.text = StoreDataBase.Instance.getUserDetilas ("ARMOR", selectItemIndex, 1).ToString () + " /" + StoreDataBase.Instance.getUserDetilas ("ARMOR", selectItemIndex, 0).ToString ();
				aromourEquipedObj.SetActive (true);
				aromourEquipedImg.sprite = armourSprite [selectItemIndex];
				// The second argument of SMEquipMentCheck differs per type: armour 0, mask 1,
				// grenade 2, bayonet 3, helmet 4. The pistol branch makes no such call.
				SMEquipMentCheck (currentSMIndex, 0,smTempPos);
				// Event arguments are the event name, the warBonds, soverigns and xpLevel prefs,
				// an item name, a category, the member's squad name and the member's
				// otherValues[9]. Armour logs "ARMOR" as its item name whatever the index is.
				PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"),"ARMOR","ARMOR", squadNames[SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
			} else if (selectItemType == 11) {
				tempObjScript.equipCount.text = StoreDataBase.Instance.getUserDetilas ("HELMET", selectItemIndex, 1).ToString () + " /" + StoreDataBase.Instance.getUserDetilas ("HELMET", selectItemIndex, 0).ToString ();
				helmetEquipedObj.SetActive (true);
				helmetEquipedImg.sprite = helmetSprite [selectItemIndex];
				SMEquipMentCheck (currentSMIndex, 4,smTempPos);

				// Helmet names are picked by row: 0 and 1 have their own names, and any other
				// index logs the third name.
				if (selectItemIndex == 0) {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "Stimpanzer_M1917", "HELMET", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				} else if (selectItemIndex == 1) {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), ".Brodie_M1917", "HELMET", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				} else {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "Stahlhelm_M1916", "HELMET", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				}
			} else if (selectItemType == 12) {
				tempObjScript.equipCount.text = StoreDataBase.Instance.getUserDetilas ("MASK", selectItemIndex, 1).ToString () + " /" + StoreDataBase.Instance.getUserDetilas ("MASK", selectItemIndex, 0).ToString ();
				maskEquipedObj.SetActive (true);
				maskEquipedImg.sprite = maskSprite [selectItemIndex];
				SMEquipMentCheck (currentSMIndex, 1,smTempPos);
                // Only the mask branch reloads the home scene's squad data and sets isMakEquip.
                ObjectsInHomeEnvScript.LoadSmDatafn();
				isMakEquip=true;
				// Row 0 logs one mask name and every other row logs the second.
				if (selectItemIndex == 0) {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "GasMask", "MASK", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				} else {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "GrillMask", "MASK", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				}
			} else if (selectItemType == 13) {
				tempObjScript.equipCount.text = StoreDataBase.Instance.getUserDetilas ("GRENADE", selectItemIndex, 1).ToString () + " /" + StoreDataBase.Instance.getUserDetilas ("GRENADE", selectItemIndex, 0).ToString ();
				grenadeEquipedObj.SetActive (true);
				grenadeEquipedImg.sprite = grenadeSprite [selectItemIndex];
				SMEquipMentCheck (currentSMIndex, 2,smTempPos);
				// Grenade names follow the same pattern as helmets: rows 0 and 1 are named, and
				// every higher row logs the third name.
				if (selectItemIndex == 0) {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "MillsBomb", "GRENADE", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				} else if (selectItemIndex == 1) {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "APstick", "GRENADE", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				} else {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "StickGrenades", "GRENADE", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				}
			} else if (selectItemType == 2) {
				tempObjScript.equipCount.text = StoreDataBase.Instance.getUserDetilas ("PISTOLGUNS", selectItemIndex, 1).ToString () + " /" + StoreDataBase.Instance.getUserDetilas ("PISTOLGUNS", selectItemIndex, 0).ToString ();
				otherEquipedObj.SetActive (true);
				// Pistols and bayonets share the one "other" slot, which is labelled "CQC", so
				// whichever was equipped last sets its icon.
				otherEquipedText.text="CQC";
				otherEquipedImg.sprite = pistolSprite [selectItemIndex];
				if (selectItemIndex == 0) {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "Luger_08", "PISTOLGUNS", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				} else {
					PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "Mauser_BroomHandle_9mm", "PISTOLGUNS", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
				}
			} else if (selectItemType == 14) {
				tempObjScript.equipCount.text = StoreDataBase.Instance.getUserDetilas ("OTHERS", selectItemIndex, 1).ToString () + " /" + StoreDataBase.Instance.getUserDetilas ("OTHERS", selectItemIndex, 0).ToString ();
				otherEquipedObj.SetActive (true);
				otherEquipedText.text="CQC";
				otherEquipedImg.sprite = byonetSprite [selectItemIndex];
				SMEquipMentCheck (currentSMIndex, 3,smTempPos);
				PlayFabEvent.playfabEventScript.OnEventLoadOutEquip ("Loadout_Equip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), "Bayonet", "Bayonet", squadNames [SMNo],allSMs._iSmDetails[SMNo].otherValues[9]);
			}
		}
		// Reloads the squad after ChangeSMGameData has written it, so smGunDetailFetch reads the
		// new equipItemValues. Index 1 is not passed; currentGunIndex takes its place among the
		// arguments.
		allSMs = gameInData.LoadSquad ();
		smGunDetailFetch(TempSquadNo,(int)allSMs._iSmDetails[SMNo].equipItemValues[0], 
			allSMs._iSmDetails[SMNo].currentGunIndex,(int)allSMs._iSmDetails[SMNo].equipItemValues[2],(int)allSMs._iSmDetails[SMNo].equipItemValues[3],
			(int)allSMs._iSmDetails[SMNo].equipItemValues[4],(int)allSMs._iSmDetails[SMNo].equipItemValues[5],
			(int)allSMs._iSmDetails[SMNo].equipItemValues[6],(int)allSMs._iSmDetails[SMNo].equipItemValues[7]);
        // Each type reopens its own panel code: 10→17, 11→20, 12→22, 13→23, 2→24, 14→25. Any other
        // type calls no BtnClick.
        if (selectItemType == 10)
        {
            BtnClick(17);
        }
        else if (selectItemType == 11)
        {
            BtnClick(20);
        }
        else if (selectItemType == 12)
        {
            BtnClick(22);
        }
        else if (selectItemType == 13)
        {
            BtnClick(23);
        }
        else if (selectItemType == 14)
        {
            BtnClick(25);
        }
        else if (selectItemType == 2)
        {
            BtnClick(24);
        }
    }

	//=============================================================================================
	#endregion SQUAD FUNCTION

	#region EQUIPMENT SELECTION FUNCTION=========================================================================
	void itemselecedFn(int no)
	{
		// Clears all six highlight images first. The value 100 then leaves every one off, while
		// any other value must be 0–5 to index the array.
		for (int i = 0; i < 6; i++) {
			SelectedImage [i].SetActive (false);
		}
		if (no != 100) {
			SelectedImage [no].SetActive (true);
		}
	}
	//=============================================================================================
	#endregion EQUIPMENT SELECTION FUNCTION

	#region FUNCTIONSS CALL FROM OTHER SCRIPT=========================================================================
	public void CallFromGunList(int gunNo,GameObject tempObj,int gunType,int originalgunsNo) 
	{
		// Picking a gun while ttLevel is 3 runs step 7, which swaps popup 2 for popup 3.
		if (PlayerPrefs.GetInt ("ttLevel") == 3) {
			TutorialActions (7);
		}
		// Turns off the highlight on the previously picked row, read as a GunListPrefab, before
		// the new row is remembered.
		if (previousObj != null) {
			GunListPrefab tempObjScript = previousObj.GetComponent<GunListPrefab> ();
			tempObjScript.selectedImg.SetActive (false);
		} 
		EqipeBtn.SetActive (true);
		// gunNo is kept as the list position, and originalgunsNo becomes selectgunIndex, the store
		// row that SquadDataChanges increments.
		PrimaryGunSelctionNo = gunNo;
		previousObj = tempObj;
		selectgunIndex = originalgunsNo;
		selectGunType = gunType;
	}
	public void CallFromEquipmentList(int equipNo, GameObject tempObj, int equipType) {
		// At level 4 this runs step 9 (hide popup 5, show popup 3). At level 5 it runs step 13
		// (hide popup 8, show popup 3). Popup 3 is the one the equip button's step 10 or 14 then
		// closes.
		if (PlayerPrefs.GetInt ("ttLevel") == 4) {
			TutorialActions (9);
		} else if (PlayerPrefs.GetInt ("ttLevel") == 5) {
			TutorialActions (13);
		}

		if (previousObj != null) {
			EquipmentListPrefab tempObjScript = previousObj.GetComponent<EquipmentListPrefab> ();
			tempObjScript.selectedImg.SetActive (false);
		} 
		equipMentEquipBtn.SetActive (true);
		previousObj=tempObj;
		selectItemType=equipType;
		selectItemIndex=equipNo;
	}
	void OutofStockFn(int type,GameObject tempObj){
		// Reuses an existing row as a buy button instead of creating one. Name, image and count
		// are hidden, and the row is tagged with the list type so its buy action knows which stock
		// to open.
		_obj=tempObj;
		GunListPrefab tempObjScript = _obj.GetComponent<GunListPrefab> ();
		tempObjScript.gunName.gameObject.SetActive(false);
		tempObjScript.gunImage.gameObject.SetActive(false);
		tempObjScript.gunCount.gameObject.SetActive(false);
		tempObjScript.buyBtn.SetActive(true);
		tempObjScript.gunType=type;
		tempObjScript.CallFromLoadout(loadoutScript);
	}
	void OutofStockEquipFn(int type,GameObject tempObj){
		_obj=tempObj;
		EquipmentListPrefab tempObjScript = _obj.GetComponent<EquipmentListPrefab> ();
		tempObjScript.equipName.gameObject.SetActive(false);
		tempObjScript.equipImage.gameObject.SetActive(false);
		tempObjScript.equipCount.gameObject.SetActive(false);
		tempObjScript.buyBtn.SetActive(true);
		tempObjScript.equipType=type;
		tempObjScript.CallFromLoadout(loadoutScript);
	}
	void emptyGunListFn(int type){
		// Only acts when tempGunCount is zero. It then sizes the gun list content to 834 and adds
		// a single buy row, which is tracked in gunTempObj with the other spawned rows.
		if (tempGunCount == 0) {

			contentSize.sizeDelta = new Vector2 (contentSize.sizeDelta.x, 834f);
			_obj = Instantiate (gunListPrefab) as GameObject;
			gunTempObj.Add (_obj);
			// Setting transform.parent keeps the world transform, so the local scale is reset to 1
			// and the local z to 0 to line the row up with the list.
			_obj.transform.parent = contentObj.transform;
			_obj.transform.localScale = new Vector3 (1f, 1f, 1f);
			_obj.transform.localPosition = new Vector3 (_obj.transform.localPosition.x,_obj.transform.localPosition.y, 0f);

			GunListPrefab tempObjScript = _obj.GetComponent<GunListPrefab> ();
			tempObjScript.gunName.gameObject.SetActive (false);
			tempObjScript.gunImage.gameObject.SetActive (false);
			tempObjScript.gunCount.gameObject.SetActive (false);
			tempObjScript.buyBtn.SetActive (true);
			tempObjScript.gunType = type;
			tempObjScript.CallFromLoadout (loadoutScript);

		}
	}
	void emptyArmorListFn(int type){
		// The type picks the list: 10 uses the armour content, 11–13 share the helmet content, and
		// 2 and 14 use the pistol prefab in the gun content. Each branch sets its own content
		// height.
		if (tempGunCount == 0) {
			if (type == 10) {
				contentEquipMentSize.sizeDelta = new Vector2 (contentEquipMentSize.sizeDelta.x, 1573f);
				_obj = Instantiate (armorListPrefab) as GameObject;
				gunTempObj.Add (_obj);
				_obj.transform.parent = contentEquipmentObj.transform;
			} else if (type == 11 || type == 12 || type == 13) {
				contentHelmetSize.sizeDelta = new Vector2 (contentHelmetSize.sizeDelta.x, 1573f);
				_obj = Instantiate (helmetListPrefab) as GameObject;
				gunTempObj.Add (_obj);
				_obj.transform.parent = contentHelmetObj.transform;
			} else if (type == 2 || type == 14) {
				contentSize.sizeDelta = new Vector2 (contentSize.sizeDelta.x, 834f);
				_obj = Instantiate (pistolGunPrefab) as GameObject;
				gunTempObj.Add (_obj);
				_obj.transform.parent = contentObj.transform;
			}
			// Same reset as in emptyGunListFn, needed because the parent was assigned with world
			// values kept.
			_obj.transform.localScale = new Vector3 (1f, 1f, 1f);
			_obj.transform.localPosition = new Vector3 (_obj.transform.localPosition.x,_obj.transform.localPosition.y, 0f);

			EquipmentListPrefab tempObjScript = _obj.GetComponent<EquipmentListPrefab> ();
			tempObjScript.equipName.gameObject.SetActive (false);
			tempObjScript.equipImage.gameObject.SetActive (false);
			tempObjScript.equipCount.gameObject.SetActive (false);
			tempObjScript.buyBtn.SetActive (true);
			tempObjScript.equipType = type;
			tempObjScript.CallFromLoadout (loadoutScript);

		}
	}

	#endregion FUNCTIONSS CALL FROM OTHER SCRIPT

	#region MISC FUNCTIONS=========================================================================
	//squadHealth change
	void ResetSquadHealth (int smIndex) {
		allSMs = gameInData.LoadSquad ();
		allSMs._iSmDetails [smIndex].currentGunIndex=allSMs._iSmDetails [smIndex].currentGunIndex;
		allSMs._iSmDetails [smIndex].primaryIndex=allSMs._iSmDetails [smIndex].primaryIndex;
		allSMs._iSmDetails [smIndex].secondaryIndex=allSMs._iSmDetails [smIndex].secondaryIndex;
		allSMs._iSmDetails [smIndex].TimeValue=allSMs._iSmDetails [smIndex].TimeValue;
		allSMs._iSmDetails [smIndex].equipItemValues=allSMs._iSmDetails [smIndex].equipItemValues;
		// Builds a new 12-entry otherValues array. Entry 4 becomes squadHealthValue and entry 5
		// becomes 1, while the other entries are copied. The stored array must hold at least 12
		// values, and anything past index 11 is dropped.
		allSMs._iSmDetails [smIndex].otherValues = new float[] {
			allSMs._iSmDetails [smIndex].otherValues [0],allSMs._iSmDetails [smIndex].otherValues [1],allSMs._iSmDetails [smIndex].otherValues [2],allSMs._iSmDetails [smIndex].otherValues [3],
			squadHealthValue,1f,allSMs._iSmDetails [smIndex].otherValues [6],
			allSMs._iSmDetails [smIndex].otherValues [7],allSMs._iSmDetails [smIndex].otherValues [8],
			allSMs._iSmDetails [smIndex].otherValues [9],allSMs._iSmDetails [smIndex].otherValues [10],
			allSMs._iSmDetails [smIndex].otherValues [11]

		};
		// Persists the squad before the text is built, so the label shows the saved value.
		gameInData.saveSMDetails(1, allSMs);
		// Convert.ToInt32 rounds the float to the nearest whole number, and ties go to the even
		// one: 72.5 shows as 72, 73.5 as 74. The maximum comes from StoreJson's squad data for the
		// same index.
		healthText.text = Convert.ToInt32(allSMs._iSmDetails [smIndex].otherValues [4]).ToString () + "/" + StoreJson.Instance.SquadmateData [smIndex].MaxHealth.ToString ();
	}

    void OffPlayerCamAnim()
    {
		// Clears the secondary-click flag and fires the camera's "click1" trigger. ClearAnim below
		// does the same and is the public entry point.
		IsSecondaryClick = false;
		PlayerCam.SetTrigger("click1");
	}

    public  void ClearAnim()
    {
		IsSecondaryClick = false;
		PlayerCam.SetTrigger("click1");
    }
	public void KnifeOn(){
		IsSecondaryClick = false;
		// The member's current gun index picks the knife set: 0 LFKnife, 1 MPKnife, 2 HFKnife. Any
		// other index leaves every knife as it is.
		switch (allSMs._iSmDetails [SMNo].currentGunIndex) {
		case 0:
			// equipItemValues[7] holds slot type 5, the OTHERS row, stored 1-based. A value of 1
			// therefore means row 0 is equipped, and only that value shows the knife at smTempPos.
			if(allSMs._iSmDetails [SMNo].equipItemValues[7]==1)
				LFKnife[smTempPos].SetActive(true);
			else
				LFKnife[smTempPos].SetActive(false);
			break;
		case 1:
			if(allSMs._iSmDetails [SMNo].equipItemValues[7]==1)
				MPKnife[smTempPos].SetActive(true);
			else
				MPKnife[smTempPos].SetActive(false);
			break;
		case 2:
			if(allSMs._iSmDetails [SMNo].equipItemValues[7]==1)
				HFKnife[smTempPos].SetActive(true);
			else
				HFKnife[smTempPos].SetActive(false);
			break;
		}
	}
    void GunEquipDataBaseChange(int selectGunNo1)
    {
        // Both counts in column 3 are read before either write. The newly chosen gun then gains
        // one and the gun at PrimaryGunEquipNo loses one.
        int tempEquipCountidx = Convert.ToInt16(
		                            StoreDataBase.Instance.getUserDetilas ("SQUADMATESGUNS", selectGunNo1, 3)
		                        );
        int tempEquipCountidx1 = Convert.ToInt16(
	                                StoreDataBase.Instance.getUserDetilas ("SQUADMATESGUNS", PrimaryGunEquipNo, 3)
		                        );
		
        StoreDataBase.Instance.editUserDetilas ("SQUADMATESGUNS", selectGunNo1, 3, (tempEquipCountidx + 1).ToString ());
        StoreDataBase.Instance.editUserDetilas ("SQUADMATESGUNS", PrimaryGunEquipNo, 3, (tempEquipCountidx1 - 1).ToString ());

    }
    void ArrowActive()
    {
        // Starts loadout tutorial stage 3, lifts the main blocker and shows tutorial object 7.
        homeUICtrl.LodOutTutStart(3);
        MainBlocker.SetActive(false);
        homeUICtrl.ttObjects[7].SetActive(true);
    }
    void ActiveTutorialPopUP()
    {
        // Reached through Invoke from step 1 after half a second. It shows the first popup, logs
        // the tap event and sets SquadClickTut to 1.
        tutorialPopUp[0].SetActive(true);
		PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_LoadoutLeeenfieldTap", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), string.Empty, string.Empty, string.Empty);
		PlayerPrefs.SetInt ("SquadClickTut", 1);
        homeUICtrl.ttObjects[6].SetActive(false);

    }
    void TutorialActions(int no)
    {
        // Each step hides the current popup and shows the next: 0→1 (step 5), 1→2 (6), 2→3 (7),
        // 3→4 (4), 4→5 (8), 5→3 (9), 3→6 (10), 6→7 (11), 7→8 (12), 8→3 (13). Steps 4, 10 and 14
        // write ttLevel 4, 5 and 6. Step 0, and any number not listed, does nothing.
        switch (no)
        {
            case 0:
                break;
            case 1:
                homeUICtrl.ttObjects[6].SetActive(false);
                homeUICtrl.LodOutTutStart(3);
                Invoke("ActiveTutorialPopUP", 0.5f);
                break;
            case 2:
                homeUICtrl.ttObjects[6].SetActive(false);
                MainBlocker.SetActive(false);
                break;
            case 3:
                homeUICtrl.ttObjects[6].SetActive(false);
                homeUICtrl.ttObjects[7].SetActive(false);
                homeUICtrl.ttObjects[8].SetActive(true);
                break;
            case 4:
                PlayerPrefs.SetInt("ttLevel", 4);
                tutorialPopUp[3].SetActive(false);
                tutorialPopUp[4].SetActive(true);
                break;
            case 5:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[0].SetActive(false);
                tutorialPopUp[1].SetActive(true);
                break;
            case 6:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[1].SetActive(false);
                tutorialPopUp[2].SetActive(true);
                break;
            case 7:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[2].SetActive(false);
                tutorialPopUp[3].SetActive(true);
                break;
            case 8:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[4].SetActive(false);
                tutorialPopUp[5].SetActive(true);
                break;
            case 9:
                tutorialPopUp[5].SetActive(false);
                tutorialPopUp[3].SetActive(true);
                break;
            case 10:
                tutorialPopUp[3].SetActive(false);
                PlayerPrefs.SetInt("ttLevel", 5);
				PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_LoadoutGrenadeEquip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), string.Empty, string.Empty, string.Empty);
                tutorialPopUp[6].SetActive(true);
                break;
            case 11:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[6].SetActive(false);
                tutorialPopUp[7].SetActive(true);
                break;
            case 12:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[7].SetActive(false);
                tutorialPopUp[8].SetActive(true);
                break;
            case 13:
                homeUICtrl.ttObjects[6].SetActive(false);
                tutorialPopUp[8].SetActive(false);
                tutorialPopUp[3].SetActive(true);
                break;
            case 14:
                tutorialPopUp[3].SetActive(false);
                PlayerPrefs.SetInt("ttLevel", 6);
				PlayFabEvent.playfabEventScript.OnEventTut ("FTUE_LoadoutHelmetEquip", PlayerPrefs.GetInt ("warBonds"), PlayerPrefs.GetInt ("soverigns"), PlayerPrefs.GetInt ("xpLevel"), string.Empty, string.Empty, string.Empty);
                break;
        }
    }

    void SquadDataChanges()
    {
        int tempEquipCountidx = 0, tempEquipCountidx1 = 0, tempEquipCountidx2 = 0;
        // Gun types map to store tables: 0 rifle, 1 machine gun, 3 sub-machine gun, 4 shotgun, 5
        // semi-rifle, 6 light machine gun. Type 2 has no table in either switch, so its count is
        // never changed.
        switch (currentGunType)
        {
            case 0:
                tempEquipCountidx = Convert.ToInt16(
                                       StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", CuttrntGunIndex, 1)
                                   );

                // Takes one off column 1 for the gun the member holds now. For example, swapping
                // the rifle in row 1 for the shotgun in row 0 lowers RIFLEGUNS row 1 by one and
                // raises SHOTGUNS row 0 by one.
                StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", CuttrntGunIndex, 1, (tempEquipCountidx - 1).ToString());
                break;
            case 1:
                tempEquipCountidx = Convert.ToInt16(
                                       StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", CuttrntGunIndex, 1)
                                   );

                StoreDataBase.Instance.editUserDetilas("MACHINEGUNS", CuttrntGunIndex, 1, (tempEquipCountidx - 1).ToString());
                break;
            case 2:
                break;
            case 3:
                tempEquipCountidx = Convert.ToInt16(
                                       StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", CuttrntGunIndex, 1)
                                   );

                StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS", CuttrntGunIndex, 1, (tempEquipCountidx - 1).ToString());
                break;
            case 4:
                tempEquipCountidx = Convert.ToInt16(
                                       StoreDataBase.Instance.getUserDetilas("SHOTGUNS", CuttrntGunIndex, 1)
                                   );

                StoreDataBase.Instance.editUserDetilas("SHOTGUNS", CuttrntGunIndex, 1, (tempEquipCountidx - 1).ToString());
                break;
            case 5:
                tempEquipCountidx = Convert.ToInt16(
                                       StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", CuttrntGunIndex, 1)
                                   );

                StoreDataBase.Instance.editUserDetilas("SEMIRIFLEGUNS", CuttrntGunIndex, 1, (tempEquipCountidx - 1).ToString());
                break;
            case 6:
                tempEquipCountidx = Convert.ToInt16(
                                       StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", CuttrntGunIndex, 1)
                                   );

                StoreDataBase.Instance.editUserDetilas("Light_MACHINEGUNS", CuttrntGunIndex, 1, (tempEquipCountidx - 1).ToString());
                break;
        }
        // Adds one to column 1 of the chosen gun's row, found through selectGunType and the
        // selectgunIndex stored by CallFromGunList.
        switch (selectGunType)
        {
            case 0:
                tempEquipCountidx2 = Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", selectgunIndex, 1)
                                    );

                StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", selectgunIndex, 1, (tempEquipCountidx2 + 1).ToString());
                break;
            case 1:
                tempEquipCountidx2 = Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", selectgunIndex, 1)
                                    );

                StoreDataBase.Instance.editUserDetilas("MACHINEGUNS", selectgunIndex, 1, (tempEquipCountidx2 + 1).ToString());
                break;
            case 2:
                break;
            case 3:
                tempEquipCountidx2 = Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", selectgunIndex, 1)
                                    );

                StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS", selectgunIndex, 1, (tempEquipCountidx2 + 1).ToString());
                break;
            case 4:
                tempEquipCountidx2 = Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SHOTGUNS", selectgunIndex, 1)
                                    );

                StoreDataBase.Instance.editUserDetilas("SHOTGUNS", selectgunIndex, 1, (tempEquipCountidx2 + 1).ToString());
                break;
            case 5:
                tempEquipCountidx2 = Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", selectgunIndex, 1)
                                    );

                StoreDataBase.Instance.editUserDetilas("SEMIRIFLEGUNS", selectgunIndex, 1, (tempEquipCountidx2 + 1).ToString());
                break;
            case 6:
                tempEquipCountidx2 = Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", selectgunIndex, 1)
                                    );

                StoreDataBase.Instance.editUserDetilas("Light_MACHINEGUNS", selectgunIndex, 1, (tempEquipCountidx2 + 1).ToString());
                break;
        }
    }

    public void soundPlayFn(int index)
    {
        // Index 0 is the equip click sound played by SquadItemEquipBtn. The index must be inside
        // soundSourceList.
        soundSourceList[index].Play();
    }

    void SquadEquipDataChanges()
    {
        string table;
        int currentItem, slotType;
        // The member's items are kept 1-based (0 is none) in equipItemValues 2-7, which
        // ChangeSMGameData writes as types 0-5; the store rows are 0-based.
        switch (selectItemType)
        {
            case 10: table = "ARMOR"; currentItem = currentArmorIndex; slotType = 0; break;
            case 11: table = "HELMET"; currentItem = currentHelmetIndex; slotType = 1; break;
            case 12: table = "MASK"; currentItem = currentMaskIndex; slotType = 2; break;
            case 13: table = "GRENADE"; currentItem = currentGrenadeIndex; slotType = 3; break;
            case 2: table = "PISTOLGUNS"; currentItem = currentPistolIndex; slotType = 4; break;
            case 14: table = "OTHERS"; currentItem = currentBayonetIndex; slotType = 5; break;
            // Any other type returns here, leaving the store and the member untouched, while
            // SquadItemEquipBtn still goes on to refresh.
            default: return;
        }
        // A slot value of 0 means nothing is equipped, so no old row is decremented.
        if (currentItem > 0)
        {
            int oldCount = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas(table, currentItem - 1, 1));
            StoreDataBase.Instance.editUserDetilas(table, currentItem - 1, 1, (oldCount - 1).ToString());
        }
        // The new count is read after the old row is written. Re-equipping the same item therefore
        // leaves its count where it was: for example, 3 goes to 2 and then back to 3.
        int newCount = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas(table, selectItemIndex, 1));
        StoreDataBase.Instance.editUserDetilas(table, selectItemIndex, 1, (newCount + 1).ToString());
        // Example: swapping helmet value 2 (row 1) for row 0 lowers HELMET row 1, raises row 0 and
        // calls ChangeSMGameData(currentSMIndex, 1, 1).
        ChangeSMGameData(currentSMIndex, selectItemIndex + 1, slotType);
    }
	//=============================================================================================
	#endregion MISC FUNCTIONS
}
