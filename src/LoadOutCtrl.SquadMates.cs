/*
 * Keeps the 32 squad-mate records that gameInData loads and saves in step with elapsed time and
 * store inventory, and shows one of them in the loadout info popup. HeaderUpdate runs the one-time
 * currency setup and derives squadHealthValue and hospitalHealthValue from StoreJson. It refreshes
 * the header texts and, once ttFinished is set, calls ResetSMHalth and then CheckSquadStatus for
 * every slot. ResetSMHalth regenerates health, promotes or holds status-2 slots, returns the
 * equipment of status-4 slots to the store counts, and saves after each changed slot.
 * SquadmateClick fills the popup and passes the equipment indices through smGunDetailFetch into
 * the current* fields, while SMEquipMentCheck spawns equipment prefabs under per-position anchors.
 * squadHealthValue must be set before ResetSMHalth runs, because its health cap and hospital
 * threshold come from it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public partial class LoadOutCtrl : ZWarAnalytics
{
    #region Squad/SquadMate
    /// <summary>
    /// Walks all 32 slots and branches on the status code in otherValues[5]: 1 and 2 regenerate
    /// health, 4 returns items to the store and resets the slot, and any other code is left
    /// untouched.
    /// </summary>
    void ResetSMHalth()
    {
        // Reloads from storage so the counts and edits below start from the last saved state, not
        // from whatever allSMs held before.
        allSMs = gameInData.LoadSquad();
        // The first pass counts status-1 slots before any promotion happens, so the limit of 8
        // checked in the status-2 branch sees every active mate whatever its slot order. For
        // example, if slots 20 and 25 are status 1 and slot 3 is status 2, slot 3 is tested
        // against a count of 2, not 0.
        activeSquadCount = 0;
        for (int i = 0; i < 32; i++)
        {
            if (Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 1)
            {
                activeSquadCount++;
            }
        }
        for (int i = 0; i < 32; i++)
        {
            if (Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 1)
            {
                // activeSMCount is incremented here for both status 1 and status 2, so after this
                // method it counts more than the active slots alone.
                activeSMCount++;
                // tempFloat starts from the stored health and accumulates regeneration before it
                // is written back.
                float tempFloat = allSMs._iSmDetails[i].otherValues[4];
                allSMs._iSmDetails[i].currentGunIndex = allSMs._iSmDetails[i].currentGunIndex;
                allSMs._iSmDetails[i].primaryIndex = 0;
                allSMs._iSmDetails[i].secondaryIndex = 0;
                // Positive health regenerates. Zero or negative health falls to the else branch,
                // which replaces the whole record with defaults.
                if (allSMs._iSmDetails[i].otherValues[4] > 0f)
                {
                    // A mate already at or above squadHealthValue skips regeneration but still
                    // gets a fresh timestamp and a save below.
                    if (allSMs._iSmDetails[i].otherValues[4] < squadHealthValue)
                    {
                        EndTime = UnbiasedTime.Instance.Now();
                        // TimeValue must hold a date string that Convert.ToDateTime can parse. It
                        // is written with DateTime.ToString at the end of each pass, so both sides
                        // use the current culture's format.
                        LifeSpanDiffence = EndTime.Subtract(Convert.ToDateTime(allSMs._iSmDetails[i].TimeValue));
                        // Health regenerates at 0.2 per elapsed second and is capped at
                        // squadHealthValue. For example, a stored 40 with 60 seconds elapsed gives
                        // 40 + 12 = 52, and with a cap of 100 it would need 300 seconds to reach
                        // full health.
                        tempFloat += (float)LifeSpanDiffence.TotalSeconds * 0.2f;
                        if (tempFloat > squadHealthValue)
                        {
                            tempFloat = squadHealthValue;
                        }

                        // Builds a new twelve-value array that is identical except for index 4. It
                        // reads indices 0 to 11, so every record's otherValues must have at least
                        // 12 entries.
                        float[] tempsMISetallSMs = {
                            allSMs._iSmDetails [i].otherValues [0],
                            allSMs._iSmDetails [i].otherValues [1],
                            allSMs._iSmDetails [i].otherValues [2],
                            allSMs._iSmDetails [i].otherValues [3],
                            tempFloat,
                            allSMs._iSmDetails [i].otherValues [5],
                            allSMs._iSmDetails [i].otherValues [6],
                            allSMs._iSmDetails [i].otherValues [7],
							allSMs._iSmDetails [i].otherValues [8],
							allSMs._iSmDetails [i].otherValues [9],
							allSMs._iSmDetails [i].otherValues [10],
							allSMs._iSmDetails [i].otherValues [11]
						};
                        allSMs._iSmDetails[i].otherValues = tempsMISetallSMs;
                    }
                    allSMs._iSmDetails[i].equipItemValues = allSMs._iSmDetails[i].equipItemValues;
                    // Restamping after every visit makes the next call measure only the time since
                    // now. Without it, the same elapsed span would be credited again on every
                    // call.
                    allSMs._iSmDetails[i].TimeValue = UnbiasedTime.Instance.Now().ToString();
                    // The whole squad is saved after each slot, so a failure partway through still
                    // leaves the earlier slots persisted.
                    gameInData.saveSMDetails(1, allSMs);
                }
                else
                {
                    // Non-positive health: the slot's weapon indices, timestamp, stats and
                    // equipment are replaced with the same defaults the status-4 branch uses, with
                    // the status set to 3.
                    allSMs._iSmDetails[i].currentGunIndex = 0;
                    allSMs._iSmDetails[i].primaryIndex = 0;
                    allSMs._iSmDetails[i].secondaryIndex = 0;
                    allSMs._iSmDetails[i].TimeValue = string.Empty;
                    allSMs._iSmDetails[i].otherValues =new float[]{10, 3, 40, 5, squadHealthValue, 3,0,0,0,0,0.68f,0.70f};
                    allSMs._iSmDetails[i].equipItemValues = new float[]{0, 1, 0,0,0,0,0,0};
                    gameInData.saveSMDetails(1, allSMs);
                }

            }
            else if (Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 2)
            {
                // lInjureStatus defaults to 2, so the slot stays status 2 unless its regenerated
                // health reaches hospitalHealthValue.
                int lInjureStatus = 2;
                activeSMCount++;
                float tempFloat = allSMs._iSmDetails[i].otherValues[4];
                allSMs._iSmDetails[i].currentGunIndex = allSMs._iSmDetails[i].currentGunIndex;
                allSMs._iSmDetails[i].primaryIndex = 0;
                allSMs._iSmDetails[i].secondaryIndex = 0;
                // A status-2 slot already at full health skips this block and keeps status 2. Only
                // the timestamp is refreshed and the record saved.
                if (allSMs._iSmDetails[i].otherValues[4] < squadHealthValue)
                {
                    EndTime = UnbiasedTime.Instance.Now();
                    LifeSpanDiffence = EndTime.Subtract(Convert.ToDateTime(allSMs._iSmDetails[i].TimeValue));
                    tempFloat += (float)LifeSpanDiffence.TotalSeconds * 0.2f;
                    if (tempFloat > squadHealthValue)
                    {
                        tempFloat = squadHealthValue;
                    }
                    // hospitalHealthValue is 70 percent of the maximum (set in HeaderUpdate). With
                    // a maximum of 100, a mate at 50 reaches 70 after 100 seconds and is promoted
                    // to status 1 if fewer than 8 slots are active, otherwise it is set to 5.
                    if (tempFloat >= hospitalHealthValue)
                    {
                        if (activeSquadCount < 8)
                        {
                            lInjureStatus = 1;
                            // Incrementing here makes later status-2 slots in the same loop see
                            // the new count, so no more than 8 are promoted in total.
                            activeSquadCount++;
                        }
                        else
                        {
                            lInjureStatus = 5;
                        }
                    }
                    // Writes the regenerated health into index 4 and the possibly changed status
                    // into index 5, keeping the other ten values.
                    float[] tempsMISetallSMs = {
						allSMs._iSmDetails[i].otherValues[0],
						allSMs._iSmDetails[i].otherValues[1],
						allSMs._iSmDetails[i].otherValues[2],
						allSMs._iSmDetails[i].otherValues[3],
						tempFloat,
						lInjureStatus,
						allSMs._iSmDetails[i].otherValues[6],
						allSMs._iSmDetails[i].otherValues[7],
						allSMs._iSmDetails [i].otherValues [8],
						allSMs._iSmDetails [i].otherValues [9],
						allSMs._iSmDetails [i].otherValues [10],
						allSMs._iSmDetails [i].otherValues [11]
					};
                    allSMs._iSmDetails[i].otherValues = tempsMISetallSMs;
                }
                allSMs._iSmDetails[i].equipItemValues = allSMs._iSmDetails[i].equipItemValues;
                allSMs._iSmDetails[i].TimeValue = UnbiasedTime.Instance.Now().ToString();
                gameInData.saveSMDetails(1, allSMs);
            }
            else if (Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 4)
            {
                // Status 4: each item this slot has equipped is taken off the store counts, and
                // then the slot is reset to the defaults.
                int tempA = 0;
                int gunType = 0;
                int counter = 0;
                // Maps currentGunIndex 0–13 to a row inside a store category; this is the same
                // table smGunDetailFetch uses. For example, gun 2 maps to row 3 and gun 6 to row
                // 2. Values outside 0–13 leave gunType at 0.
                switch ((int)Convert.ToInt32(allSMs._iSmDetails[i].currentGunIndex))
                {
                    case 0:
                gunType = 1;
                break;

                    case 1:
                gunType = 0;
                break;

                    case 2:
                gunType = 3;
                break;

                    case 3:
                gunType = 0;
                break;

                    case 4:
                gunType = 0;
                break;

                    case 5:
                gunType = 0;
                break;

                    case 6:
                gunType = 2;
                break;

                    case 7:
                gunType = 2;
                break;

                    case 8:
                gunType = 1;
                break;

                    case 9:
                gunType = 0;
                break;

                    case 10:
                gunType = 1;
                break;

                    case 11:
                gunType = 2;
                break;

                    case 12:
                gunType = 1;
                break;

                    case 13:
                gunType = 3;
                        break;
                }

                // equipItemValues[0] selects the store category. Case 2 changes nothing, and
                // values outside 0–6 skip the gun adjustment entirely.
                switch ((int)Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[0]))
                {
                    case 0:
                    // Column 1 of the row is decremented unconditionally. Column 0 is decremented
                    // only while it is positive, so it never drops below zero. Both values are
                    // stored as strings and parsed with Convert.ToInt16.
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", gunType, 1));
                    StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", gunType, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", gunType, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", gunType, 0, (counter - 1).ToString());
                    }


                    break;

                    case 1:
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", gunType, 1));
                    StoreDataBase.Instance.editUserDetilas("MACHINEGUNS", gunType, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", gunType, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("MACHINEGUNS", gunType, 0, (counter - 1).ToString());
                    }
                    break;

                    case 2:
                    break;

                    case 3:
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", gunType, 1));
                    StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS", gunType, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", gunType, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS", gunType, 0, (counter - 1).ToString());
                    }
                    break;

                    case 4:
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", gunType, 1));
                    StoreDataBase.Instance.editUserDetilas("SHOTGUNS", gunType, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", gunType, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("SHOTGUNS", gunType, 0, (counter - 1).ToString());
                    }
                    break;

                    case 5:
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", gunType, 1));
                    StoreDataBase.Instance.editUserDetilas("SEMIRIFLEGUNS", gunType, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", gunType, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("SEMIRIFLEGUNS", gunType, 0, (counter - 1).ToString());
                    }

                    break;

                    case 6:
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", gunType, 1));
                    StoreDataBase.Instance.editUserDetilas("Light_MACHINEGUNS", gunType, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", gunType, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("Light_MACHINEGUNS", gunType, 0, (counter - 1).ToString());
                    }
                    break;
                }

                //armour here

                int armourTypeA = Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[2]);
                // Equipment codes are one-based, with 0 meaning none, so the store row is the code
                // minus one. For example, armour code 2 adjusts ARMOR row 1.
                if (armourTypeA > 0)
                {
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", armourTypeA - 1, 1));
                    StoreDataBase.Instance.editUserDetilas("ARMOR", armourTypeA - 1, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", armourTypeA - 1, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("ARMOR", armourTypeA - 1, 0, (counter - 1).ToString());
                    }
                }

                //helmet here

                int helmetTypeA = Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[3]);
                // Helmet follows the same one-based rule against the HELMET category.
                if (helmetTypeA > 0)
                {
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", helmetTypeA - 1, 1));
                    StoreDataBase.Instance.editUserDetilas("HELMET", helmetTypeA - 1, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", helmetTypeA - 1, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("HELMET", helmetTypeA - 1, 0, (counter - 1).ToString());
                    }

                }

                //mask here

                int maskTypeA = Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[4]);
                // Mask follows the same one-based rule against the MASK category.
                if (maskTypeA > 0)
                {
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", maskTypeA - 1, 1));
                    StoreDataBase.Instance.editUserDetilas("MASK", maskTypeA - 1, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", maskTypeA - 1, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("MASK", maskTypeA - 1, 0, (counter - 1).ToString());
                    }

                }

                //grenade here

                int grenadeTypeA = Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[5]);
                // Grenade follows the same one-based rule against the GRENADE category.
                if (grenadeTypeA > 0)
                {
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", grenadeTypeA - 1, 1));
                    StoreDataBase.Instance.editUserDetilas("GRENADE", grenadeTypeA - 1, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", grenadeTypeA - 1, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("GRENADE", grenadeTypeA - 1, 0, (counter - 1).ToString());
                    }
                }

                //pistol here

                int pistolTypeA = Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[6]);
                // The pistol code in equipItemValues[6] adjusts a PISTOLGUNS row, independently of
                // the primary gun handled above.
                if (pistolTypeA > 0)
                {
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", pistolTypeA - 1, 1));
                    StoreDataBase.Instance.editUserDetilas("PISTOLGUNS", pistolTypeA - 1, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", pistolTypeA - 1, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("PISTOLGUNS", pistolTypeA - 1, 0, (counter - 1).ToString());
                    }

                }

                //bayonet here

                int bayonetTypeA = Convert.ToInt32(allSMs._iSmDetails[i].equipItemValues[7]);
                // The bayonet code in equipItemValues[7] is recorded under the OTHERS category.
                if (bayonetTypeA > 0)
                {
                    tempA = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", bayonetTypeA - 1, 1));
                    StoreDataBase.Instance.editUserDetilas("OTHERS", bayonetTypeA - 1, 1, (tempA - 1).ToString());
                    counter = Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", bayonetTypeA - 1, 0));
                    if (counter > 0)
                    {
                        StoreDataBase.Instance.editUserDetilas("OTHERS", bayonetTypeA - 1, 0, (counter - 1).ToString());
                    }
                }

                // Resets the slot to the same defaults as the dead branch, with an empty TimeValue
                // and equipItemValues[1] set to 1.
                allSMs._iSmDetails[i].currentGunIndex = 0;
                allSMs._iSmDetails[i].primaryIndex = 0;
                allSMs._iSmDetails[i].secondaryIndex = 0;
                allSMs._iSmDetails[i].TimeValue = string.Empty;
                allSMs._iSmDetails[i].otherValues = new float[]
                {
                    10, 3, 40, 5, squadHealthValue, 3, 0,0,0,0,0.68f,0.70f
                };
                allSMs._iSmDetails[i].equipItemValues = new float[]
                {
                    0, 1, 0,0,0,0,0,0
                };
                gameInData.saveSMDetails(1, allSMs);
            }
        }
        // Reloads so allSMs matches what was saved after all the per-slot edits.
        allSMs = gameInData.LoadSquad();
        if (activeSquadCount < 8)
        {
            // Schedules SmHealthUpdates by name in 3 seconds, and only while fewer than 8 slots
            // are active. The string must match a method on this component for Unity's Invoke to
            // find it.
            Invoke("SmHealthUpdates", 3);
        }
            
    }

    /// <summary>
    /// Spawns one kind of equipment for record smIndex under the anchors at position sMPoss. type
    /// selects the kind: 0 armour, 1 mask, 2 grenade bag, 3 bayonet, 4 helmet. Codes of 1 or more
    /// count as equipped. equipTempObj keeps only the last object spawned.
    /// </summary>
    void SMEquipMentCheck(int smIndex, int type, int sMPoss)
    {
		switch (type)
		{
			case 0:
				if (allSMs._iSmDetails[smIndex].equipItemValues[2] >= 1)
				{
					// Resources.Load needs the prefab under a Resources folder at this path. The
					// result is cast with as GameObject before it is instantiated and positioned.
					equipTempObj = Instantiate(Resources.Load("Loadout/chest_armour", typeof(GameObject))) as GameObject;
					equipTempObj.transform.name = "chest_armourObj";
					// Assigning transform.parent keeps the world position, so the local position
					// and rotation are zeroed next to snap the object onto the anchor.
					equipTempObj.transform.parent = sMArmorPos[sMPoss];
					equipTempObj.transform.localPosition = new Vector3(0, 0, 0);
					equipTempObj.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				break;

			case 1://Mask
				if (allSMs._iSmDetails[smIndex].equipItemValues[4] >= 1)
				{
					// Mask code 1 uses the gas-mask anchor and any higher code uses the grill-mask
					// anchor. The other anchor is hidden so only one mask shows.
					if (allSMs._iSmDetails[smIndex].equipItemValues[4] == 1)
					{
						equipTempObj = Instantiate(Resources.Load("Loadout/GasMask", typeof(GameObject))) as GameObject;
						sMGrillMaskPos[sMPoss].gameObject.SetActive(false);
						sMGasMaskPos[sMPoss].gameObject.SetActive(true);
						equipTempObj.transform.parent = sMGasMaskPos[sMPoss];

					}
					else
					{
						equipTempObj = Instantiate(Resources.Load("Loadout/GrillMask", typeof(GameObject))) as GameObject;
						sMGrillMaskPos[sMPoss].gameObject.SetActive(true);
						sMGasMaskPos[sMPoss].gameObject.SetActive(false);
						equipTempObj.transform.parent = sMGrillMaskPos[sMPoss];

					}
					equipTempObj.transform.name = "maskTemp";
					equipTempObj.transform.localPosition = new Vector3(0, 0, 0);
					equipTempObj.transform.localEulerAngles = new Vector3(0, 0, 0);

					// A mask pouch is added under its own anchor for either mask type.
					GameObject temp = Instantiate(Resources.Load("Loadout/Maskbox", typeof(GameObject))) as GameObject;
					temp.transform.parent = sMMaskPouchPos[sMPoss];
					temp.transform.name = "Mask_pouchTemp";
					temp.transform.localPosition = new Vector3(0, 0, 0);
					temp.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				break;

			case 2:
				if (allSMs._iSmDetails[smIndex].equipItemValues[5] >= 1)
				{
					equipTempObj = Instantiate(Resources.Load("Loadout/GrenadeBagNew", typeof(GameObject))) as GameObject;
					equipTempObj.transform.parent = sMGrenadeBagPos[sMPoss];
					equipTempObj.transform.name = "GrenadeBagNewtemp";
					equipTempObj.transform.localPosition = new Vector3(0, 0, 0);
					equipTempObj.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				break;

			case 3:
				if (allSMs._iSmDetails[smIndex].equipItemValues[7] >= 1)
				{
					equipTempObj = Instantiate(Resources.Load("Loadout/Bayonat", typeof(GameObject))) as GameObject;
					equipTempObj.transform.parent = sMBayonatePos[sMPoss];
					equipTempObj.transform.name = "BayonatTemp";
					equipTempObj.transform.localPosition = new Vector3(0, 0, 0);
					equipTempObj.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				break;

			case 4://Helmet
				if (allSMs._iSmDetails[smIndex].equipItemValues[3] >= 1)
				{
					// Any helmet hides the default cap. Code 1 and code 2 select specific prefabs,
					// and every higher code falls to the last prefab. In each case the other two
					// helmet anchors are deactivated.
					sMCap[sMPoss].SetActive(false);
					if (allSMs._iSmDetails[smIndex].equipItemValues[3] == 1)
					{
						equipTempObj = Instantiate(Resources.Load("Loadout/shambler Helmet", typeof(GameObject))) as GameObject;
						sMShamblerHelmetPos[sMPoss].gameObject.SetActive(true);
						equipTempObj.transform.parent = sMShamblerHelmetPos[sMPoss];
						sMHeavyHelmetPos[sMPoss].gameObject.SetActive(false);
						sMRifileManHelmetPos[sMPoss].gameObject.SetActive(false);
						equipTempObj.transform.name = "shamblerTemp";
					}
					else if (allSMs._iSmDetails[smIndex].equipItemValues[3] == 2)
					{
						equipTempObj = Instantiate(Resources.Load("Loadout/heavy helmet", typeof(GameObject))) as GameObject;
						sMHeavyHelmetPos[sMPoss].gameObject.SetActive(true);
						equipTempObj.transform.parent = sMHeavyHelmetPos[sMPoss];
						sMShamblerHelmetPos[sMPoss].gameObject.SetActive(false);
						sMRifileManHelmetPos[sMPoss].gameObject.SetActive(false);
						equipTempObj.transform.name = "heavyTemp";
					}
					else 
					{
						equipTempObj = Instantiate(Resources.Load("Loadout/Rifleman Helmet", typeof(GameObject))) as GameObject;
						sMRifileManHelmetPos[sMPoss].gameObject.SetActive(true);
						equipTempObj.transform.parent = sMRifileManHelmetPos[sMPoss];
						sMShamblerHelmetPos[sMPoss].gameObject.SetActive(false);
						sMHeavyHelmetPos[sMPoss].gameObject.SetActive(false);
						equipTempObj.transform.name = "RiflemanTemp";
					}
					equipTempObj.transform.localPosition = new Vector3(0, 0, 0);
					equipTempObj.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				break;
		}
    }

    /// <summary>
    /// Refreshes the header currency and squad texts and sets the health constants that
    /// ResetSMHalth depends on.
    /// </summary>
    void HeaderUpdate()
    {
        // Runs once: the isFirstTime flag moves from 1 to 2, and the starting currencies are
        // seeded from the first GameDB entry.
        if (PlayerPrefs.GetInt("isFirstTime") == 1)
        {
            StoreJson.Instance.ProcessGameDBList();
            PlayerPrefs.SetInt("isFirstTime", 2);
            PlayerPrefs.SetInt("soverigns", StoreJson.Instance.GameDB[0].InitialSovereignsCount);
            PlayerPrefs.SetInt("warBonds", StoreJson.Instance.GameDB[0].InitialWarbondsCount);
        }
        squadHealthValue = StoreJson.Instance.SquadmateData[0].Health;
        // Hospital threshold is 70 percent of maximum health, for example 100 gives 70.
        hospitalHealthValue = squadHealthValue * 70 / 100;
        CashCount.text = PlayerPrefs.GetInt("warBonds").ToString();
        GoldCount.text = PlayerPrefs.GetInt("soverigns").ToString();
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
        // Squad upkeep runs only after ttFinished is positive. CheckSquadStatus is called after
        // ResetSMHalth so it sees the freshly saved records.
        if (PlayerPrefs.GetInt("ttFinished") > 0)
        {
            ResetSMHalth();
            for (int x = 0; x < 32; x++)
            {
                CheckSquadStatus(x);
            }
            // The roster tutorial is offered only if it has not run yet, the tutorial level is at
            // least 6, the hospital tutorial is inactive, and fewer than 8 mates are counted.
            if (PlayerPrefs.GetInt("RosterTut") == 0 && PlayerPrefs.GetInt("ttLevel") >= 6 && !isHospitalTutActive && activeSMCount < 8)
            {
                allSMs = gameInData.LoadSquad();
                // Recounts only status-1 slots from fresh data. The earlier condition used
                // ResetSMHalth's count, which also includes status-2 slots, so both must be under
                // 8 for popup 10 to appear.
                activeSMCount = 0;
                for (int i = 0; i < 32; i++)
                {
                    if (Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 1)
                    {
                        activeSMCount++;
                    }
                }
                if (activeSMCount < 8)
                {
                    tutorialPopUp[10].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Copies one mate's loadout into the current* fields for later equip handling. sMNo and
    /// gunType are stored as given, and gunIndex goes through the same 0–13 table as in
    /// ResetSMHalth, for example 6 to 2 and 13 to 3. An index outside 0–13 leaves CuttrntGunIndex
    /// at its previous value.
    /// </summary>
    void smGunDetailFetch(int sMNo, int gunType, int gunIndex, int armourIndex, int helmetIndex,
                                    int maskIndex, int grenadeIndex, int pistolindex, int bayonetIndex)
    {
        currentSMIndex = sMNo;
        currentGunType = gunType;
        switch (gunIndex)
        {
            case 0:
            CuttrntGunIndex = 1;
            break;

            case 1:
            CuttrntGunIndex = 0;
            break;

            case 2:
            CuttrntGunIndex = 3;
            break;

            case 3:
            CuttrntGunIndex = 0;
            break;

            case 4:
            CuttrntGunIndex = 0;
            break;

            case 5:
            CuttrntGunIndex = 0;
            break;
#region New

            case 6:
            CuttrntGunIndex = 2;
            break;

            case 7:
            CuttrntGunIndex = 2;
            break;

            case 8:
            CuttrntGunIndex = 1;
            break;

            case 9:
            CuttrntGunIndex = 0;
            break;

            case 10:
            CuttrntGunIndex = 1;
            break;

            case 11:
            CuttrntGunIndex = 2;
            break;

            case 12:
            CuttrntGunIndex = 1;
            break;

            case 13:
            CuttrntGunIndex = 3;
            break;



#endregion
        }

        currentArmorIndex = armourIndex;
        currentHelmetIndex = helmetIndex;
        currentMaskIndex = maskIndex;
        currentGrenadeIndex = grenadeIndex;
        currentPistolIndex = pistolindex;
        currentBayonetIndex = bayonetIndex;

    }

    /// <summary>
    /// type is the slot index and is kept in TempSquadNo. The popup is switched to its first page,
    /// and the weapon, equipment and other popups are hidden. The weapon name, sprite and equipment
    /// come from the record at SMNo, while stats, health, level and XP come from the record at
    /// type.
    /// </summary>
    public void SquadmateClick(int type)
    {
        TempSquadNo = type;

        infoPopUp.gameObject.SetActive(true);
        infoPopUp1Btn.SetActive(true);
        infoPopUp2Btn.SetActive(false);
        infoPopUp2.SetActive(false);
        infoPopUp1.SetActive(true);
        infoPopUp.SetTrigger("infoin");
        weaponPopUp.SetActive(false);
        gunListPopUp.SetActive(false);
        othersPopUP.SetActive(false);
        // Reloads the squad so the popup shows saved values, including any health regenerated by
        // ResetSMHalth.
        allSMs = gameInData.LoadSquad();


        // Weapon label for gun codes 0–13. Any other code leaves the previous text in place.
        if (allSMs._iSmDetails[SMNo].currentGunIndex == 0)
        {
            weaponNameText.text = "Lee Enfield";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 1)
        {
            weaponNameText.text = "MP18";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 2)
        {
            weaponNameText.text = "Farquhar Hill";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 3)
        {
            weaponNameText.text = "MAUSER";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 4)
        {
            weaponNameText.text = "WINCHESTER";
        }

        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 5)
        {
            weaponNameText.text = "HOWELL AUTOMATIC";
        }

        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 6)
        {
            weaponNameText.text = "HOUT ROSS";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 7)
        {
            weaponNameText.text = "MOSIN-NAGANT 1891";
        }

        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 8)
        {
            weaponNameText.text = "HELGRIEGAL";
        }

        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 9)
        {
            weaponNameText.text = "CHAUCHAT 1915 CSRG";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 10)
        {
            weaponNameText.text = "BURTON";
        }

        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 11)
        {
            weaponNameText.text = "BERETTA MOD 1918";
        }
        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 12)
        {
            weaponNameText.text = "REMMINGTION PUMP";
        }

        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 13)
        {
            weaponNameText.text = "SPRINGFIELD 1903";
        }

        // The same codes pick the primary gun sprite from several category arrays, and each array
        // must be long enough for the index used. An unknown code keeps the last sprite and name.
        switch (Convert.ToInt32(allSMs._iSmDetails[SMNo].currentGunIndex))
        {
            case 0:
            PrimaryGunImg.sprite = PrimaryGunImage[0];
            PrimaryGunName.text = "LEE ENFIELD";
            break;

            case 1:
            PrimaryGunImg.sprite = PrimaryGunImage[1];
            PrimaryGunName.text = "MP18";
            break;

            case 2:
            PrimaryGunImg.sprite = PrimaryGunImage[2];
            PrimaryGunName.text = "FARQUHAR HILL";
            break;

            case 3:
            PrimaryGunImg.sprite = PrimaryGunImage[3];
            PrimaryGunName.text = "MAUSER";
            break;

            case 4:
            PrimaryGunImg.sprite = ShotGunSprite[0];
            PrimaryGunName.text = "WINCHESTER";
            break;

            case 5:
            PrimaryGunImg.sprite = semiRiffileGunSprite[1];
            PrimaryGunName.text = "HOWELL AUTOMATIC";
            break;

            case 6:
            PrimaryGunImg.sprite = semiRiffileGunSprite[2];
            PrimaryGunName.text = "HOUT ROSS";
            break;

            case 7:
            PrimaryGunImg.sprite = RiffileSprite[2];
            PrimaryGunName.text = "MOSIN-NAGANT 1891";
            break;

            case 8:
            PrimaryGunImg.sprite = subMachineGunSprite[1];
            PrimaryGunName.text = "HELGRIEGAL";
            break;

            case 9:
            PrimaryGunImg.sprite = lightMachineGunSprite[0];
            PrimaryGunName.text = "CHAUCHAT 1915 CSRG";
            break;

            case 10:
            PrimaryGunImg.sprite = lightMachineGunSprite[1];
            PrimaryGunName.text = "BURTON";
            break;

            case 11:
            PrimaryGunImg.sprite = subMachineGunSprite[2];
            PrimaryGunName.text = "BERETTA MOD 1918";
            break;

            case 12:
            PrimaryGunImg.sprite = ShotGunSprite[1];
            PrimaryGunName.text = "REMMINGTION PUMP";
            break;

            case 13:
            PrimaryGunImg.sprite = RiffileSprite[3];
            PrimaryGunName.text = "SPRINGFIELD 1903";
            break;
        }

        // Passes equipItemValues[0] as the gun category and codes 2–7 as the individual equipment
        // indices, as smGunDetailFetch expects.
        smGunDetailFetch(TempSquadNo, (int)allSMs._iSmDetails[SMNo].equipItemValues[0],
            allSMs._iSmDetails[SMNo].currentGunIndex, (int)allSMs._iSmDetails[SMNo].equipItemValues[2],
            (int)allSMs._iSmDetails[SMNo].equipItemValues[3], (int)allSMs._iSmDetails[SMNo].equipItemValues[4],
            (int)allSMs._iSmDetails[SMNo].equipItemValues[5], (int)allSMs._iSmDetails[SMNo].equipItemValues[6],
            (int)allSMs._iSmDetails[SMNo].equipItemValues[7]);
        EqipeBtn.SetActive(false);
        // Stats are shown as "initial/max" from StoreJson.SquadmateData[type], so that list needs
        // an entry for every slot index that can be clicked.
        armourText.text = (StoreJson.Instance.SquadmateData[type].InitialArmour).ToString() + "/" + (StoreJson.Instance.SquadmateData[type].MaxArmour).ToString();
        marksmanshipText.text = (StoreJson.Instance.SquadmateData[type].InitialMarksManShip).ToString() + "/" + (StoreJson.Instance.SquadmateData[type].MaxMarksManShip).ToString();
        CQCText.text = (StoreJson.Instance.SquadmateData[type].InitialCQC).ToString() + "/" + (StoreJson.Instance.SquadmateData[type].MaxCQC).ToString();
        sanityText.text = (StoreJson.Instance.SquadmateData[type].InitialSanity).ToString() + "/" + (StoreJson.Instance.SquadmateData[type].MaxSanity).ToString();
        // Non-positive health shows "Dead". Otherwise Convert.ToInt32 rounds to the nearest
        // integer, with halves going to even, so 52.5 shows as 52.
        if (allSMs._iSmDetails[type].otherValues[4] <= 0f)
        {
            healthText.text = "Dead";
        }
        else {
            healthText.text = Convert.ToInt32(allSMs._iSmDetails[type].otherValues[4]).ToString()
                            + "/" + (StoreJson.Instance.SquadmateData[type].MaxHealth).ToString();
        }

        if (StoreJson.Instance.SquadmateData[type].SpecialSkill == 0)
        {
            classText.text = specialSkilText.text = "Rifleman";
        }
        else
        {
            classText.text = specialSkilText.text = "Rifleman";
        }

        weaponHandilingText.text = (StoreJson.Instance.SquadmateData[type].InitialHandiling).ToString() + "/" + (StoreJson.Instance.SquadmateData[type].MaxHandiling).ToString();
        killsText.text = (StoreJson.Instance.SquadmateData[type].Kills).ToString();
        missionsText.text = (StoreJson.Instance.SquadmateData[type].Missions).ToString();
        commentText.text = (StoreJson.Instance.SquadmateData[type].Comments);




        // Level is read from otherValues[9]. The kills text is set again from otherValues[7],
        // replacing the StoreJson value set just above.
        xPText.text = "LEVEL " + allSMs._iSmDetails[type].otherValues[9].ToString();
        killsText.text = allSMs._iSmDetails[type].otherValues[7].ToString();

        // Health is scaled to a 0–10 slider and truncated. For example, 52 of 100 gives 5.2, which
        // shows as 5.
        currentSlider = allSMs._iSmDetails[type].otherValues[4] / squadHealthValue * 10;
        healthSlider.value = (int)currentSlider;
        int tempSMLvl = 0;
        tempSMLvl = Convert.ToInt32(allSMs._iSmDetails[type].otherValues[9]);

        // XP progress divides otherValues[6] by sMXP at the mate's level, scales it to 0–10 and
        // truncates it. The level must be a valid sMXP index.
        currentSlider = allSMs._iSmDetails[type].otherValues[6] / sMXP[tempSMLvl] * 10;
        xPSlider.value = (int)currentSlider;
    }
    #endregion
}
