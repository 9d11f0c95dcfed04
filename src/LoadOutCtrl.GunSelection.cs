/*
 * Fills the loadout panel for one squad member and switches the 3D gun and knife models shown at
 * that member's position. SMClick is the entry point. It reads the member's SMValue, stores SMNo
 * and smTempPos in shared fields and sets the primary-gun browsing numbers, then calls
 * WeaponBtnClick for the gun sprite, name and arrows, SquadmateClick, and SMGunSelection for the
 * models. TempSMGunSelection previews another gun at the same smTempPos while the player browses,
 * and SMSit uses smTempPos to close the canvas that SMClick opened and to bring back the main
 * buttons. ChangePerksDetails rewrites the saved perk counts and then the defence item counts
 * through gameInData, one after the other.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;

public partial class LoadOutCtrl : ZWarAnalytics
{
    /// <summary>
    /// Shows the equipped member's primary weapon and sets the carousel arrows. It reads
    /// PrimaryGunEquipNo, PrimaryGunSelctionNo, PrimaryGunBuyNo and SMNo, so SMClick must set all
    /// four before calling it.
    /// </summary>
    void WeaponBtnClick()
    {
        // The right arrow hides at the last browsable slot. With PrimaryGunBuyNo at 4, as SMClick
        // sets it, that happens when the selection is 3 or the equipped index equals 4.
        if (PrimaryGunEquipNo == PrimaryGunBuyNo || PrimaryGunSelctionNo == PrimaryGunBuyNo - 1)
        {
            // Example: with an equipped index of 2 and a selection of 3, the second test matches
            // because 3 equals 4 - 1, so the arrow hides even though the equipped index is not the
            // last one.
            PrimaryRightArrow.SetActive(false);
        }
        else
        {
            // Example: with an equipped index of 1 and a selection of 2, neither 1 == 4 nor 2 == 3
            // holds, so the arrow stays visible.
            PrimaryRightArrow.SetActive(true);
        }

        // The left arrow hides when either the equipped index or the current selection is the
        // first slot, 0.
        if (PrimaryGunEquipNo == 0 || PrimaryGunSelctionNo == 0)
        {
            // Either condition is enough. An equipped index of 0 with a selection of 2 still hides
            // the left arrow, the mirror of the right-arrow test above.
            PrimaryLeftArrow.SetActive(false);
        }
        else
        {
            // Reached only when both the equipped index and the selection are nonzero.
            PrimaryLeftArrow.SetActive(true);
        }

        // The secondary slot is always set to the first SecondaryGunImage entry here. It is not
        // read from the member's saved data.
        SecondaryGunImg.sprite = SecondaryGunImage[0];
        // The equip button hides and the equipped label shows, because the gun displayed at this
        // point is the one the member already carries rather than a browsed one.
        EqipeBtn.SetActive(false);
        EquippedText.SetActive(true);

        // Unblocks swiping so the player can scroll the weapon carousel in this panel.
        homeUICtrl.blockSwipeArea(false);

        // The saved gun index picks both the sprite and the display name. Indexes 0 to 3 use
        // PrimaryGunImage; from 4 on, the sprite comes from a per-category array, so each array
        // must be long enough for the element used here. Any index outside 0 to 13 leaves the
        // previous sprite and name on screen.
        switch (Convert.ToInt32(allSMs._iSmDetails[SMNo].currentGunIndex))
        {
            // In cases 0 to 3 the PrimaryGunImage element matches the gun index one to one, so
            // that array needs at least four entries.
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
                // From here the array element no longer follows the gun index. Gun 4 takes
                // ShotGunSprite[0] and gun 12 takes ShotGunSprite[1], so both shotguns draw from
                // one array.
                PrimaryGunImg.sprite = ShotGunSprite[0];
                    PrimaryGunName.text = "WINCHESTER";
                break;
            case 5:
                // Guns 5 and 6 take elements 1 and 2 of semiRiffileGunSprite, so that array needs
                // at least three entries. This switch does not read element 0.
                PrimaryGunImg.sprite = semiRiffileGunSprite[1];
                PrimaryGunName.text = "HOWELL AUTOMATIC";

                break;
            case 6:
                PrimaryGunImg.sprite = semiRiffileGunSprite[2];
                PrimaryGunName.text = "HOUT ROSS";
                break;
            case 7:
                // RiffileSprite supplies guns 7 and 13 through elements 2 and 3, so it needs at
                // least four entries.
                PrimaryGunImg.sprite = RiffileSprite[2];
                PrimaryGunName.text = "MOSIN-NAGANT 1891";
                break;
            case 8:
                // subMachineGunSprite supplies guns 8 and 11 through elements 1 and 2.
                PrimaryGunImg.sprite = subMachineGunSprite[1];
                PrimaryGunName.text = "HELGRIEGAL";
                break;
            case 9:
                // lightMachineGunSprite supplies guns 9 and 10 through elements 0 and 1.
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


    }

	// Click one SM to open a Panel to modify it
	public void SMClick(int Type)
    {

        // Hides the four main menu buttons while the panel is open. SMSit shows them again, so
        // both loops must use the same count.
        backBtn.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            mainUIBtns[i].SetActive(false);
        }

        // Refreshes health values before the panel is filled.
        SmHealthUpdates();

        // Type is an index into SquadList, not into the saved member data. The data index comes
        // from the SMValue component's sMIndex below.
        SMValue smData;
        // Each SquadList entry must carry an SMValue, because both the data index and the
        // on-screen position are read from it.
        smData = SquadList[Type].GetComponent<SMValue>();

        // Tutorial levels 3, 4 and 5 each have their own step. Any other level, including the
        // default 0 when the key is unset, skips the tutorial.
        if (PlayerPrefs.GetInt("ttLevel") == 3)
        {
            // Level 3 hands its step to TutorialActions with argument 1, while levels 4 and 5
            // handle their popups inline.
            TutorialActions(1);
        }
        else if(PlayerPrefs.GetInt("ttLevel") == 4)
        {
            // Levels 4 and 5 both hide ttObjects[6] and differ only in which tutorialPopUp they
            // show, element 4 or element 6.
            homeUICtrl.ttObjects[6].SetActive(false);
            tutorialPopUp[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("ttLevel") == 5)
        {
            homeUICtrl.ttObjects[6].SetActive(false);
            tutorialPopUp[6].SetActive(true);
        }

        // SMNo and smTempPos must be set here, before the calls below. SMSit later uses smTempPos
        // to close the same canvas.
        SMNo = smData.sMIndex;
        smTempPos = smData.sMPos;
        // Both member windows open before the calls further down fill in their content.
        SquadMateWindow.SetActive(true);
        rightSquadMateWindow.SetActive(true);
        // Fixes the browsable primary range at 4, so WeaponBtnClick treats index 3 as the last
        // slot.
        PrimaryGunBuyNo = 4;
        // Browsing starts on the gun that is already equipped.
        PrimaryGunEquipNo = allSMs._iSmDetails[SMNo].currentGunIndex;
        // The selection starts equal to the equipped index, so WeaponBtnClick sees matching
        // values. For an equipped gun 3 both values are 3, and the right arrow hides because 3
        // equals PrimaryGunBuyNo - 1.
        PrimaryGunSelctionNo = PrimaryGunEquipNo;

        // Shows only the selected member's canvas. sMPos must be in 0 to 7 to match the eight
        // canvases.
        for(int i = 0; i < 8; i++)
        {
            // All eight canvases are hidden first, so a canvas left open for another member cannot
            // stay visible next to the new one.
            SMUICanavas[i].SetActive(false);
        }

        // Indexed by sMPos, the same value just stored in smTempPos. SMSit therefore hides this
        // exact canvas.
        SMUICanavas[smData.sMPos].SetActive(true);
        SMBtnTab.SetActive(true);
        // The weapon popup opens and the equipment popup closes, which matches the tab colours set
        // just below.
        weaponMainPopUp.SetActive(true);
        equipmentPopUp.SetActive(false);

        // Shows the Weapon tab as active and the Equipment tab as dimmed, since the weapon popup
        // is the one shown.
        weaponBtn.color = new Color32(255, 255, 255, 103);
        // The weapon tab is white at alpha 103 out of 255, and the equipment tab is dark grey at
        // alpha 200.
        equipmentBtn.color = new Color32(39, 39, 39, 200);

        // The armor and helmet lists are closed so the panel always opens on the weapon view,
        // whichever list was open when it was last closed.
        armorListPopUp.SetActive(false);
        helmetlistPopUp.SetActive(false);


        // Must follow the SMNo and gun-number assignments above.
        WeaponBtnClick();

        // SquadmateClick receives the data index, the same value now held in SMNo.
        SquadmateClick(smData.sMIndex);

        // Shows the equipped gun model at the member's position.
        SMGunSelection(smData.sMIndex, smTempPos);

        /* grenade select*/
        if (currentGrenadeIndex > 0)
        {
            // currentGrenadeIndex is 1-based, where 0 means none. A value of n shows
            // grenadeSprite[n - 1], so grenadeSprite needs as many entries as the largest index.
            // This index, like the pistol and bayonet indexes below, is a class field that SMClick
            // reads as it stands rather than loading from the member's data.
            grenadeEquipedObj.SetActive(true);
            grenadeEquipedImg.sprite = grenadeSprite[currentGrenadeIndex - 1];
        }
        else
        {
            // When no grenade is set, the slot shows emptySquadItems[1] and its object hides. The
            // close-combat slot uses element 3 of the same array for its empty look.
            grenadeEquipedImg.sprite = emptySquadItems[1];
            grenadeEquipedObj.SetActive(false);
        }

        /* other weapon select*/

        otherEquipedObj.SetActive(false);
        // Starts from the empty close-combat state. The pistol and bayonet checks below then
        // override it.
        otherEquipedText.text = "CQC";
        otherEquipedImg.sprite = byonetSprite[0];

        // The pistol index is 1-based like the grenade index: a value of 1 shows pistolSprite[0].
        if (currentPistolIndex > 0)
        {
            // Example: pistol 2 with bayonet 0 shows pistolSprite[1]. The later else-if then
            // leaves it in place, because the pistol index is not 0.
            otherEquipedObj.SetActive(true);
            otherEquipedText.text = "CQC";
            otherEquipedImg.sprite = pistolSprite[currentPistolIndex - 1];
        }
        else
        {
            // emptySquadItems[3] is the empty look of the close-combat slot. otherEquipedObj stays
            // hidden from the reset above unless the bayonet check turns it on.
            otherEquipedImg.sprite = emptySquadItems[3];
        }

        // The bayonet is checked after the pistol, so when both are above 0 the bayonet sprite
        // wins. The else-if keeps the pistol sprite when only the pistol is set.
        if (currentBayonetIndex > 0)
        {
            // Example: pistol 1 with bayonet 2 first shows pistolSprite[0], then replaces it here
            // with byonetSprite[1].
            otherEquipedObj.SetActive(true);
            otherEquipedText.text = "CQC";
            otherEquipedImg.sprite = byonetSprite[currentBayonetIndex - 1];
        }
        else if (currentPistolIndex == 0)
        {
            // Reached only when both the pistol and bayonet indexes are 0 or less, and it sets the
            // same empty sprite as the pistol's else branch.
            otherEquipedImg.sprite = emptySquadItems[3];
        }

        // Runs last so that item selection 3 is applied after every slot above has been filled in.
        itemselecedFn(3);
    }

    /// <summary>
    /// Previews a gun model at smTempPos while browsing. Every case from 0 to 13 switches all
    /// fourteen models. Knife models are not changed here.
    /// </summary>
    void TempSMGunSelection(int Type)
    {
        // The change animation starts before the models are swapped, using the same position and
        // gun index.
        homeUICtrl.SquadGunChangeAnim(smTempPos, Type);
        // Type uses the same 0 to 13 numbering as currentGunIndex. Every gun array is indexed with
        // smTempPos, so SMClick must have run for this member first. Any Type outside 0 to 13
        // still plays the animation above but leaves the models unchanged.
        switch (Type)
        {
            case 0:
                SMLFGun[smTempPos].SetActive(true);
                // Cases 0 to 4 set the five early models inline and call HideTempLaterGuns for the
                // nine later ones. Where that call sits among the SetActive lines does not matter,
                // because each line touches a different model.
                HideTempLaterGuns();
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);
                break;
            case 1:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(true);
                HideTempLaterGuns();
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);
                break;
            case 2:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(true);
                HideTempLaterGuns();
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);
                break;
            case 3:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(true);
                HideTempLaterGuns();
                SMWnGun[smTempPos].SetActive(false);
                break;
            case 4:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(true);
                HideTempLaterGuns();
                break;
            case 5:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                // Cases 5 to 13 set all fourteen models inline instead of calling
                // HideTempLaterGuns, with exactly one model turned on per case.
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(true);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;
            case 6:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(true);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;
            case 7:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(true);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;



            case 8:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(true);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;
            case 9:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(true);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;
            case 10:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(true);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;
            case 11:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(true);
                SMRemmingtion[smTempPos].SetActive(false);
                break;
            case 12:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(false);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(true);
                break;
            case 13:
                SMLFGun[smTempPos].SetActive(false);
                SMFHGun[smTempPos].SetActive(false);
                SMMPGun[smTempPos].SetActive(false);
                SMMUERGun[smTempPos].SetActive(false);
                SMWnGun[smTempPos].SetActive(false);

                SMHelgriegal[smTempPos].SetActive(false);
                SMSpringfield[smTempPos].SetActive(true);
                SMMosin[smTempPos].SetActive(false);
                SMHowell[smTempPos].SetActive(false);
                SMSHoutRoss[smTempPos].SetActive(false);
                SMChauchat[smTempPos].SetActive(false);
                SMBurton[smTempPos].SetActive(false);
                SMBeretta[smTempPos].SetActive(false);
                SMRemmingtion[smTempPos].SetActive(false);
                break;

        }
    }

    /// <summary>
    /// Hides the nine models for guns 5 to 13 at smTempPos and leaves the five early models to the
    /// caller. It reads the smTempPos field rather than taking a position, so it matches
    /// TempSMGunSelection and not SMGunSelection, which works on poss.
    /// </summary>
    private void HideTempLaterGuns()
    {
        SMHelgriegal[smTempPos].SetActive(false);
        SMSpringfield[smTempPos].SetActive(false);
        SMMosin[smTempPos].SetActive(false);
        SMHowell[smTempPos].SetActive(false);
        SMSHoutRoss[smTempPos].SetActive(false);
        SMChauchat[smTempPos].SetActive(false);
        SMBurton[smTempPos].SetActive(false);
        SMBeretta[smTempPos].SetActive(false);
        SMRemmingtion[smTempPos].SetActive(false);
    }

    /// <summary>
    /// Shows the equipped gun and knife models for squad member Type at position poss. It also sets
    /// SMNo to Type, overwriting the value SMClick set.
    /// </summary>
    void SMGunSelection(int Type, int poss)
    {
        // A 0.01 second crossfade makes the switch to the store window almost instant.
        LoadOupPopUP.CrossFade(Animator.StringToHash("Base Layer.StoreWindow"), 0.01f);
        // Every later read of _iSmDetails in this method uses SMNo, so this assignment must come
        // first. From SMClick, Type is the same sMIndex already stored, so the value does not
        // change.
        SMNo = Type;

        // equipItemValues[7] drives both GunTypeSelected and the knife model: 0 gives type 0, and
        // any other value gives type 1. The knife is shown only when the value is exactly 1.
        if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 0)
        {
            // Example: an equipItemValues[7] of 2 gives GunTypeSelected 1 but no knife model,
            // because the knife checks in the switch test for exactly 1.
            GunTypeSelected = 0;
        }
        else
        {
            GunTypeSelected = 1;
        }

        // Every case from 0 to 13 turns on exactly one of the fourteen gun models at poss. An
        // index outside that range leaves the models as they were.
        switch (allSMs._iSmDetails[SMNo].currentGunIndex)
        {
            // Unlike TempSMGunSelection, each case here writes all fourteen models explicitly at
            // poss and then sets the knife that goes with that gun.
            case 0:
                SMLFGun[poss].SetActive(true);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);


                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                // Each gun uses one knife model: LFKnife for gun 0, MPKnife for guns 1 and 9, and
                // HFKnife for the rest. Only the knife that belongs to the current gun is
                // switched, so the knife of a previously shown gun type keeps its state.
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    LFKnife[poss].SetActive(true);
                }
                else
                {
                    LFKnife[poss].SetActive(false);
                }
                break;
            case 1:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(true);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);
                // Gun 1 shares MPKnife with gun 9. Both use the same index poss into that array.
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    MPKnife[poss].SetActive(true);
                }
                else
                {
                    MPKnife[poss].SetActive(false);
                }
                break;
            case 2:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(true);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    // HFKnife serves guns 2 to 8 and 10 to 13. Every one of these cases toggles
                    // HFKnife[poss] and none toggles LFKnife or MPKnife.
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 3:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(true);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 4:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(true);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;

            // Cases 5 to 13 turn on one of the later models and leave all five early models off,
            // which mirrors the first five cases.
            case 5:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(true);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 6:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(true);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 7:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(true);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 8:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(true);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 9:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                // Gun 9 is the only later gun that uses MPKnife instead of HFKnife.
                SMChauchat[poss].SetActive(true);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    MPKnife[poss].SetActive(true);
                }
                else
                {
                    MPKnife[poss].SetActive(false);
                }
                break;
            case 10:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(true);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 11:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(true);
                SMRemmingtion[poss].SetActive(false);
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 12:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(false);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(true);
                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
            case 13:
                SMLFGun[poss].SetActive(false);
                SMFHGun[poss].SetActive(false);
                SMMPGun[poss].SetActive(false);
                SMMUERGun[poss].SetActive(false);
                SMWnGun[poss].SetActive(false);

                SMHelgriegal[poss].SetActive(false);
                SMSpringfield[poss].SetActive(true);
                SMMosin[poss].SetActive(false);
                SMHowell[poss].SetActive(false);
                SMSHoutRoss[poss].SetActive(false);
                SMChauchat[poss].SetActive(false);
                SMBurton[poss].SetActive(false);
                SMBeretta[poss].SetActive(false);
                SMRemmingtion[poss].SetActive(false);

                if (allSMs._iSmDetails[SMNo].equipItemValues[7] == 1)
                {
                    HFKnife[poss].SetActive(true);
                }
                else
                {
                    HFKnife[poss].SetActive(false);
                }
                break;
        }
    }

    // click SM Exit window
    public void SMSit()
    {
        // Uses the smTempPos stored by the last SMClick, so it hides the one canvas that call
        // opened. The other seven were already hidden there.
        SMUICanavas[smTempPos].SetActive(false);
        backBtn.SetActive(false);
        // Uses the same count of four as SMClick, so each main button hidden on opening is shown
        // again.
        for (int i = 0; i < 4; i++)
        {
            mainUIBtns[i].SetActive(true);
        }

        // Plays the store window's exit state, the reverse of the crossfade in SMGunSelection.
        LoadOupPopUP.CrossFade(Animator.StringToHash("Base Layer.storeWindowOut"), 0.01f);
        // The equip button is hidden again so it does not stay visible after the panel closes.
        EqipeBtn.SetActive(false);
    }

    /// <summary>
    /// Resets the three perk counts in entry 0 to 3 each and saves them under slot 1. It then
    /// resets the defence items too, so one call restores both sets.
    /// </summary>
    void ChangePerksDetails()
    {
        // Loads the saved perks and changes only entry 0. The whole object is then written back,
        // so other entries keep their loaded values.
        PerksData perksData = gameInData.Loadperks();
        perksData._iPerksDetails[0].airStrikeCount = 3;
        perksData._iPerksDetails[0].fireHowitzerCount = 3;
        perksData._iPerksDetails[0].flareCount = 3;

        // Passes slot 1 to savePerksDetails. The defence reset called next saves under the same
        // slot.
        gameInData.savePerksDetails(1, perksData);
        // Runs after the perk save, so the perks are written before the defence items are loaded
        // and changed.
        changeDefenceItemDetails();
    }
    /// <summary>
    /// Loads the saved defence items, replaces the counts of entry 0 and saves the whole object
    /// back, leaving other entries as loaded.
    /// </summary>
    void changeDefenceItemDetails ()
    {
        // Replaces the whole count array of defence entry 0 with ten fixed starting values. All
        // are 10 except the fourth, which is 5, and the array length sets how many items get
        // counts.
        DefenceItemData defenceItemData = gameInData.LoadDefenceItem();        
        int[] temp = { 10, 10, 10, 5,10,10,10,10,10,10 };
        // The array reference is assigned, not filled element by element, so entry 0 ends up with
        // this ten-element array whatever length its old array had. Example: index 3 holds 5, and
        // indexes 0 to 2 and 4 to 9 hold 10.
        defenceItemData._defenceItemDetails[0].defenceItemCount = temp;
		// Saves under slot 1, the same slot the perk reset uses.
		gameInData.savedefenceItemDetails(1, defenceItemData);
    }
}
