/*
 * Routes every loadout-screen button press through one integer code. BtnClick switches on Type to
 * show and hide pop-ups, play the click sound and, for list buttons, rebuild a scrolling list of
 * owned items. Each list case follows one pattern: destroy the rows held in gunTempObj, read each
 * row's two columns from StoreDataBase, instantiate a prefab for each owned row and tag it with a
 * type code and an item number. It then marks the row as equipped for the squad member at SMNo, or
 * as out of stock. The shared fields tempGunCount, _obj and gunTempObj carry state from one case
 * to the next and into the helpers each case calls afterwards.
 */
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class LoadOutCtrl : ZWarAnalytics
{ 
    /// <summary>
    /// Dispatches on Type with no default branch, so a code not listed below, for example 1 or 2,
    /// changes nothing. Most cases begin with soundPlayFn(0) and then set pop-up visibility. Where
    /// one object is switched twice in a case, the last SetActive call decides its final state.
    /// </summary>
    public void BtnClick(int Type)
    {
        switch (Type)
        {
            // Type 0 opens both squad-mate windows, runs WeaponBtnClick and then selects squad
            // mate 0, so the screen opens on the first squad mate's weapon view.
            case 0:
                SquadMateWindow.SetActive(true);
                rightSquadMateWindow.SetActive(true);
                WeaponBtnClick();
                SquadmateClick(0);
                
                break;
            // Types 3, 4 and 5 each match a case but leave every object as it is.
            case 3:
                
                break;
            case 4:
                
                
                break;
            case 5:
               
                break;
            
            // Type 6 shows the others pop-up and hides the weapon pop-up. gunListPopUp is switched
            // on and then off a few lines later, so it ends hidden. itemselecedFn(4) is the same
            // selection code that types 24 and 25 pass.
            case 6:
                soundPlayFn(0);
                othersPopUP.SetActive(true);
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(true);
                infoPopUp.gameObject.SetActive(false);
                gunListPopUp.SetActive(false);
                helmetlistPopUp.SetActive(false);
                itemselecedFn(4);
                break;
            // Type 7 leaves the loadout view. It zooms the home view back out, hides every loadout
            // pop-up, list, tab and the back button, and restores the main UI buttons.
            case 7:
                soundPlayFn(0);
                equipMentEquipBtn.SetActive(false);
                homeUICtrl.zoomOutInLoadOut();
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                backBtn.SetActive(false);
                // Exactly four entries of mainUIBtns are re-enabled, so that array needs at least
                // four elements.
                for (int i = 0; i < 4; i++)
                {
                    mainUIBtns[i].SetActive(true);
                }
                weaponMainPopUp.SetActive(false);
                equipmentPopUp.SetActive(false);
                SMBtnTab.SetActive(false);
                armorListPopUp.SetActive(false);
                helmetlistPopUp.SetActive(false);
                othersPopUP.SetActive(false);
                // isMakEquip is cleared before UpdateSMDetails runs. The pending squad-mate update
                // for selectItemIndex is therefore pushed once, and a second type 7 press without
                // a new change skips it.
                if(isMakEquip) {
                    isMakEquip = false;
                    ObjectsInHomeEnvScript.UpdateSMDetails(selectItemIndex); 
                }
                if (squadInfoPanel.activeSelf)
                {
                    squadInfoPanel.SetActive(false);

                }
                  break;
            // Type 8 opens the knife weapon view. During tutorial level 3 it first advances the
            // tutorial with action 5. PlayerPrefs.GetInt returns 0 for a missing key, so when the
            // ttLevel key is missing this branch is skipped.
            case 8:
                if (PlayerPrefs.GetInt("ttLevel") == 3)
                {
                    TutorialActions(5);
                }
                soundPlayFn(0);
                // The primary gun selection is applied to the squad mate before KnifeOn runs. The
                // weapon pop-up is then shown and the info, gun-list, helmet and others pop-ups
                // are hidden.
                TempSMGunSelection(PrimaryGunSelctionNo);
                KnifeOn();
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(true);
                gunListPopUp.SetActive(false);
                helmetlistPopUp.SetActive(false);
                othersPopUP.SetActive(false);
                itemselecedFn(3);  //knife btn
                break;
            // Type 9 rebuilds the gun list for rifles. Every gun-list case runs in this order:
            // refresh squad health, reset tempGunCount, swap the weapon pop-up for the gun-list
            // pop-up, set the heading, destroy the old rows, build the new ones, and then call the
            // empty-slot helper with the list's type code.
            case 9:
                SmHealthUpdates();
                soundPlayFn(0);
                // tempGunCount is reset here and incremented once per row built, so after the loop
                // it equals the number of rifle rows whose column 0 is at least 1.
                tempGunCount = 0;
                weaponPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                gunListPopUp.SetActive(true);
                gunlistHeadLineText.text = "RIFLE";
                
                // gunTempObj is shared by every list this class builds, gun or equipment, so this
                // destroys whatever rows the previously opened list created. Unity's Destroy takes
                // effect after the current update, so old and new rows both exist until then.
                for (int f = 0; f < gunTempObj.Count; f++)
                {
                    
                    Destroy(gunTempObj[f]);
                }
                // Rows 0 to 11 are scanned. RiffileSprite and StoreJson's RifleGunList need an
                // entry for every row in that range that can be owned, because both are indexed by
                // the same i.
                for (int i = 0; i < 12; i++)
                {
                    // Column 0 of the RIFLEGUNS row is converted to a 16-bit integer, and a row is
                    // built only when that value is at least 1. Skipped rows leave gaps in i but
                    // not in the built list.
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        // The content height is recomputed from the row index rather than the row
                        // count, so the last owned row decides it. For example, with rows 0 and 5
                        // owned the height ends at 500 + 334 × 6 = 2504, sized as if six rows were
                        // present although only two are built.
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i+1)));
                        // _obj is a field, not a local, so after the loop it still refers to the
                        // last row created. The out-of-stock calls below receive the current row
                        // through it.
                        _obj = Instantiate(gunListPrefab);
                        gunTempObj.Add(_obj);
                        // Assigning transform.parent keeps the world transform, so the local scale
                        // is reset to 1 and the local z to 0 afterwards. The row then sits at the
                        // content's scale and depth, and its local x and y are kept.
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        // Each row's GunListPrefab receives its name, its sprite, the loadout
                        // script and two numbers. originalGunNo is the row's index in this list,
                        // and gunNo is the code compared with the squad mate's currentGunIndex.
                        GunListPrefab temp = _obj.GetComponent<GunListPrefab>();
                        // The display name comes from StoreJson by the same row index used for the
                        // StoreDataBase counts, so each label and its counts describe the same row
                        // i.
                        temp.gunName.text = StoreJson.Instance.RifleGunList[i].GunName;
                        temp.gunImage.sprite = RiffileSprite[i];
                        temp.CallFromLoadout(loadoutScript);
                        temp.originalGunNo = i;
                        temp.gunType = 0;
                        // Rifle rows map to gun codes: row 0 to 3, row 1 to 0, row 2 to 7 and row
                        // 3 to 13. Any later row gets 100, which none of the equipped checks below
                        // compare against.
                        if (i == 0)
                        {
                            temp.gunNo = 3;
                        }
                        else if (i == 1)
                        {
                            temp.gunNo = 0;
                        }
                        else if (i == 2)
                        {
                            temp.gunNo = 7;
                        }
                        else if (i == 3)
                        {
                            temp.gunNo = 13;
                        }
                        else
                        {
                            temp.gunNo = 100;
                        }
                        // The count label shows column 1, a space and a slash, then column 0. For
                        // values 2 and 5 it reads "2 /5".
                        temp.gunCount.text = (StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)).ToString();
                        // Four paired checks follow, one per rifle code. Only the pair whose code
                        // equals the squad mate's currentGunIndex does anything: the row carrying
                        // that code is marked equipped and hides EqipeBtn, and every other row is
                        // tested for stock. If currentGunIndex is not 0, 3, 7 or 13, none of the
                        // pairs run and only the final stock test applies.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 0 && i == 1)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 0)
                        {
                           
                            // A row other than the equipped one is out of stock once column 1 has
                            // reached column 0. It is passed to OutofStockFn with rifle type code
                            // 0, and blockSwipeArea gets false; otherwise blockSwipeArea gets
                            // true. Because every row can make this call, the last call made in
                            // the loop sets the final state.
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)))
                            {
                                
                                OutofStockFn(0, _obj);
                                EqipeBtn.SetActive(false);
                                
                               
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        // Same pattern for gun code 3, whose equipped row is row 0.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 3 && i == 0)
                        {
                            EqipeBtn.SetActive(false);
                            temp.equipedObj.SetActive(true);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 3)
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)))
                            {
                                
                                OutofStockFn(0, _obj);
                                EqipeBtn.SetActive(false);
                              
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        // Same pattern for gun code 7, paired with row 2.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 7 && i == 2)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 7)
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)))
                            {
                                OutofStockFn(0, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        // Gun code 13 pairs with row 3. Its stock test checks the two columns for
                        // equality, and the final test below still covers column 1 values above
                        // column 0.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 13 && i == 3)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 13)
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)))
                            {
                                OutofStockFn(0, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        // below is for out of stock 
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i, 0)))
                        {
                            // This test runs for every built row, whatever the equipped checks
                            // above decided, so even the equipped row goes to OutofStockFn when
                            // its column 1 is at or above column 0. For example, columns 1 and 0
                            // both at 3 trigger it, while 2 and 3 do not.
                            OutofStockFn(0, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }
                    

                }
                
                // emptyGunListFn runs after the loop with rifle type code 0, while tempGunCount
                // still holds this list's row count.
                emptyGunListFn(0); //empty slot
                break;

            // Type 10 builds the semi-auto rifle list in the same order as type 9. It reads
            // SEMIRIFLEGUNS rows 0 to 11 and tags each row with type code 5.
            case 10:
                SmHealthUpdates();
                soundPlayFn(0);
                tempGunCount = 0;
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(true);
                infoPopUp.gameObject.SetActive(false);
                gunlistHeadLineText.text = "SEMI-AUTO RIFLE";

                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 12; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i + 1)));
                        _obj = Instantiate(gunListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        GunListPrefab temp = _obj.GetComponent<GunListPrefab>();
                        temp.gunName.text = StoreJson.Instance.SemiRifleGunList[i].GunName;
                        temp.gunImage.sprite = semiRiffileGunSprite[i];
                        temp.originalGunNo = i;
                        temp.gunType = 5;
                        // Semi-auto rows map row 0 to gun code 5, row 2 to 6 and row 3 to 2. Row 1
                        // and rows 4 onward get 100.
                        if (i == 0)
                        {
                            temp.gunNo = 5;
                        }
                        else if (i == 2)
                        {
                            temp.gunNo = 6;
                        }
                        else if (i == 3)
                        {
                            temp.gunNo = 2;
                        }
                        else
                        {
                            temp.gunNo = 100;
                        }
                        temp.CallFromLoadout(loadoutScript);
                        temp.gunCount.text = (StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 0)).ToString();
                        // A single else-if chain decides each row. A row whose code matches
                        // currentGunIndex is marked equipped. Otherwise, equal columns mark the
                        // row out of stock and pass false to blockSwipeArea, and any other row
                        // passes true. For example, currentGunIndex 6 marks row 2 equipped and
                        // sends rows 0 and 3 to the stock test.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 5 && i == 0)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 6 && i == 2)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 2 && i == 3)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                        }
                        else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 0)))
                        {
                            OutofStockFn(5, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);

                        }
                        else
                        {
                            homeUICtrl.blockSwipeArea(true);
                        }
                        // The unconditional >= test then applies the out-of-stock marking again.
                        // It covers column 1 values above column 0 and also applies to the
                        // equipped row.
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i, 0)))
                        {
                            OutofStockFn(5, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }
                }
                // Empty-slot helper, called with semi-auto type code 5.
                emptyGunListFn(5);
                break;

            // Type 11 builds the shotgun list from SHOTGUNS rows 0 to 11 with type code 4. Only
            // rows 0 and 1 carry gun codes, 4 and 12; every other row gets 100.
            case 11:
                SmHealthUpdates();
                soundPlayFn(0);
                tempGunCount = 0;
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(true);
                infoPopUp.gameObject.SetActive(false);
                gunlistHeadLineText.text = "SHOTGUN";

                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 12; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i + 1)));
                        _obj = Instantiate(gunListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        GunListPrefab temp = _obj.GetComponent<GunListPrefab>();
                        temp.gunName.text = StoreJson.Instance.ShotGunList[i].GunName;
                        temp.gunImage.sprite = ShotGunSprite[i];
                        temp.gunType = 4;
                        temp.originalGunNo = i;
                        if (i == 0)
                        {
                            temp.gunNo = 4;
                        }
                        else if (i == 1)
                        {
                            temp.gunNo = 12;
                        }
                        else
                        {
                            temp.gunNo = 100;
                        }
                        temp.CallFromLoadout(loadoutScript);
                        temp.gunCount.text = (StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 0)).ToString();
                        // The shotgun equipped branches also pass false to blockSwipeArea. With
                        // gun code 12 equipped, row 1 therefore leaves false unless a later owned
                        // row changes it.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 4 && i == 0)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 12 && i == 1)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 0)))
                        {
                            OutofStockFn(4, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else
                        {
                            homeUICtrl.blockSwipeArea(true);
                        }
                        // As in the other gun lists, this test runs on every built row after the
                        // chain has decided.
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i, 0)))
                        {
                            OutofStockFn(4, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }
                }
                // Empty-slot helper, called with shotgun type code 4.
                emptyGunListFn(4);
                break;
            // Type 12 builds the light machine gun list from Light_MACHINEGUNS with type code 6.
            // Rows 0 and 1 carry gun codes 9 and 10.
            case 12:
                SmHealthUpdates();
                soundPlayFn(0);
                tempGunCount = 0;
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(true);
                infoPopUp.gameObject.SetActive(false);
                gunlistHeadLineText.text = "LIGHT MACHINE GUN";

                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                // Only rows 0 to 7 are scanned, so lightMachineGunSprite and lightMachineGunList
                // need entries up to index 7 for any owned row.
                for (int i = 0; i < 8; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 0)) >= 1)
                    {
                        
                        tempGunCount += 1;
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i + 1)));
                        _obj = Instantiate(gunListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        GunListPrefab temp = _obj.GetComponent<GunListPrefab>();
                        temp.gunName.text = StoreJson.Instance.lightMachineGunList[i].GunName;
                        temp.gunImage.sprite = lightMachineGunSprite[i];
                        temp.originalGunNo = i;
                        temp.gunType = 6;
                        if (i == 0)
                        {
                            temp.gunNo = 9;
                        }
                        else if (i == 1)
                        {
                            temp.gunNo = 10;
                        }
                        else
                        {
                            temp.gunNo = 100;
                        }
                        temp.CallFromLoadout(loadoutScript);
                        temp.gunCount.text = (StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 0)).ToString();
                        // The equipped checks compare currentGunIndex with the row's code, 9 for
                        // row 0 and 10 for row 1. A match also passes false to blockSwipeArea.
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 9 && i == 0)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 10 && i == 1)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        
                        else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 0)))
                        {
                            OutofStockFn(6, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else
                        {
                            homeUICtrl.blockSwipeArea(true);
                        }
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 0)))
                        {
                            OutofStockFn(6, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }
                }
                // Empty-slot helper, called with light machine gun type code 6.
                emptyGunListFn(6);
                break;
            // Type 13 builds the sub machine gun list from seven SUB_MACHINEGUNS rows with type
            // code 3. During tutorial level 3 it first advances the tutorial with action 6.
            case 13:
                SmHealthUpdates();
                if (PlayerPrefs.GetInt("ttLevel") == 3)
                {
                    TutorialActions(6);
                }
                soundPlayFn(0);
                tempGunCount = 0;
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(true);
                infoPopUp.gameObject.SetActive(false);
                gunlistHeadLineText.text = "SUB MACHINE GUN";

                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 7; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i + 1)));
                        _obj = Instantiate(gunListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        GunListPrefab temp = _obj.GetComponent<GunListPrefab>();
                        temp.gunName.text = StoreJson.Instance.SubMachineGunList[i].GunName;
                        temp.gunImage.sprite = subMachineGunSprite[i];
                        temp.originalGunNo = i;
                        temp.gunType = 3;
                        // Rows 0-2 map to gunNo 1, 8 and 11.
                        if (i == 0)
                        {
                            temp.gunNo = 1;
                        }
                        else if (i == 1)
                        {
                            temp.gunNo = 8;
                        }
                        else if (i == 2)
                        {
                            temp.gunNo = 11;
                        }
                        else
                        {
                            temp.gunNo = 100;
                        }
                        temp.gunCount.text = (StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 0)).ToString();
                        temp.CallFromLoadout(loadoutScript);
                        if (allSMs._iSmDetails[SMNo].currentGunIndex == 1 && i == 0)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else if (allSMs._iSmDetails[SMNo].currentGunIndex == 8 && i == 1 || allSMs._iSmDetails[SMNo].currentGunIndex == 11 && i == 2)
                        {
                            temp.equipedObj.SetActive(true);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }

                        else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 0)))
                        {
                            OutofStockFn(3, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                        else
                        {
                            homeUICtrl.blockSwipeArea(true);
                        }
                        // The final >= test applies to every sub machine gun row, as in the other
                        // gun lists.
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 0)))
                        {
                            OutofStockFn(3, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }
                
                }
                
                // Empty-slot helper, called with sub machine gun type code 3.
                emptyGunListFn(3);
                break;

            // Type 14 switches to the weapon tab. It shows the weapon pop-up and the first info
            // page with its button, hides the equipment pop-up and its lists, and fires the infoin
            // trigger on infoPopUp after its object has been activated.
            case 14:
                
                SmHealthUpdates();
                soundPlayFn(0);
                weaponMainPopUp.SetActive(true);
                equipmentPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(true);
                infoPopUp1Btn.SetActive(true);
                infoPopUp2Btn.SetActive(false);
                infoPopUp2.SetActive(false);
                infoPopUp1.SetActive(true);
                armorListPopUp.SetActive(false);
                helmetlistPopUp.SetActive(false);
                infoPopUp.SetTrigger("infoin");
                othersPopUP.SetActive(false);
                // The two tab buttons swap tints: the active tab gets white at alpha 103 and the
                // inactive one dark grey (39,39,39) at alpha 200. Type 16 applies the reverse.
                weaponBtn.color = new Color32(255, 255, 255, 103);
                equipmentBtn.color = new Color32(39, 39, 39, 200);
                gunListPopUp.SetActive(false);
                WeaponBtnClick();
                break;

            

            // Type 15 returns from a gun list to the weapon pop-up. It leaves the built rows in
            // place; they are destroyed the next time any list is opened.
            case 15:
                
                soundPlayFn(0);
                weaponPopUp.SetActive(true);
                gunListPopUp.SetActive(false);
                break;

            // Type 16 switches to the equipment tab, running tutorial action 11 at tutorial level
            // 5. It then fills the equipped-item slots from the current index fields. Each index
            // is 1-based, with 0 meaning nothing equipped, and a value n shows sprite n - 1. For
            // example, currentHelmetIndex 2 shows helmetSprite[1] and enables the helmet marker.
            case 16:
                if (PlayerPrefs.GetInt("ttLevel") == 5)
                {
                    TutorialActions(11);
                }
                SmHealthUpdates();
                soundPlayFn(0);
                weaponMainPopUp.SetActive(false);
                equipmentPopUp.SetActive(true);
                weaponBtn.color = new Color32(39, 39, 39, 200);
                equipmentBtn.color = new Color32(255, 255, 255, 103);
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(false);
                helmetlistPopUp.SetActive(false);
                othersPopUP.SetActive(false);
                itemselecedFn(100);
                // Empty slots take placeholder sprites from emptySquadItems: entry 0 for armour, 2
                // for helmet, 4 for mask and 1 for grenade, so that array needs at least five
                // entries.
                if (currentArmorIndex > 0)
                {
                    aromourEquipedImg.sprite = armourSprite[currentArmorIndex - 1];
                    aromourEquipedObj.SetActive(true);
                }
                else
                {
                    aromourEquipedImg.sprite = emptySquadItems[0];
                    aromourEquipedObj.SetActive(false);
                }
                if (currentHelmetIndex > 0)
                {
                    helmetEquipedObj.SetActive(true);
                    helmetEquipedImg.sprite = helmetSprite[currentHelmetIndex - 1];
                }
                else
                {
                    helmetEquipedImg.sprite = emptySquadItems[2];
                    helmetEquipedObj.SetActive(false);
                }
                if (currentMaskIndex > 0)
                {
                    maskEquipedObj.SetActive(true);
                    maskEquipedImg.sprite = maskSprite[currentMaskIndex - 1];
                }
                else
                {
                    maskEquipedImg.sprite = emptySquadItems[4];
                    maskEquipedObj.SetActive(false);
                }
                if (currentGrenadeIndex > 0)
                {
                    grenadeEquipedObj.SetActive(true);
                    grenadeEquipedImg.sprite = grenadeSprite[currentGrenadeIndex - 1];
                }
                else
                {
                    grenadeEquipedImg.sprite = emptySquadItems[1];
                    grenadeEquipedObj.SetActive(false);
                }

                // The shared other slot starts hidden with the first bayonet sprite and the CQC
                // label. The pistol check and then the bayonet check overwrite it, so a set
                // bayonet wins over a set pistol. For example, pistol 2 with bayonet 0 shows
                // pistolSprite[1], and pistol 2 with bayonet 1 shows byonetSprite[0].
                otherEquipedObj.SetActive(false);
                otherEquipedImg.sprite = byonetSprite[0];
                otherEquipedText.text = "CQC";
                if (currentPistolIndex > 0)
                {
                    otherEquipedObj.SetActive(true);
                    otherEquipedText.text = "CQC";
                    otherEquipedImg.sprite = pistolSprite[currentPistolIndex - 1];
                }
                else
                {
                    // With no pistol the image falls back to pistolSprite[3] while the object
                    // stays hidden, so pistolSprite needs at least four entries.
                    otherEquipedImg.sprite = pistolSprite[3];
                }
                if (currentBayonetIndex > 0)
                {
                    otherEquipedText.text = "CQC";
                    otherEquipedObj.SetActive(true);
                    otherEquipedImg.sprite = byonetSprite[currentBayonetIndex - 1];
                }
                else
                {
                    // This is reached only when no bayonet is set. If no pistol is set either, the
                    // image is set to pistolSprite[3] again and the object stays hidden.
                    if(currentPistolIndex == 0)
                    {
                        otherEquipedImg.sprite = pistolSprite[3];
                    }
                }
                break;
            // Type 17 opens the armour list. Equipment lists follow the gun-list order but differ
            // in four ways: they build EquipmentListPrefab rows on their own content object, they
            // step the height by 1073, they mark stock with OutofStockEquipFn, and they use armour
            // type code 10.
            case 17:
                SmHealthUpdates();
                soundPlayFn(0);
                armorListPopUp.SetActive(true);
                ewuipmentText.text = "ARMOUR";
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(false);
                helmetlistPopUp.SetActive(false);
                itemselecedFn(0);
                tempGunCount = 0;
                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                // Only four ARMOR rows are scanned, so armourSprite needs four entries.
                for (int i = 0; i < 4; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        // The height again follows the row index. With row 3 owned, the content
                        // becomes 500 + 1073 × 4 = 4792.
                        contentEquipMentSize.sizeDelta = new Vector2(contentEquipMentSize.sizeDelta.x, 500 + (1073 * (i + 1)));
                        _obj = Instantiate(armorListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentEquipmentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        EquipmentListPrefab temp = _obj.GetComponent<EquipmentListPrefab>();
                        temp.equipName.text = "ARMOUR";
                        temp.equipImage.sprite = armourSprite[i];
                        temp.equipType = 10;
                        temp.equipNo = i;
                        temp.CallFromLoadout(loadoutScript);
                        temp.equipCount.text = (StoreDataBase.Instance.getUserDetilas("ARMOR", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("ARMOR", i, 0)).ToString();

                        // equipItemValues[2] holds the squad mate's armour as a 1-based value,
                        // with 0 meaning none. When it is set, the row at value - 1 is marked
                        // equipped and hides equipMentEquipBtn; for example, value 3 marks row 2.
                        // Every other row, or every row when the value is 0, goes to the equality
                        // stock test.
                        if (allSMs._iSmDetails[SMNo].equipItemValues[2] > 0)
                        {
                            if (allSMs._iSmDetails[SMNo].equipItemValues[2] - 1 == i)
                            {
                                temp.equipedObj.SetActive(true);
                                equipMentEquipBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 0)))
                            {
                                OutofStockEquipFn(10, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        else
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 0)))
                            {
                                OutofStockEquipFn(10, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        // The closing >= test runs for every armour row, equipped or not.
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("ARMOR", i, 0)))
                        {
                            OutofStockEquipFn(10, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }

                }
                // Empty-slot helper, called with armour type code 10.
                emptyArmorListFn(10); //empty slot
                break;
            // Type 18 closes the armour list and hides the equipment equip button. It passes
            // itemselecedFn the same 100 that type 16 passes when entering the equipment tab.
            case 18:
                soundPlayFn(0);
                armorListPopUp.SetActive(false);
                equipMentEquipBtn.SetActive(false);
                itemselecedFn(100);
                break;
            case 19:
                break;
            // Type 20 opens the helmet list in the shared helmet pop-up, first running tutorial
            // action 12 at tutorial level 5. Types 22 and 23 reuse the same pop-up, prefab and
            // content object, changing only the heading, sprites, source rows, type code and
            // equipped slot.
            case 20:
                if (PlayerPrefs.GetInt("ttLevel") == 5)
                {
                    TutorialActions(12);
                }
                soundPlayFn(0);
                helmetlistPopUp.SetActive(true);
                helmetlistheadline.text = "HELMET";
                itemselecedFn(1);
                armorListPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(false);
                EqipeBtn.SetActive(false);
                tempGunCount = 0;
                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 4; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentHelmetSize.sizeDelta = new Vector2(contentHelmetSize.sizeDelta.x, 500 + (1073 * (i + 1)));
                        _obj = Instantiate(helmetListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentHelmetObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        EquipmentListPrefab temp = _obj.GetComponent<EquipmentListPrefab>();
                        temp.equipName.text = "HELMET";
                        temp.equipImage.sprite = helmetSprite[i];
                        temp.equipType = 11;
                        temp.equipNo = i;
                        temp.CallFromLoadout(loadoutScript);
                        temp.equipCount.text = (StoreDataBase.Instance.getUserDetilas("HELMET", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("HELMET", i, 0)).ToString();
                        
                        // equipItemValues[3] is the helmet slot, read the same 1-based way as the
                        // armour slot.
                        if (allSMs._iSmDetails[SMNo].equipItemValues[3] > 0)
                        {
                            if (allSMs._iSmDetails[SMNo].equipItemValues[3] - 1 == i)
                            {
                                temp.equipedObj.SetActive(true);
                                equipMentEquipBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 0)))
                            {
                                OutofStockEquipFn(11, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        else
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 0)))
                            {
                                OutofStockEquipFn(11, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        // The closing >= test again covers every helmet row, equipped or not.
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("HELMET", i, 0)))
                        {
                            OutofStockEquipFn(11, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }

                }
                // Empty-slot helper, called with helmet type code 11.
                emptyArmorListFn(11); //empty slot	

                break;
            // Type 21 closes the shared helmet pop-up, whichever of helmet, mask or grenade it was
            // showing, and passes the same 100 selection code as type 18.
            case 21:
                soundPlayFn(0);
                helmetlistPopUp.SetActive(false);
                equipMentEquipBtn.SetActive(false);
                itemselecedFn(100);
                break;

            // Type 22 fills the shared pop-up with masks, using type code 12 and reading the
            // equipped mask from equipItemValues[4].
            case 22:
                soundPlayFn(0);
                helmetlistPopUp.SetActive(true);
                helmetlistheadline.text = "MASK";
                itemselecedFn(2);
                armorListPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(false);
                EqipeBtn.SetActive(false);
                tempGunCount = 0;
                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 4; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentHelmetSize.sizeDelta = new Vector2(contentHelmetSize.sizeDelta.x, 500 + (1073 * (i + 1)));
                        _obj = Instantiate(helmetListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentHelmetObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        EquipmentListPrefab temp = _obj.GetComponent<EquipmentListPrefab>();
                        temp.equipName.text = "MASK";
                        temp.equipImage.sprite = maskSprite[i];
                        temp.equipType = 12;
                        temp.equipNo = i;
                        temp.CallFromLoadout(loadoutScript);
                        temp.equipCount.text = (StoreDataBase.Instance.getUserDetilas("MASK", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("MASK", i, 0)).ToString();
                        
                        if (allSMs._iSmDetails[SMNo].equipItemValues[4] > 0)
                        {
                            if (allSMs._iSmDetails[SMNo].equipItemValues[4] - 1 == i)
                            {
                                temp.equipedObj.SetActive(true);
                                equipMentEquipBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 0)))
                            {
                                OutofStockEquipFn(12, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        else
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 0)))
                            {
                                OutofStockEquipFn(12, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MASK", i, 0)))
                        {
                            OutofStockEquipFn(12, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }

                }
                // Empty-slot helper, called with mask type code 12.
                emptyArmorListFn(12); //empty slot	
         
                break;
            // Type 23 fills the shared pop-up with grenades, using type code 13 and slot
            // equipItemValues[5]. At tutorial level 4 it first runs tutorial action 8, and unlike
            // the helmet and mask cases it also hides the others pop-up.
            case 23:
                if (PlayerPrefs.GetInt("ttLevel") == 4)
                {
                    TutorialActions(8);
                }
                soundPlayFn(0);
                helmetlistPopUp.SetActive(true);
                helmetlistheadline.text = "GRENADE";
                itemselecedFn(5);
                armorListPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                gunListPopUp.SetActive(false);
                EqipeBtn.SetActive(false);
                othersPopUP.SetActive(false);
                tempGunCount = 0;
                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 4; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentHelmetSize.sizeDelta = new Vector2(contentHelmetSize.sizeDelta.x, 500 + (1073 * (i + 1)));
                        _obj = Instantiate(helmetListPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentHelmetObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        EquipmentListPrefab temp = _obj.GetComponent<EquipmentListPrefab>();
                        temp.equipName.text = "GRENADE";
                        temp.equipImage.sprite = grenadeSprite[i];
                        temp.equipType = 13;
                        temp.equipNo = i;
                        temp.CallFromLoadout(loadoutScript);
                        temp.equipCount.text = (StoreDataBase.Instance.getUserDetilas("GRENADE", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("GRENADE", i, 0)).ToString();
                        
                        if (allSMs._iSmDetails[SMNo].equipItemValues[5] > 0)
                        {
                            if (allSMs._iSmDetails[SMNo].equipItemValues[5] - 1 == i)
                            {
                                temp.equipedObj.SetActive(true);
                                equipMentEquipBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 0)))
                            {
                                OutofStockEquipFn(13, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        else
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 0)))
                            {
                                OutofStockEquipFn(13, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {

                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("GRENADE", i, 0)))
                        {
                            OutofStockEquipFn(13, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }

                    }

                }
                // Empty-slot helper, called with grenade type code 13.
                emptyArmorListFn(13); //empty slot	

                break;
            // Type 24 lists pistols inside the gun-list pop-up and its content object. The
            // pistolGunPrefab rows are driven as EquipmentListPrefab with type code 2, so the
            // out-of-stock and empty-slot handling is the equipment version rather than the gun
            // version.
            case 24:
                soundPlayFn(0);
                helmetlistPopUp.SetActive(false);
                itemselecedFn(4);
                armorListPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                EqipeBtn.SetActive(false);
                gunListPopUp.SetActive(true);
                othersPopUP.SetActive(false);
                gunlistHeadLineText.text = "PISTOL";
                tempGunCount = 0;
                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                // Eight PISTOLGUNS rows are scanned. Names come from StoreJson's PistolGunList,
                // and the equipped pistol is read from equipItemValues[6].
                for (int i = 0; i < 8; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        // Pistol rows use the gun-list step of 334 rather than the equipment step
                        // of 1073, because they sit in the gun-list content object.
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i + 1)));
                        _obj = Instantiate(pistolGunPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        EquipmentListPrefab temp = _obj.GetComponent<EquipmentListPrefab>();
                        temp.equipName.text = StoreJson.Instance.PistolGunList[i].GunName;
                        temp.equipImage.sprite = pistolSprite[i];
                        temp.equipType = 2;
                        temp.equipNo = i;
                        temp.CallFromLoadout(loadoutScript);
                        temp.equipCount.text = (StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 0)).ToString();

                        if (allSMs._iSmDetails[SMNo].equipItemValues[6] > 0)
                        {
                            if (allSMs._iSmDetails[SMNo].equipItemValues[6] - 1 == i)
                            {
                                temp.equipedObj.SetActive(true);
                                equipMentEquipBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 0)))
                            {
                                OutofStockEquipFn(2, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        else
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 0)))
                            {
                                OutofStockEquipFn(2, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 0)))
                        {
                            OutofStockEquipFn(2, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }

                }
                emptyArmorListFn(2); //empty slot	

                break;
            // Type 25 does the same for OTHERS rows 0 to 3 with type code 14. Every row is
            // labelled BAYONET, and the equipped item is read from equipItemValues[7].
            case 25:
                soundPlayFn(0);
                helmetlistPopUp.SetActive(false);
                itemselecedFn(4);
                armorListPopUp.SetActive(false);
                infoPopUp.gameObject.SetActive(false);
                weaponPopUp.SetActive(false);
                EqipeBtn.SetActive(false);
                gunListPopUp.SetActive(true);
                othersPopUP.SetActive(false);
                gunlistHeadLineText.text = "OTHER";
                tempGunCount = 0;
                for (int f = 0; f < gunTempObj.Count; f++)
                {

                    Destroy(gunTempObj[f]);
                }
                for (int i = 0; i < 4; i++)
                {
                    if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 0)) >= 1)
                    {
                        tempGunCount += 1;
                        contentSize.sizeDelta = new Vector2(contentSize.sizeDelta.x, 500 + (334 * (i + 1)));
                        _obj = Instantiate(pistolGunPrefab);
                        gunTempObj.Add(_obj);
                        _obj.transform.parent = contentObj.transform;
                        _obj.transform.localScale = new Vector3(1f, 1f, 1f);
                        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0f);
                        EquipmentListPrefab temp = _obj.GetComponent<EquipmentListPrefab>();
                        temp.equipName.text = "BAYONET";
                        temp.equipImage.sprite = byonetSprite[i];
                        temp.equipType = 14;
                        temp.equipNo = i;
                        temp.CallFromLoadout(loadoutScript);
                        temp.equipCount.text = (StoreDataBase.Instance.getUserDetilas("OTHERS", i, 1)).ToString() + " /" + (StoreDataBase.Instance.getUserDetilas("OTHERS", i, 0)).ToString();
                        if (allSMs._iSmDetails[SMNo].equipItemValues[7] > 0)
                        {
                            if (allSMs._iSmDetails[SMNo].equipItemValues[7] - 1 == i)
                            {
                                temp.equipedObj.SetActive(true);
                                equipMentEquipBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 0)))
                            {
                                OutofStockEquipFn(14, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        else
                        {
                            if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 1)) == System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 0)))
                            {
                                OutofStockEquipFn(14, _obj);
                                EqipeBtn.SetActive(false);
                                homeUICtrl.blockSwipeArea(false);
                            }
                            else
                            {
                                homeUICtrl.blockSwipeArea(true);
                            }
                        }
                        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 1)) >= System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("OTHERS", i, 0)))
                        {
                            OutofStockEquipFn(14, _obj);
                            EqipeBtn.SetActive(false);
                            homeUICtrl.blockSwipeArea(false);
                        }
                    }

                }
                // Empty-slot helper, called with type code 14.
                emptyArmorListFn(14); //empty slot	

                break;

            // Types 30 and 31 switch between the two info pages. Each case shows one page with its
            // button and hides the other page and button.
            case 30:
                infoPopUp1Btn.SetActive(false);
                infoPopUp2Btn.SetActive(true);
                infoPopUp2.SetActive(true);
                infoPopUp1.SetActive(false);
                break;
            case 31:
                infoPopUp1Btn.SetActive(true);
                infoPopUp2Btn.SetActive(false);
                infoPopUp2.SetActive(false);
                infoPopUp1.SetActive(true);
                break;
            // Type 101 resets squad health for the number held in TempSquadNo rather than SMNo, so
            // TempSquadNo must be set before this code is sent.
            case 101:
                ResetSquadHealth(TempSquadNo);
                break;
        }

        
    }
}
