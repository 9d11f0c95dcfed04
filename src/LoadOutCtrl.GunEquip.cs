/*
 * Equips a weapon on one squad member, saves the result in the persisted squad data and refreshes
 * the loadout screen. Each writer reloads the squad with gameInData.LoadSquad and edits one member
 * in allSMs. It replaces that member's otherValues or equipItemValues array with a new one,
 * copying the untouched slots from the old array by position, and then saves with
 * gameInData.saveSMDetails(1, ...). SquadGunEquipBtn is the entry point: it maps
 * PrimaryGunSelctionNo to a slot number and a store category and calls changeSmAtIndex. It then
 * refreshes the UI, reads the squad back, sets the primary gun picture and name, and sends PlayFab
 * analytics events. The fields SMNo, selectgunIndex, selectGunType and allSMs carry the state
 * between these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public partial class LoadOutCtrl : ZWarAnalytics {

    /// <summary>
    /// Looks up the base stats of one store gun and writes them into squad member smIndex. gunType
    /// chooses which of five StoreJson lists to read, and gunOrferIndex is the position in that
    /// list, so it must be a valid index into the chosen list. Example: gunType 1 with
    /// gunOrferIndex 2 reads SubMachineGunList[2] and sets specialSkill to 3. The member's health,
    /// level, speed and skill slots are kept.
    /// </summary>
    private void changeSmAtIndex(int smIndex, int currentGunIndex, int gunType,int gunOrferIndex) {
        // Every stat starts at zero. A gunType outside 0–4 matches no case, so the member is saved
        // with zero magazine, accuracy, range, damage, fire rate and reload speed, and with
        // specialSkill 0.
        float maxMag=0, rof=0, range=0, accuracy=0, damage=0, specialSkill=0, reloadSpeed=0;

        switch (gunType) {
            case 0:  //riffleIndex
                specialSkill = 0;
                // The magazine size is the first entry of the upgrade list, so that list must be
                // non-empty for every gun that can be equipped.
                maxMag = StoreJson.Instance.RifleGunList[gunOrferIndex].MagCapacityUpgradeValues[0];
                rof = StoreJson.Instance.RifleGunList[gunOrferIndex].ROF;
                range = StoreJson.Instance.RifleGunList[gunOrferIndex].Range;
                accuracy = StoreJson.Instance.RifleGunList[gunOrferIndex].Accuracy;
                damage = StoreJson.Instance.RifleGunList[gunOrferIndex].Damage;
                reloadSpeed = StoreJson.Instance.RifleGunList[gunOrferIndex].ReloadSpeed;
                break;

            case 1:  //subMachineGunIndex
                specialSkill = 3;
                maxMag = StoreJson.Instance.SubMachineGunList[gunOrferIndex].MagCapacityUpgradeValues[0];
                rof = StoreJson.Instance.SubMachineGunList[gunOrferIndex].ROF;
                range = StoreJson.Instance.SubMachineGunList[gunOrferIndex].Range;
                accuracy = StoreJson.Instance.SubMachineGunList[gunOrferIndex].Accuracy;
                damage = StoreJson.Instance.SubMachineGunList[gunOrferIndex].Damage;
                reloadSpeed = StoreJson.Instance.SubMachineGunList[gunOrferIndex].ReloadSpeed;
                break;

            case 2:  //semiRifleGunIndex
                specialSkill = 5;
                maxMag = StoreJson.Instance.SemiRifleGunList[gunOrferIndex].MagCapacityUpgradeValues[0];
                rof = StoreJson.Instance.SemiRifleGunList[gunOrferIndex].ROF;
                range = StoreJson.Instance.SemiRifleGunList[gunOrferIndex].Range;
                accuracy = StoreJson.Instance.SemiRifleGunList[gunOrferIndex].Accuracy;
                damage = StoreJson.Instance.SemiRifleGunList[gunOrferIndex].Damage;
                reloadSpeed = StoreJson.Instance.SemiRifleGunList[gunOrferIndex].ReloadSpeed;
                break;

            case 3://shotgunIndex
                specialSkill = 4;
                maxMag = StoreJson.Instance.ShotGunList[gunOrferIndex].MagCapacityUpgradeValues[0];
                rof = StoreJson.Instance.ShotGunList[gunOrferIndex].ROF;
                range = StoreJson.Instance.ShotGunList[gunOrferIndex].Range;
                accuracy = StoreJson.Instance.ShotGunList[gunOrferIndex].Accuracy;
                damage = StoreJson.Instance.ShotGunList[gunOrferIndex].Damage;
                reloadSpeed = StoreJson.Instance.ShotGunList[gunOrferIndex].ReloadSpeed;
                break;

            case 4://LMG
                specialSkill = 6;
                maxMag = StoreJson.Instance.lightMachineGunList[gunOrferIndex].MagCapacityUpgradeValues[0];
                rof = StoreJson.Instance.lightMachineGunList[gunOrferIndex].ROF;
                range = StoreJson.Instance.lightMachineGunList[gunOrferIndex].Range;
                accuracy = StoreJson.Instance.lightMachineGunList[gunOrferIndex].Accuracy;
                damage = StoreJson.Instance.lightMachineGunList[gunOrferIndex].Damage;
                reloadSpeed = StoreJson.Instance.lightMachineGunList[gunOrferIndex].ReloadSpeed;
                break;
        }
        // Reads a fresh copy from storage rather than editing whatever allSMs held, so the save
        // below writes the stored state plus this change. The allSMs field is overwritten as a
        // side effect.
        allSMs = gameInData.LoadSquad();
        allSMs._iSmDetails[smIndex].currentGunIndex = currentGunIndex;
        // Every equip resets the primary and secondary indexes to 0, whatever they held before.
        allSMs._iSmDetails[smIndex].primaryIndex = 0;
        allSMs._iSmDetails[smIndex].secondaryIndex = 0;
        allSMs._iSmDetails[smIndex].TimeValue = allSMs._iSmDetails[smIndex].TimeValue;

        // Rebuilds the 12-slot stat array. Slots 0–3, 10 and 11 come from the gun, and slots 4–9
        // are copied from the old array, so the old array must have at least 10 entries. Readers
        // find values by position (for example otherValues[9] in SquadGunEquipBtn), so the slot
        // order must not change.
        allSMs._iSmDetails[smIndex].otherValues = new float[]{ (float)maxMag, //maxMob
                                                            (float)accuracy, //accuracy
                                                            (float)range, //range
                                                            (float)damage, //damage
                                                            allSMs._iSmDetails[smIndex].otherValues[4], // health
                                                            (float) allSMs._iSmDetails[smIndex].otherValues[5], // level
                                                            (float) allSMs._iSmDetails[smIndex].otherValues[6], // speed
                                                            (float) allSMs._iSmDetails[smIndex].otherValues[7], // unique skill
                                                            (float) allSMs._iSmDetails[smIndex].otherValues[8], // skill damage
                                                            (float) allSMs._iSmDetails[smIndex].otherValues[9], // skill cooldown
                                                            (float) rof, // rateofFire
                                                            (float) reloadSpeed }; // reload speed

        // Slot 0 gets the category's specialSkill value and slot 1 the slot number, and slots 2–7
        // are copied, so the old array needs at least 8 entries. Example: gunType 3 with
        // currentGunIndex 12 stores {4, 12, old[2..7]}.
        allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float) specialSkill,
                                                                  (float) currentGunIndex ,
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[2],//primery gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[3], //second gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[4], //primery gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[5], //second gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[6], //sm gun image config index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[7] }; //sm body image config index
        // The same first argument, 1, is passed by every save in this class, and the whole squad
        // is written, not only this member.
        gameInData.saveSMDetails(1, allSMs);
    }

    /// <summary>
    /// Sets up a member's initial record from fixed starting stats; StoreJson is not read. Members
    /// below index 8 get level 1 and a timestamp in TimeValue. Members at 8 and above get level 3
    /// and an empty TimeValue. Here slot 0 of equipItemValues receives currentGunType, while
    /// changeSmAtIndex writes its specialSkill value into that slot.
    /// </summary>
    private void changeSmAtIndexFirstTime(int smIndex, int currentGunIndex, int currentGunType, int currentIndex) {
        allSMs = gameInData.LoadSquad();
        allSMs._iSmDetails[smIndex].currentGunIndex = currentGunIndex;
        allSMs._iSmDetails[smIndex].primaryIndex = 0;
        allSMs._iSmDetails[smIndex].secondaryIndex = 0;
        // The current time from UnbiasedTime is stored as a string. The branch below clears it
        // again for indexes 8 and up.
        allSMs._iSmDetails[smIndex].TimeValue = UnbiasedTime.Instance.Now().ToString();

        // Example: smIndex 7 takes this branch with level 1 and keeps the timestamp. smIndex 8
        // takes the else branch with level 3 and an empty TimeValue. Both branches use the same
        // stat values apart from level.
        if (smIndex < 8)  // level 1
        {
            // Same 12-slot layout that changeSmAtIndex writes. Health comes from the
            // squadHealthValue field, and the skill slots start at zero.
            allSMs._iSmDetails[smIndex].otherValues = new float[] { 10,//maxMob
                                                            3,//accuracy
                                                            40,//range
                                                            5,//damage
                                                            squadHealthValue,//initial health
                                                            1,//level
                                                            0,//speed
                                                            0,// unique skill(happy) 
                                                            0,//skill damage
                                                            0,//skill cooldown
                                                            0.68f,//rof
                                                            0.7f }; //reload speed
        }
        else//premium
        {
            // Clears the timestamp set a few lines above, so only members below index 8 are stored
            // with a time.
            allSMs._iSmDetails[smIndex].TimeValue = string.Empty;
            allSMs._iSmDetails[smIndex].otherValues = new float[] { 10,//maxMob
                                                            3,//accuracy
                                                            40,//range
                                                            5,//damage
                                                            squadHealthValue,//initial health
                                                            3,//level
                                                            0,//speed
                                                            0,// unique skill(happy) 
                                                            0,//skill damage
                                                            0,//skill cooldown
                                                            0.68f,//rof
                                                            0.7f }; //reload speed
        }
        // Slots 2–7 are zeroed, so any earlier extra-equipment choices for this member are
        // discarded when this runs.
        allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float) currentGunType,
                                                                  (float) currentIndex ,
                                                                 (float) 0,//primery gun type index
                                                                 (float) 0, //second gun type index
                                                                 (float) 0, //primery gun gamedata index
                                                                 (float) 0, //second gun gamedata index
                                                                 (float) 0, //sm gun image config index
                                                                 (float) 0 }; //sm body image config index
        gameInData.saveSMDetails(1, allSMs);
    }

    /// <summary>
    /// Replaces exactly one slot of the member's equipItemValues with changeValue and keeps the
    /// rest. The slot is type + 2: type 0 writes slot 2, and type 5 writes slot 7. Example: type 3
    /// with changeValue 7 sets equipItemValues[5] to 7. A type outside 0–5 leaves the array as it
    /// was, but the member is still saved.
    /// </summary>
    private void ChangeSMGameData(int smIndex, int changeValue, int type) {
        allSMs = gameInData.LoadSquad();
        allSMs._iSmDetails[smIndex].currentGunIndex = allSMs._iSmDetails[smIndex].currentGunIndex;
        // The primary and secondary indexes are reset to 0 here too, even though only an equipment
        // slot is being changed.
        allSMs._iSmDetails[smIndex].primaryIndex = 0;
        allSMs._iSmDetails[smIndex].secondaryIndex = 0;
        allSMs._iSmDetails[smIndex].TimeValue = allSMs._iSmDetails[smIndex].TimeValue;

        allSMs._iSmDetails[smIndex].otherValues = allSMs._iSmDetails[smIndex].otherValues;

        switch (type)
        {
            case 0:
                // Built from the old array by position, so the member must already have eight
                // equipItemValues entries. Slots 0 and 1, which changeSmAtIndex writes, pass
                // through unchanged.
                allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float)allSMs._iSmDetails[smIndex].equipItemValues[0],
                                                                  (float) allSMs._iSmDetails[smIndex].equipItemValues[1] ,
                                                                 (float)changeValue,//primery gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[3], //second gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[4], //primery gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[5], //second gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[6], //sm gun image config index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[7] }; //sm body image config index
                break;
            case 1:
                allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float)allSMs._iSmDetails[smIndex].equipItemValues[0],
                                                                  (float) allSMs._iSmDetails[smIndex].equipItemValues[1] ,
                                                                 (float)allSMs._iSmDetails[smIndex].equipItemValues[2],//primery gun type index
                                                                 (float)changeValue, //second gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[4], //primery gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[5], //second gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[6], //sm gun image config index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[7] }; //sm body image config index
                break;
            case 2:
                allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float)allSMs._iSmDetails[smIndex].equipItemValues[0],
                                                                  (float) allSMs._iSmDetails[smIndex].equipItemValues[1] ,
                                                                 (float)allSMs._iSmDetails[smIndex].equipItemValues[2],//primery gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[3], //second gun type index
                                                                 (float)changeValue, //primery gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[5], //second gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[6], //sm gun image config index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[7] }; //sm body image config index
                break;
            case 3:
                allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float)allSMs._iSmDetails[smIndex].equipItemValues[0],
                                                                  (float) allSMs._iSmDetails[smIndex].equipItemValues[1] ,
                                                                 (float)allSMs._iSmDetails[smIndex].equipItemValues[2],//primery gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[3], //second gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[4], //primery gun gamedata index
                                                                 (float)changeValue, //second gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[6], //sm gun image config index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[7] }; //sm body image config index
                break;
            case 4:
                allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float)allSMs._iSmDetails[smIndex].equipItemValues[0],
                                                                  (float) allSMs._iSmDetails[smIndex].equipItemValues[1] ,
                                                                 (float)allSMs._iSmDetails[smIndex].equipItemValues[2],//primery gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[3], //second gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[4], //primery gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[5], //second gun gamedata index
                                                                 (float)changeValue, //sm gun image config index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[7] }; //sm body image config index
                break;
            case 5:
                allSMs._iSmDetails[smIndex].equipItemValues = new float[] { (float)allSMs._iSmDetails[smIndex].equipItemValues[0],
                                                                  (float) allSMs._iSmDetails[smIndex].equipItemValues[1] ,
                                                                 (float)allSMs._iSmDetails[smIndex].equipItemValues[2],//primery gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[3], //second gun type index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[4], //primery gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[5], //second gun gamedata index
                                                                 (float) allSMs._iSmDetails[smIndex].equipItemValues[6], //sm gun image config index
                                                                 (float)changeValue  }; //sm body image config index
                break;
        }

        // The save runs even when type matched no case, so the reset of primaryIndex and
        // secondaryIndex is still stored.
        gameInData.saveSMDetails(1, allSMs);
    }
    /// <summary>
    /// Runs these steps in order: a health update, an optional tutorial step and a read of the
    /// squad. Then, only if the member's otherValues[9] is not negative, it equips and saves the
    /// gun, refreshes the panels, updates the list entry, reads the squad back, shows the gun and
    /// logs events. The final BtnClick by selectGunType runs whether or not the equip happened.
    /// </summary>
    public void SquadGunEquipBtn() {
        // Runs first, before the squad is read below.
        SmHealthUpdates();
        // The tutorial action fires only at tutorial level exactly 3.
        if (PlayerPrefs.GetInt("ttLevel") == 3) {
            TutorialActions(4);
        }
        allSMs = gameInData.LoadSquad();
        // Slot 9 of otherValues is the skill cooldown slot in the layout written above. A negative
        // value skips the whole equip and leaves only the BtnClick calls at the end of this
        // method.
        if (allSMs._iSmDetails[SMNo].otherValues[9] >= 0) {
            EqipeBtn.SetActive(false);
            EquippedText.SetActive(true);
            // The selection number is passed straight through as currentGunIndex, and the third
            // argument picks the StoreJson list. Selections 0, 3, 7 and 13 use list 0; 1, 8 and 11
            // use list 1; 2, 5 and 6 use list 2; 4 and 12 use list 3; 9 and 10 use list 4.
            // Example: selection 12 reads ShotGunList[selectgunIndex] and stores specialSkill 4
            // with slot number 12. A selection outside 0–13 saves nothing, but the UI steps below
            // still run.
            switch (PrimaryGunSelctionNo) {
                case 0:
                    changeSmAtIndex(SMNo, 0, 0, selectgunIndex); // riffle gun index
                    PrimaryGunEquipNo = 0;
                    break;
                case 1:
                    changeSmAtIndex(SMNo, 1, 1, selectgunIndex); // sub machine gun index
                    PrimaryGunEquipNo = 1;
                    break;
                case 2:
                   changeSmAtIndex(SMNo, 2, 2, selectgunIndex); // semi riffle machine gun index
                    PrimaryGunEquipNo = 2;
                    break;
                case 3:
                    changeSmAtIndex(SMNo, 3, 0, selectgunIndex);
                    PrimaryGunEquipNo = 3;
                    break;
                case 4:
                    changeSmAtIndex(SMNo, 4, 3, selectgunIndex); // shotgun index
                    PrimaryGunEquipNo = 4;
                    break;
                case 5:
                    changeSmAtIndex(SMNo, 5, 2, selectgunIndex);
                    PrimaryGunEquipNo = 5;
                    break;
                case 6:
                    changeSmAtIndex(SMNo, 6, 2, selectgunIndex);
                    PrimaryGunEquipNo = 6;
                    break;
                case 7:
                    changeSmAtIndex(SMNo, 7, 0, selectgunIndex);
                    PrimaryGunEquipNo = 7;
                    break;
                case 8:
                    changeSmAtIndex(SMNo, 8, 1, selectgunIndex);
                    PrimaryGunEquipNo = 8;
                    break;
                case 9:
                    changeSmAtIndex(SMNo, 9, 4, selectgunIndex); // lmg index
                    PrimaryGunEquipNo = 9;
                    break;
                case 10:
                    changeSmAtIndex(SMNo, 10, 4, selectgunIndex);
                    PrimaryGunEquipNo = 10;
                    break;
                case 11:
                    changeSmAtIndex(SMNo, 11, 1, selectgunIndex);
                    PrimaryGunEquipNo = 11;
                    break;
                case 12:
                    changeSmAtIndex(SMNo, 12, 3, selectgunIndex);
                    PrimaryGunEquipNo = 12;
                    break;
                case 13:
                    changeSmAtIndex(SMNo, 13, 0, selectgunIndex);
                    PrimaryGunEquipNo = 13;
                    break;
            }

            // These refresh calls run after the save in changeSmAtIndex.
            SMGunSelection(SMNo,smTempPos);
            WeaponBtnClick();
            SquadDataChanges();

            // Marks the previously shown list entry as equipped. Only selectGunType 0 and 3
            // rewrite its count text, using the "RIFLEGUNS" and "SUB_MACHINEGUNS" store keys. The
            // other types leave the text as it was.
            if (previousObj != null) {
			GunListPrefab tempPrefab = previousObj.GetComponent<GunListPrefab> ();
			tempPrefab.equipedObj.SetActive(true);
				switch (selectGunType) {
				case 0:
					// The text is the value for argument 1, then " /", then the value for argument
					// 0. Example: 2 and 5 give "2 /5".
					tempPrefab.gunCount.text =  StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", selectgunIndex, 1).ToString()+" /"+ StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", selectgunIndex, 0).ToString();
					break;
                case 1:
                    break;
				case 3:
					tempPrefab.gunCount.text = StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", selectgunIndex, 1).ToString()+" /"+ StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", selectgunIndex, 0).ToString();
					break;
				case 4:
                    break;
				case 5:
					break;
				}
			}
			// Reads the squad back from storage after all the writes above, so the detail fetch
			// and the switch below use stored values.
			allSMs = gameInData.LoadSquad();
            // Passes equipItemValues slots 0 and 2–7 truncated to int, together with
            // currentGunIndex, in the order the fetch expects.
            smGunDetailFetch(TempSquadNo,  (int)allSMs._iSmDetails[SMNo].equipItemValues[0], allSMs._iSmDetails[SMNo].currentGunIndex, (int)allSMs._iSmDetails[SMNo].equipItemValues[2], (int)allSMs._iSmDetails[SMNo].equipItemValues[3],                 (int)allSMs._iSmDetails[SMNo].equipItemValues[4], (int)allSMs._iSmDetails[SMNo].equipItemValues[5], (int)allSMs._iSmDetails[SMNo].equipItemValues[6], (int)allSMs._iSmDetails[SMNo].equipItemValues[7]);
            // The stored slot number picks the picture, the display name and the category label
            // sent to analytics. Slots 0–3 take their picture from PrimaryGunImage by the same
            // index. The other slots use the category sprite arrays, for example slot 12 uses
            // ShotGunSprite[1]. A slot outside 0–13 leaves the picture and name unchanged and
            // sends no Loadout_Equip event.
            switch (System.Convert.ToInt32(allSMs._iSmDetails[SMNo].currentGunIndex)) {
                case 0:
                    PrimaryGunImg.sprite = PrimaryGunImage[0];
                    PrimaryGunName.text = "LEE ENFIELD";

                    // Each case sends the same event, which carries both currency balances, the XP
                    // level, the shown gun name, a category label, the member's squad name and the
                    // member's otherValues[9].
                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "BOLT ACTION RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 1:
                    PrimaryGunImg.sprite = PrimaryGunImage[1];
                    PrimaryGunName.text = "MP18";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "SubMachineGun", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 2:
                    PrimaryGunImg.sprite = PrimaryGunImage[2];
                    PrimaryGunName.text = "FARQUHAR HILL";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "SEMI AUTO RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 3:
                    PrimaryGunImg.sprite = PrimaryGunImage[3];
                    PrimaryGunName.text = "MAUSER";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "BOLT ACTION RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 4:
                    PrimaryGunImg.sprite = ShotGunSprite[0];
                    PrimaryGunName.text = "WINCHESTER";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "ShotGun", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 5:
                    PrimaryGunImg.sprite = semiRiffileGunSprite[1];
                    PrimaryGunName.text = "HOWELL AUTOMATIC";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "SEMI AUTO RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 6:
                    PrimaryGunImg.sprite = semiRiffileGunSprite[2];
                    PrimaryGunName.text = "HOUT ROSS";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "SEMI AUTO RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 7:
                    PrimaryGunImg.sprite = RiffileSprite[2];
                    PrimaryGunName.text = "MOSIN-NAGANT 1891";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "BOLT ACTION RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 8:
                    PrimaryGunImg.sprite = subMachineGunSprite[1];
                    PrimaryGunName.text = "HELGRIEGAL";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "SubMachineGun", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 9:
                    PrimaryGunImg.sprite = lightMachineGunSprite[0];
                    PrimaryGunName.text = "CHAUCHAT 1915 CSRG";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "LMG Assault Machine Rifles", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 10:
                    PrimaryGunImg.sprite = lightMachineGunSprite[1];
                    PrimaryGunName.text = "BURTON";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "LMG Assault Machine Rifles", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 11:
                    PrimaryGunImg.sprite = subMachineGunSprite[2];
                    PrimaryGunName.text = "BERETTA MOD 1918";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "SubMachineGun", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 12:
                    PrimaryGunImg.sprite = ShotGunSprite[1];
                    PrimaryGunName.text = "REMMINGTION PUMP";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "ShotGun", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
                case 13:
                    PrimaryGunImg.sprite = RiffileSprite[3];
                    PrimaryGunName.text = "SPRINGFIELD 1903";

                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("Loadout_Equip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            PrimaryGunName.text, "BOLT ACTION RIFLES", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                    break;
            }

            // During the early tutorial levels (ttLevel 4 or below), a second event is sent. It
            // uses fixed gun name and category strings rather than PrimaryGunName.text, so it
            // reports the same gun whichever one was equipped.
            if (PlayerPrefs.GetInt("ttLevel") <= 4) {
                    PlayFabEvent.playfabEventScript.OnEventLoadOutEquip("FTUE_LoadoutWeaponEuip",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"),
                                            "MP 18", "SubMachineGun", squadNames[SMNo], allSMs._iSmDetails[SMNo].otherValues[9]);
                }
        }


        //For Equipping to previouse gun
        if (selectGunType == 0) {
            // These checks run outside the otherValues[9] gate above, so they also fire when no
            // equip happened. The mapping is type 0 → 9, 3 → 13, 4 → 11, 5 → 10 and 6 → 12. Any
            // other selectGunType, including 1 and 2, triggers no BtnClick.
            BtnClick(9);
        }
        if (selectGunType == 3) {
            BtnClick(13);
        }
        if (selectGunType == 4) {
            BtnClick(11);
        }
        if (selectGunType == 5) {
            BtnClick(10);
        }
        if (selectGunType == 6) {
            BtnClick(12);
        }
    }

}
