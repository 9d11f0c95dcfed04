/*
 * Runs the armoury store screen. It reads balances and experience from PlayerPrefs, shows item
 * statistics from the lists on StoreJsonCtrl, and turns button presses, routed by integer code
 * through BtnAction, into purchases, upgrades, equips and navigation. Owned counts and upgrade
 * levels live in StoreDataBase rows that are read and written as strings, while the balances live
 * in the "warBonds" and "soverigns" keys and are mirrored in CashCount and GoldCount. The
 * "GunType" key picks the item category, so BuyPanelValueset and BuyPanelFn must record the
 * selection before the buy code runs. Tutorial progress moves through the "ttLevel" and "storeTut"
 * keys by way of TutorialActions.
 */
using LitJson;
using PlayFab;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

#region Google Analytics
using System.Collections.Generic;
#endregion

public class StoreUICtrl : ZWarAnalytics {
    public GameObject GunUpgradePanel, GunUpgradeBuyPanel, GunEquipPanel;
    /// <summary>
    /// Back-navigation state. Start and the back path set it to 4, and at 4 the back action leaves
    /// the store through BtnClick(0) while Escape opens the quit popup instead. BtnAction cases 0
    /// and 1 set it to 1 when the machine-gun ammo or coolant view opens. Cases 19 and 20 set it to
    /// 2 when the magazine or cooldown selection opens. Any value other than 4 makes the back
    /// action return to the gun list and reset it to 4.
    /// </summary>
    public int BackBtnType;
    public Text GunName, GunDescription, GunDamage, GunRateofFire, GunMagCapacity, GunReloadSpeed, GunAccuracy, GunRange, GunCoolDown;

    public Slider MagCapacitySlider, NextMagCapacitySlider, RecoilSlider, CoolDownSlider, NextCoolDownSlider, AccuracySlider, ReliabilitySlider, ReloadSpeedSlider, DamageSlider, RangeSlider, ROFSlider;

    public GameObject CoolDwonObj, ShieldOptionObj;

    public GameObject MagSelction, CoolDownSelction;
    public GameObject BuyPanel;
    public Text PriceText;
    /// <summary>
    /// Both fields are set by BuyPanelValueset and read by the upgrade purchase in BtnAction(12).
    /// SelectItemType 0 selects magazine capacity, and any other value selects cooldown.
    /// SelectItemNo is the upgrade level being bought: only levels 1 and 2 have a price. It is also
    /// the index into the upgrade value arrays when the preview slider is filled.
    /// </summary>
    int SelectItemNo, SelectItemType;
    [HideInInspector]
    public int SelectGunNo;
    public GameObject ModifiedOptionBox, AmmoBox, CoolantBox;
    public GameObject GunBuyBtn;
    public Text GunBuyBtnPrice;

    public Button BackBtn;

    public Text CashCountText, GoldCountText;

    /// <summary>
    /// Experience target for each level, indexed by the "xpLevel" PlayerPrefs value. There are 18
    /// entries, so only levels 0 to 17 can be looked up, and every level from index 7 upward shares
    /// the same target.
    /// </summary>
    int[] playerXP = new int[] { 200, 600, 1800, 3600, 7200, 12960, 20740, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880 };
    /// <summary>
    /// Cached copies of the "warBonds" (CashCount) and "soverigns" (GoldCount) PlayerPrefs values,
    /// loaded in Start. The buy case of BtnAction reloads both before comparing prices. The upgrade
    /// case compares against GoldCount as it stands and writes the result back to the key.
    /// </summary>
    public int CashCount, GoldCount, XpCount;

    public GameObject GunData;
    /// <summary>
    /// Save and load helper taken from the GunData object in Start; the squad, perk and gun detail
    /// saves all go through it.
    /// </summary>
    GameData gameData;

    CommonController CommonControlObject;

    /// <summary>
    /// Handed in through DataFromTableSMGun. The sub-machine-gun buy branches call OnEnable on it,
    /// so it has to be set before such a purchase runs.
    /// </summary>
    StoreSMGTable SMGTableGunScript;
    StoreRifleGuns TableRiffleGunScript;

    public GameObject DescriptionPopup;
    public Text DescriptionText;

    #region TUTORIAL
    public GameObject TotutorialPanel, TutGunClickBtn, TutGunBuyBtn, TutUpgradeBtn, TutUpgradearrorw, TutAmmoClickArrow;
    #endregion

    public GameObject UpgradeBuyBtn;

    public GameObject insufficientPopup;
    public Text insufficientText;

    /// <summary>
    /// Which currency ran short when the popup last opened: 0 is sovereigns and 1 is warbonds.
    /// insufficientPopupFn writes it, and insufficientBtnClick uses it to choose which currency
    /// page to open.
    /// </summary>
    int insufficientType;
    /// <summary>
    /// While true, the player has left the current category to buy currency. tempGunTypeSave keeps
    /// the "GunType" to restore, and tempInsufficientObj is the currency set object to hide when
    /// the back action returns.
    /// </summary>
    bool isInsufficientClick = false;
    int tempGunTypeSave;
    GameObject tempInsufficientObj;

    public GameObject soundObj;
    [HideInInspector]
    public AudioSource[] soundSourceList;

    public Slider playerXPSlider;
    public Text playerXpLevel, playerCurrentXpValue;

    public Text buyItemCountText;
    public GameObject itemCountPanel, UpgradeBtn, buyItemBuyBtn;

    /// <summary>
    /// buyItemAmount is the unit price passed to BuyPanelFn. buyItemCount is the quantity:
    /// BuyPanelFn resets it to 1, and BtnAction 24 and 25 change it. The buy case charges their
    /// product, so a unit price of 50 with a count of 3 charges 150.
    /// </summary>
    int buyItemAmount, buyItemCount = 1;
    public Button buyItemIncrementBtn;

    public Animator coinEffect, cashEffect, buyButtonEffect;

    public GameObject[] tutorialPopUp;

    /// <summary>
    /// Copied once from "GunType" in Start. BuyPanelFn uses it to decide whether opening the buy
    /// panel for a gun category (0 to 6) should also trigger the upgrade action.
    /// </summary>
    int selectedObjectType;

    /// <summary>
    /// Currency for the pending purchase, set by BuyPanelFn. The value 0 charges sovereigns and
    /// shows currencyImage[0]. Any other value charges warbonds and shows currencyImage[1].
    /// </summary>
    int CurrencyType;
    public Text insufficientPopupText;
    public Sprite[] currencyImage;
    public Image buyIconImage;

    /// <summary>
    /// Finds the scene's CommonController before any Start runs. Nearly every handler reaches the
    /// sub-category controller through it. It also collects the AudioSources on soundObj, of which
    /// index 0 is played as the click sound.
    /// </summary>
    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));
        soundSourceList = soundObj.GetComponents<AudioSource>();
    }

    /// <summary>
    /// Setup order matters here. Balances are loaded before HeaderUpdate, and gameData must be
    /// fetched before ResetSMHalth uses it. The tutorial step is then chosen from the saved
    /// tutorial keys.
    /// </summary>
    void Start()
    {
        // On screens wider than 2400 pixels, the detail popup is moved to x 250 and the two arrows
        // to x -160 and 160, keeping their current y.
        if (Screen.width > 2400)
        {
            gunDetailPopUp.transform.localPosition = new Vector3(250f, gunDetailPopUp.transform.localPosition.y, 0f);
            rightArrow.transform.localPosition = new Vector3(-160f, rightArrow.transform.localPosition.y, 0f);
            leftArrow.transform.localPosition = new Vector3(160f, leftArrow.transform.localPosition.y, 0f);
        }
        BackBtnType = 4;
        CashCount = PlayerPrefs.GetInt("warBonds");
        GoldCount = PlayerPrefs.GetInt("soverigns");
        XpCount = PlayerPrefs.GetInt("xp");
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
        HeaderUpdate();
        gameData = GunData.GetComponent<GameData>();

        // At ttLevel 2 the step depends on whether SUB_MACHINEGUNS row 0 is owned (column 0). With
        // none owned, step 0 points at the gun. With any owned, step 2 runs, which finishes that
        // stage and writes ttLevel 3.
        if (PlayerPrefs.GetInt("ttLevel") == 2)
        {
            if ((System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", 0, 0))) == 0)
            {
                TutorialActions(0);
            }
            else
            {
                TutorialActions(2);
                CommonControlObject.SubCategoryCtrl.iSTutorialActiveCount = 2;
            }
        }
        else if (PlayerPrefs.GetInt("ttLevel") == 3)
        {
            // At ttLevel 3, storeTut 0 shows popup 2 (step 9) and storeTut 1 shows popup 3 (step
            // 11), while storeTut 3 hides the tutorial panel. Any other storeTut value leaves the
            // panel as the scene set it.
            if (PlayerPrefs.GetInt("storeTut") == 0)
            {
                TutorialActions(9);
            }
            else if (PlayerPrefs.GetInt("storeTut") == 1)
            {
                TutorialActions(11);
            }
            else if (PlayerPrefs.GetInt("storeTut") == 3)
            {
                TutorialActions(1);
            }
        }
        else
        {
            TutorialActions(1);
        }
        // The XP bar is filled and the category snapshot is taken before the squad reset, which
        // rewrites squad data and returns items to the store tables.
        playerXpCalculation();
        selectedObjectType = PlayerPrefs.GetInt("GunType");
        ResetSMHalth();
    }

    /// <summary>
    /// Returns one unit of a squad item to the store table. Column 1 of the row is lowered by one
    /// without a lower bound. Column 0, which the buy code raises by the quantity bought, is
    /// lowered only while it is above zero. The cells are parsed with Convert.ToInt16, so text that
    /// is not numeric or lies outside the Int16 range throws.
    /// </summary>
    void ReleaseSquadItem(string table, int index)
    {
        int equippedCount = System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas(table, index, 1));
        StoreDataBase.Instance.editUserDetilas(table, index, 1, (equippedCount - 1).ToString());
        int ownedCount = System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas(table, index, 0));
        if (ownedCount > 0)
        {
            StoreDataBase.Instance.editUserDetilas(table, index, 0, (ownedCount - 1).ToString());
        }
    }

    /// <summary>
    /// Clears every squad entry whose otherValues[5] equals 4. It gives that entry's gun and
    /// equipment back through ReleaseSquadItem, restores default stats and saves the squad. The
    /// loop reads exactly 32 entries, so _iSmDetails must hold at least that many.
    /// </summary>
    void ResetSMHalth()
    {
        SquadData squadData = gameData.LoadSquad();
        string[] equipTables = new string[] { "ARMOR", "HELMET", "MASK", "GRENADE", "PISTOLGUNS", "OTHERS" };
        for (int i = 0; i < 32; i++)
        {
            // Only entries with status value 4 are processed; all others are left untouched.
            if (System.Convert.ToInt32(squadData._iSmDetails[i].otherValues[5]) != 4)
            {
                continue;
            }

            int gunIndex = 0;
            // Maps the stored gun index to a table row. The values 0, 8, 10 and 12 map to row 1, 2
            // maps to row 4, 6, 7 and 11 map to row 2, and 13 maps to row 3. Any other index stays
            // at row 0. For example, a currentGunIndex of 6 releases row 2.
            switch (System.Convert.ToInt32(squadData._iSmDetails[i].currentGunIndex))
            {
                case 0:
                case 8:
                case 10:
                case 12:
                    gunIndex = 1;
                    break;
                case 2:
                    gunIndex = 4;
                    break;
                case 6:
                case 7:
                case 11:
                    gunIndex = 2;
                    break;
                case 13:
                    gunIndex = 3;
                    break;
            }

            string gunTable = null;
            // The first equip value picks the gun table. Values 0, 1, 3, 4, 5 and 6 each name a
            // table. Any other value, such as 2, leaves gunTable null, and then no gun is
            // returned.
            switch (System.Convert.ToInt32(squadData._iSmDetails[i].equipItemValues[0]))
            {
                case 0:
                    gunTable = "RIFLEGUNS";
                    break;
                case 1:
                    gunTable = "MACHINEGUNS";
                    break;
                case 3:
                    gunTable = "SUB_MACHINEGUNS";
                    break;
                case 4:
                    gunTable = "SHOTGUNS";
                    break;
                case 5:
                    gunTable = "SEMIRIFLEGUNS";
                    break;
                case 6:
                    gunTable = "Light_MACHINEGUNS";
                    break;
            }
            if (gunTable != null)
            {
                ReleaseSquadItem(gunTable, gunIndex);
            }

            // Equip slots 2 to 7 map in order onto ARMOR, HELMET, MASK, GRENADE, PISTOLGUNS and
            // OTHERS. The stored values count from 1, and 0 means the slot is empty. A slot-2
            // value of 3, for example, releases ARMOR row 2.
            for (int slot = 0; slot < equipTables.Length; slot++)
            {
                int itemValue = System.Convert.ToInt32(squadData._iSmDetails[i].equipItemValues[slot + 2]);
                if (itemValue > 0)
                {
                    ReleaseSquadItem(equipTables[slot], itemValue - 1);
                }
            }

            squadData._iSmDetails[i].currentGunIndex = 0;
            squadData._iSmDetails[i].primaryIndex = 0;
            squadData._iSmDetails[i].secondaryIndex = 0;
            squadData._iSmDetails[i].TimeValue = string.Empty;
            // The reset stats take their health value from the first entry of StoreJson's
            // SquadmateData. Every other value is fixed. The equip array is reset to its default,
            // with 1 in index 1.
            squadData._iSmDetails[i].otherValues = new float[] { 10f, 3f, 40f, 5f, StoreJson.Instance.SquadmateData[0].Health, 3f, 0f, 0f, 0f, 0f, 0.68f, 0.7f };
            squadData._iSmDetails[i].equipItemValues = new float[] { 0f, 1f, 0f, 0f, 0f, 0f, 0f, 0f };
            // The save runs inside the loop, so each cleared entry is written as soon as it has
            // been processed.
            gameData.saveSMDetails(1, squadData);
        }
        squadData = gameData.LoadSquad();
    }

    /// <summary>
    /// Fills the XP bar on a 0–10 scale and truncates the result to an integer. With xp 300 at
    /// xpLevel 1, for example, the target is 600 and 300 / 600 * 10 gives 5. The label then reads
    /// "300/600". An xpLevel outside 0–17 throws on the table index.
    /// </summary>
    void playerXpCalculation()
    {
        float currentXp = PlayerPrefs.GetInt("xp");
        float levelXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        float progress = currentXp / levelXp * 10f;
        playerXPSlider.value = (int)progress;
        playerXpLevel.text = PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValue.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();
    }

    /// <summary>
    /// Handles the two buttons on the insufficient-funds popup. Type 0 jumps to the currency page,
    /// and any other type just closes the popup. Both clear the camera script's popup flag.
    /// </summary>
    public void insufficientBtnClick(int type)
    {
        CameraInSubCatStore.SubCatCamScript.isPopupAcive = false;
        soundSourceList[0].Play();
        if (type == 0)
        {
            // The current category is saved so the back action can restore it. "GunType" is then
            // switched to 17 after a sovereign shortage, the warbond-to-sovereign conversion.
            // After a warbond shortage it switches to 16, the paid packs. This is why the buy case
            // treats 16 and 17 as currency categories.
            tempGunTypeSave = PlayerPrefs.GetInt("GunType");
            isInsufficientClick = true;
            if (insufficientType == 0)
            {
                PlayerPrefs.SetInt("GunType", 17);
            }
            else
            {
                PlayerPrefs.SetInt("GunType", 16);
            }
            insufficientPopup.SetActive(false);
            GunBuyBtn.SetActive(false);
            // For the gun categories 0 to 6, the view first returns to the category list with
            // BtnClick(1) and closes the upgrade panel, so the currency page is not shown over it.
            if (tempGunTypeSave == 0 || tempGunTypeSave == 1 || tempGunTypeSave == 2 ||
                tempGunTypeSave == 3 || tempGunTypeSave == 4 || tempGunTypeSave == 5 || tempGunTypeSave == 6)
            {
                CommonControlObject.SubCategoryCtrl.BtnClick(1);
                GunUpgradePanel.SetActive(false);
            }
            CommonControlObject.SubCategoryCtrl.isInsufientPopUp = true;
            CommonControlObject.SubCategoryCtrl.CashAnadGoldFn(insufficientType);
        }
        else
        {
            insufficientPopup.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the shortage popup. Type 0 is for sovereigns and points tempInsufficientObj at
    /// GoldSet. Any other type is for warbonds: it points tempInsufficientObj at CashSet and
    /// disables the popup's buy button, so only closing is possible.
    /// </summary>
    void insufficientPopupFn(int type)
    {
        insufficientPopup.SetActive(true);
        insuffientBuyBtn.interactable = true;
        CameraInSubCatStore.SubCatCamScript.isPopupAcive = true;
        if (type == 0)
        {
            insufficientPopupText.text = "Insufficient Soverigns. Please Purchase More From the Armoury. ";
            tempInsufficientObj = CommonControlObject.SubCategoryCtrl.GoldSet;
            insufficientType = 0;
        }
        else
        {
            insufficientPopupText.text = "Additional warbonds are not available since you are in beta.";
            tempInsufficientObj = CommonControlObject.SubCategoryCtrl.CashSet;
            insufficientType = 1;
            insuffientBuyBtn.interactable = false;
        }
    }

    /// <summary>
    /// Credits warbonds for a completed pack purchase. The type indexes CurrencyPricrData, and its
    /// WarbondsCount is added to the "warBonds" key. The count label is refreshed from the stored
    /// value, and the incoming-cash animation plays.
    /// </summary>
    public void PurchaseSucces(int type)
    {
        PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + StoreJson.Instance.CurrencyPricrData[type].WarbondsCount);
        buyButtonEffect.SetTrigger("buyOut");
        StartCoroutine("cashAnimEffectGet");
        CashCountText.text = PlayerPrefs.GetInt("warBonds").ToString();
        CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().goldDttailUpdated();
        BuyAnalyticsFn(16, SelectGunNo, StoreJson.Instance.CurrencyPricrData[type].WarbondsCount, GoldCount);
    }

    /// <summary>
    /// Found the first time a paid pack is bought and reused after that.
    /// </summary>
    PurchaseHandler purchase_Script;

    #region Purchase
    public Button insuffientBuyBtn;

    /// <summary>
    /// Prepares the buy button for the item chosen earlier. It fixes the unit price, the currency
    /// and the availability flag that BtnAction(21) checks. The type argument sets the layout: 0
    /// shows the quantity selector, 2 hides both the buy button and the selector, and any other
    /// value hides only the selector. While the shortage popup is open the whole call does nothing.
    /// </summary>
    public void BuyPanelFn(int type, int cashCount, int upgradeType, int Currencytype)
    {
        if (!insufficientPopup.activeSelf)
        {
            isItemAvailable = false;
            // Availability table by category and row. Categories 0, 4, 6 and 10 to 17 accept any
            // row. Category 1 allows rows 0 to 3, 2 allows rows 0 and 3, 3 allows rows 0 to 2, and
            // 5 allows rows 0, 2 and 3. Categories not listed, such as 7, stay unavailable, and
            // the buy action then shows infopopup instead.
            switch (PlayerPrefs.GetInt("GunType"))
            {
                case 0:
                    isItemAvailable = true;
                    break;
                case 1:
                    if (SelectGunNo == 0 || SelectGunNo == 1 || SelectGunNo == 2 ||
                   SelectGunNo == 3)
                    {
                        isItemAvailable = true;
                    }
                    break;
                case 2:
                    if (SelectGunNo == 0 || SelectGunNo == 3)
                    {
                        isItemAvailable = true;
                    }
                    break;
                case 3:
                    if (SelectGunNo == 0 || SelectGunNo == 1 || SelectGunNo == 2)
                    {
                        isItemAvailable = true;
                    }
                    break;
                case 4:
                    isItemAvailable = true;
                    break;
                case 5:
                    if (SelectGunNo == 0 || SelectGunNo == 2 || SelectGunNo == 3)
                    {
                        isItemAvailable = true;
                    }
                    break;
                case 6:
                    isItemAvailable = true;
                    break;
                case 10:
                    isItemAvailable = true;
                    break;
                case 11:
                    isItemAvailable = true;
                    break;
                case 12:
                    isItemAvailable = true;
                    break;
                case 13:
                    isItemAvailable = true;
                    break;
                case 14:
                    isItemAvailable = true;
                    break;
                case 15:
                    isItemAvailable = true;
                    break;
                case 16:
                    isItemAvailable = true;
                    break;
                case 17:
                    isItemAvailable = true;
                    break;
            }
            CurrencyType = Currencytype;
            buyItemBuyBtn.SetActive(true);
            buyItemIncrementBtn.interactable = false;
            buyButtonEffect.SetTrigger("buyIn");
            // A new panel starts at a quantity of one. The price label shows the single unit price
            // until BtnAction 24 or 25 changes it.
            buyItemAmount = cashCount;
            buyItemCount = 1;
            GunBuyBtn.SetActive(true);
            buyButtonEffect.SetTrigger("buyIn");

            if (CurrencyType == 0)
            {
                buyIconImage.sprite = currencyImage[0];
            }
            else
            {
                buyIconImage.sprite = currencyImage[1];
            }
            if (type == 0)
            {
                itemCountPanel.SetActive(true);
                buyItemCountText.text = buyItemCount.ToString();
            }
            else if (type == 2)
            {
                buyItemBuyBtn.SetActive(false);
                itemCountPanel.SetActive(false);
            }
            else
            {
                itemCountPanel.SetActive(false);
            }

            if (upgradeType == 0)
            {
                UpgradeBtn.SetActive(true);
            }
            else
            {
                UpgradeBtn.SetActive(false);
            }

            if (BackBtnType == 0)
            {
                UpgradeBtn.SetActive(false);
            }
            UpgradeBtn.SetActive(false);
            GunBuyBtnPrice.text = cashCount.ToString();

            // For the gun categories captured in Start, opening the panel also triggers the
            // upgrade action, except during a currency detour.
            if (selectedObjectType == 0 || selectedObjectType == 1 || selectedObjectType == 2 || selectedObjectType == 3 ||
               selectedObjectType == 4 || selectedObjectType == 5 || selectedObjectType == 6)
            {
                if (!isInsufficientClick)
                {
                    BtnAction(26);
                }
            }

            // The paid-pack category shows a platform price string in place of a number. Here
            // cashCount serves as the pack index: 0 reads "Price0", 1 reads "Price1", and any
            // other value reads "Price2". The main buy button is then hidden.
            if (PlayerPrefs.GetInt("GunType") == 16)
            {
                buyIconImage.gameObject.SetActive(false);
                GunBuyBtnPrice.text = "BUY";
            }
            if (PlayerPrefs.GetInt("GunType") == 16)
            {
                if (cashCount == 0)
                {
                    GunBuyBtnPrice.text = PlayerPrefs.GetString("Price0");
                }
                else if (cashCount == 1)
                {
                    GunBuyBtnPrice.text = PlayerPrefs.GetString("Price1");
                }
                else
                {
                    GunBuyBtnPrice.text = PlayerPrefs.GetString("Price2");
                }

                GunBuyBtn.SetActive(false);
            }
        }
    }

    #endregion
    /// <summary>
    /// Returns the machine gun's magazine capacity at its current upgrade level. Column 2 of the
    /// MACHINEGUNS row holds the level, and the level indexes MagCapacityUpgradeValues. A stored
    /// "1", for example, reads element 1.
    /// </summary>
    int AmmoBoxCount(int no)
    {
        return (int)System.Convert.ToInt16(
            CommonControlObject.StoreJsonCtrl.MachineGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 2))]);
    }

    /// <summary>
    /// Same lookup for cooldown. Column 6 holds the level, which indexes CoolDownUpgradeValues.
    /// </summary>
    int CoolantCount(int no)
    {
        return (int)System.Convert.ToInt16(
            CommonControlObject.StoreJsonCtrl.MachineGunList[no].CoolDownUpgradeValues[(int)System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 6))]);
    }

    /// <summary>
    /// Fills the stat labels for one item. GunType picks the list on StoreJsonCtrl, and no is the
    /// row. Values outside 0 to 6 change nothing.
    /// </summary>
    public void GunDetailsShow(int GunType, int no)
    {
        switch (GunType)
        {
            // Machine guns are the only category whose damage, fire rate, accuracy and cooldown
            // follow upgrade levels. Those levels come from columns 4, 3, 7 and 6, and magazine
            // capacity comes from column 2. Reload speed and range are fixed values.
            case 1:
                GunName.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].GunName;
                GunDescription.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].DamageUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 4))].ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].RateofFireUpgradeValues[(int)System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 3))].ToString();
                GunMagCapacity.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 2))].ToString();
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].ReloadSpeed.ToString();
                GunAccuracy.text =
                      CommonControlObject.StoreJsonCtrl.MachineGunList[no].AccuracyUpgradeValues[(int)System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 7))].ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].Range.ToString();
                GunCoolDown.text =
                    CommonControlObject.StoreJsonCtrl.MachineGunList[no].CoolDownUpgradeValues[(int)System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", no, 6))].ToString();
                break;
            // For the other gun lists, only magazine capacity follows an upgrade level (column 2).
            // The remaining stats are fixed display values, and the cooldown and shield rows are
            // hidden.
            case 0:
                GunName.text =
                    CommonControlObject.StoreJsonCtrl.RifleGunList[no].GunName;
                GunDescription.text =
CommonControlObject.StoreJsonCtrl.RifleGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.RifleGunList[no].Damage.ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.RifleGunList[no].ROFDisplay.ToString();
                GunMagCapacity.text =
                    CommonControlObject.StoreJsonCtrl.RifleGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", no, 2))].ToString();
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.RifleGunList[no].ReloadSpeedDisplay.ToString();
                GunAccuracy.text =
                      CommonControlObject.StoreJsonCtrl.RifleGunList[no].Accuracy.ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.RifleGunList[no].Range.ToString();

                CoolDwonObj.SetActive(false);
                ShieldOptionObj.SetActive(false);
                break;
            case 2:
                GunName.text =
                            CommonControlObject.StoreJsonCtrl.PistolGunList[no].GunName;
                GunDescription.text =
                    CommonControlObject.StoreJsonCtrl.PistolGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.PistolGunList[no].Damage.ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.PistolGunList[no].ROFDisplay.ToString();
                GunMagCapacity.text =
                    CommonControlObject.StoreJsonCtrl.PistolGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", no, 2))].ToString();
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.PistolGunList[no].ReloadSpeedDisplay.ToString();
                GunAccuracy.text =
                      CommonControlObject.StoreJsonCtrl.PistolGunList[no].Accuracy.ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.PistolGunList[no].Range.ToString();

                CoolDwonObj.SetActive(false);
                ShieldOptionObj.SetActive(false);
                break;
            case 3:
                GunName.text =
                        CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].GunName;
                GunDescription.text =
CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].Damage.ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].ROFDisplay.ToString();
                GunMagCapacity.text =
                    CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", no, 2))].ToString();
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].ReloadSpeedDisplay.ToString();
                GunAccuracy.text =
                      CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].Accuracy.ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.SubMachineGunList[no].Range.ToString();

                CoolDwonObj.SetActive(false);
                ShieldOptionObj.SetActive(false);
                break;
            case 4:
                GunName.text =
                        CommonControlObject.StoreJsonCtrl.ShotGunList[no].GunName;
                GunDescription.text =
CommonControlObject.StoreJsonCtrl.ShotGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.ShotGunList[no].Damage.ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.ShotGunList[no].ROFDisplay.ToString();
                GunMagCapacity.text =
                    CommonControlObject.StoreJsonCtrl.ShotGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("SHOTGUNS", no, 2))].ToString();
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.ShotGunList[no].ReloadSpeedDisplay.ToString();
                GunAccuracy.text =
                      CommonControlObject.StoreJsonCtrl.ShotGunList[no].Accuracy.ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.ShotGunList[no].Range.ToString();

                CoolDwonObj.SetActive(false);
                ShieldOptionObj.SetActive(false);
                break;
            case 5:
                GunName.text =
                        CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].GunName;
                GunDescription.text =
CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].Damage.ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].ROFDisplay.ToString();
                GunMagCapacity.text =
                 CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                 (StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", no, 2))].ToString();
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].ReloadSpeedDisplay.ToString();
                GunAccuracy.text =
                      CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].Accuracy.ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.SemiRifleGunList[no].Range.ToString();

                CoolDwonObj.SetActive(false);
                ShieldOptionObj.SetActive(false);
                break;
            case 6:
                GunName.text =
                        CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].GunName;
                GunDescription.text =
CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].GunDescription;
                GunDamage.text =
                    CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].Damage.ToString();
                GunRateofFire.text =
                    CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].ROFDisplay.ToString();
                // Row 1 of the light machine gun list shows its magazine figure with a "2X "
                // prefix.
                if (no == 1)
                {
                    GunMagCapacity.text = "2X " + CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                   (StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", no, 2))].ToString();
                }
                else
                {
                    GunMagCapacity.text = CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].MagCapacityUpgradeValues[(int)System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", no, 2))].ToString();
                }
                GunReloadSpeed.text =
                    CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].ReloadSpeedDisplay.ToString();
                GunAccuracy.text =
                        CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].Accuracy.ToString();

                GunRange.text =
                    CommonControlObject.StoreJsonCtrl.lightMachineGunList[no].Range.ToString();

                CoolDwonObj.SetActive(false);
                ShieldOptionObj.SetActive(false);
                break;
        }
    }
    public RectTransform gunDetailPopUp, rightArrow, leftArrow;
    void BackBtnActive()
    {
        BackBtn.interactable = true;
    }

    public GameObject infopopup;
    /// <summary>
    /// Records the selected item and shows the price. For upgrades, it previews the next level on a
    /// slider. Both preview sliders are cleared first, so only the chosen stat shows a value. The
    /// outer switch uses the stored "GunType", and only machine guns (1) and sub-machine guns (3)
    /// fill a preview.
    /// </summary>
    public void BuyPanelValueset(float Price, int gunNo, int ItemNo, int ItemType)
    {
        NextMagCapacitySlider.value = 0;
        NextCoolDownSlider.value = 0;
        SelectGunNo = gunNo;
        SelectItemNo = ItemNo;
        SelectItemType = ItemType;
        PriceText.text = Price.ToString();

        switch (PlayerPrefs.GetInt("GunType"))
        {
            case 1://MACHINEGUNS
                switch (SelectItemType)
                {
                    case 0:
                        // The preview value is the chosen level's upgrade value divided by the
                        // gun's maximum for that stat.
                        NextMagCapacitySlider.value = CommonControlObject.StoreJsonCtrl.MachineGunList[SelectGunNo].MagCapacityUpgradeValues[SelectItemNo]
                        / CommonControlObject.StoreJsonCtrl.MachineGunList[SelectGunNo].MaxMagCapacity;
                        break;
                    case 1:
                        NextCoolDownSlider.value = CommonControlObject.StoreJsonCtrl.MachineGunList[SelectGunNo].CoolDownUpgradeValues[SelectItemNo]
                        / CommonControlObject.StoreJsonCtrl.MachineGunList[SelectGunNo].MaxCoolDown;
                        break;
                }
                break;
            case 3:
                // During tutorial stage 2, opening a sub-machine-gun upgrade shows the upgrade buy
                // button (step 7).
                if (PlayerPrefs.GetInt("ttLevel") == 2)
                {
                    TutorialActions(7);
                }
                switch (SelectItemType)
                {
                    case 0:
                        NextMagCapacitySlider.value = CommonControlObject.StoreJsonCtrl.SubMachineGunList[SelectGunNo].MagCapacityUpgradeValues[SelectItemNo]
                       / CommonControlObject.StoreJsonCtrl.SubMachineGunList[SelectGunNo].MaxMagCapacity;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Refreshes the two balance labels from PlayerPrefs. It also writes the cached GoldCount into
    /// StoreDataBase COMMON row 0, column 1.
    /// </summary>
    public void HeaderUpdate()
    {
        CashCountText.text = PlayerPrefs.GetInt("warBonds").ToString();
        GoldCountText.text = PlayerPrefs.GetInt("soverigns").ToString();
        StoreDataBase.Instance.editUserDetilas("COMMON", 0, 1, GoldCount.ToString());
    }

    public void DataFromTableSMGun(StoreSMGTable GunTableScript)
    {
        SMGTableGunScript = GunTableScript;
    }

    public void DataFromTableRiffleGun(StoreRifleGuns GunTableScript)
    {
        TableRiffleGunScript = GunTableScript;
    }

    /// <summary>
    /// Closes the buy, description and selection panels and clears both preview sliders.
    /// </summary>
    public void GroundFloorSelect()
    {
        BuyPanel.SetActive(false);
        GunBuyBtn.SetActive(false);
        DescriptionPopup.SetActive(false);
        MagSelction.SetActive(false);
        CoolDownSelction.SetActive(false);

        NextMagCapacitySlider.value = 0;
        NextCoolDownSlider.value = 0;
    }

    /// <summary>
    /// Steps of the store tutorial, chosen by number. Steps 2 and 8 both clear the tutorial markers
    /// and write ttLevel 3. Step 10 writes storeTut 1 and step 12 writes storeTut 3. The other
    /// steps only show or hide objects. Values outside 0 to 12 do nothing.
    /// </summary>
    public void TutorialActions(int type)
    {
        switch (type)
        {
            case 0://SHOWING THE GUN
                TotutorialPanel.SetActive(true);
                TutGunClickBtn.SetActive(true);
                break;
            case 1:
                TotutorialPanel.SetActive(false);
                break;
            // Step 2 also clears the touch flag on the sub-category controller. It shows
            // tutorialPopUp[0] and hides tutorialPopUp[1]. The back action watches
            // tutorialPopUp[0] to decide what leaving the store does.
            case 2:
                TutGunBuyBtn.SetActive(false);
                CommonControlObject.SubCategoryCtrl.IsTouchEnd = false;
                TutGunClickBtn.SetActive(false);
                TutAmmoClickArrow.SetActive(false);
                TutUpgradearrorw.SetActive(false);
                TutGunBuyBtn.SetActive(false);
                PlayerPrefs.SetInt("ttLevel", 3);
                UpgradeBuyBtn.SetActive(false);
                tutorialPopUp[0].SetActive(true);
                tutorialPopUp[1].SetActive(false);
                break;
            // If SUB_MACHINEGUNS row 0 is still unowned, the tutorial points at the buy button.
            // Otherwise it moves on to the upgrade button.
            case 3:
                TutGunClickBtn.SetActive(false);
                //Tutorial - buy option
                if ((System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", 0, 0))) == 0)
                {
                    TutGunBuyBtn.SetActive(true);
                }
                else
                {
                    TotutorialPanel.SetActive(true);
                    TutUpgradeBtn.SetActive(true);
                }
                break;
            case 4:
                TutUpgradearrorw.SetActive(false);
                break;
            case 5:
                TutAmmoClickArrow.SetActive(true);
                break;
            case 6:
                TutAmmoClickArrow.SetActive(false);
                break;
            case 7:
                UpgradeBuyBtn.SetActive(true);
                break;
            case 8:
                TutGunClickBtn.SetActive(false);
                TutAmmoClickArrow.SetActive(false);
                TutUpgradearrorw.SetActive(false);
                TutGunBuyBtn.SetActive(false);
                PlayerPrefs.SetInt("ttLevel", 3);
                UpgradeBuyBtn.SetActive(false);
                tutorialPopUp[0].SetActive(true);
                tutorialPopUp[1].SetActive(false);
                break;
            // Steps 9 and 11 open the panel with a different second popup: index 2 for the grenade
            // stage, index 3 for the helmet stage. Buying a grenade at storeTut 0 runs step 10,
            // and buying a helmet at storeTut 1 runs step 12.
            case 9:
                TotutorialPanel.SetActive(true);
                tutorialPopUp[1].SetActive(true);
                tutorialPopUp[2].SetActive(true);
                break;
            case 10:
                TutGunBuyBtn.SetActive(false);
                tutorialPopUp[0].SetActive(true);
                tutorialPopUp[1].SetActive(false);
                PlayerPrefs.SetInt("storeTut", 1);
                break;
            case 11:
                TotutorialPanel.SetActive(true);
                tutorialPopUp[1].SetActive(true);
                tutorialPopUp[3].SetActive(true);
                break;
            case 12:
                TutGunBuyBtn.SetActive(false);
                tutorialPopUp[0].SetActive(false);
                tutorialPopUp[1].SetActive(false);
                PlayerPrefs.SetInt("storeTut", 3);
                break;
        }
    }

    /// <summary>
    /// Returns the stored count for one perk: 0 for air strikes, 1 for howitzer fire and 2 for
    /// flares. Any other type returns 0. Each call loads the perk data again.
    /// </summary>
    public int perkscount(int type)
    {
        PerksData perksdetails = gameData.Loadperks();
        if (type == 0)
        {
            return perksdetails._iPerksDetails[0].airStrikeCount;
        }
        else if (type == 1)
        {
            return perksdetails._iPerksDetails[0].fireHowitzerCount;
        }
        else if (type == 2)
        {
            return perksdetails._iPerksDetails[0].flareCount;
        }
        return 0;
    }

    /// <summary>
    /// The four effect coroutines share one pattern: show the animator's object, fire a trigger,
    /// and hide it again after two seconds. They are started by name strings, so renaming one
    /// breaks those calls. If the same effect starts again within two seconds, the first run hides
    /// it when its own wait ends.
    /// </summary>
    IEnumerator cashAnimEffect()
    {
        cashEffect.gameObject.SetActive(true);
        cashEffect.SetTrigger("cashout");
        yield return new WaitForSeconds(2f);
        cashEffect.gameObject.SetActive(false);
    }
    IEnumerator cashAnimEffectGet()
    {
        cashEffect.gameObject.SetActive(true);
        cashEffect.SetTrigger("cashin");
        yield return new WaitForSeconds(2f);
        cashEffect.gameObject.SetActive(false);
    }

    IEnumerator goldAnimEffectGet()
    {
        coinEffect.gameObject.SetActive(true);
        coinEffect.SetTrigger("coinin");
        yield return new WaitForSeconds(2f);
        coinEffect.gameObject.SetActive(false);
    }
    IEnumerator goldAnimEffect()
    {
        coinEffect.gameObject.SetActive(true);
        coinEffect.SetTrigger("coinout");
        yield return new WaitForSeconds(2f);
        coinEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Single entry point for the store's buttons, chosen by code. Cases 4, 5 and 6 repeat the back
    /// action of case 3. Cases 2 and 7 to 11 do nothing. Most branches read "GunType", so it must
    /// match the category on screen.
    /// </summary>
    public void BtnAction(int Type)
    {
        switch (Type)
        {
            // Runs only when MACHINEGUNS row 0 has a count of exactly 1. It then hides the gun and
            // shows the ammo box. The camera is placed at a fixed close-up pose, and the upgrade
            // buy panel replaces the upgrade, buy and equip panels.
            case 0:
                if ((System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0))) == 1)
                {
                    BackBtnType = 1;
                    CommonControlObject.SubCategoryCtrl.GunControlerObj.SetActive(false);
                    CommonControlObject.SubCategoryCtrl.VikerAmmoBoxObj.SetActive(true);
                    GunUpgradePanel.SetActive(false);
                    GunBuyBtn.SetActive(false);
                    GunUpgradeBuyPanel.SetActive(true);
                    GunEquipPanel.SetActive(false);
                    CommonControlObject.SubCategoryCtrl.CamObjct.transform.localPosition =
new Vector3(0, 0.475f, 5.767f);
                    CommonControlObject.SubCategoryCtrl.CamObjct.transform.localEulerAngles =
                        new Vector3(42.454f, 0, 0);
                    CommonControlObject.SubCategoryCtrl.isLookAt = false;
                    CommonControlObject.SubCategoryCtrl.Cam.transform.localPosition = new Vector3(0f, 0f, 0.07f);
                }
                break;
            // Same close-up as case 0, but it shows the coolant object in place of the ammo box.
            case 1:
                if ((System.Convert.ToInt16
                    (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0))) == 1)
                {
                    BackBtnType = 1;
                    CommonControlObject.SubCategoryCtrl.isLookAt = false;
                    CommonControlObject.SubCategoryCtrl.GunControlerObj.SetActive(false);
                    CommonControlObject.SubCategoryCtrl.VikerCoolantObj.SetActive(true);
                    GunUpgradePanel.SetActive(false);
                    GunBuyBtn.SetActive(false);
                    GunUpgradeBuyPanel.SetActive(true);
                    GunEquipPanel.SetActive(false);
                    CommonControlObject.SubCategoryCtrl.CamObjct.transform.localPosition =
new Vector3(0, 0.475f, 5.767f);
                    CommonControlObject.SubCategoryCtrl.CamObjct.transform.localEulerAngles =
new Vector3(42.454f, 0, 0);
                    CommonControlObject.SubCategoryCtrl.Cam.transform.localPosition = new Vector3(0f, 0f, 0.07f);
                }
                break;
            case 2:
                break;
            // Opens the cooldown selection. For machine guns it also narrows the field of view to
            // 15 and disables CamMove. FloorClickActive is scheduled one second later by name. The
            // camera target is set to the second acid box display, and that gun's default box is
            // selected.
            case 20://COOOLDOWN
                BackBtnType = 2;
                switch (PlayerPrefs.GetInt("GunType"))
                {
                    case 0:
                        MagSelction.SetActive(false);
                        CoolDownSelction.SetActive(true);
                        break;
                    case 1:
                        MagSelction.SetActive(false);
                        CoolDownSelction.SetActive(true);
                        if (CommonControlObject.SubCategoryCtrl.IsIpad)
                        {
                            CommonControlObject.SubCategoryCtrl.NextFOV = 15;
                        }
                        else
                        {
                            CommonControlObject.SubCategoryCtrl.NextFOV = 15f;
                        }
                        CommonControlObject.SubCategoryCtrl.Cam.gameObject.transform.
                            GetComponent<CamMove>().enabled = false;
                        CommonControlObject.SubCategoryCtrl.SelectionCount++;
                        CommonControlObject.SubCategoryCtrl.isSubCatogoryClick = true;
                        CommonControlObject.SubCategoryCtrl.IsOuterColliderClick = false;
                        CommonControlObject.SubCategoryCtrl.Invoke("FloorClickActive", 1f);
                        NextMagCapacitySlider.value = 0;
                        CommonControlObject.SubCategoryCtrl.TargetObj =
                            CommonControlObject.SubCategoryCtrl.ParentObj.GetComponent<StoreMachineGun>().AcidBoxDisPlay[1];
                        CommonControlObject.SubCategoryCtrl.ParentObj.
                            GetComponent<StoreMachineGun>().ClearBgColor();
                        CommonControlObject.SubCategoryCtrl.ParentObj.GetComponent<StoreMachineGun>().ClickDefaulitBox();
                        GunUpgradeBuyPanel.SetActive(false);
                        break;
                }
                break;
            // Back action. If the first tutorial popup is showing, the store is left at once
            // through BtnClick(0). Otherwise a click sound plays and the result depends on the
            // "StoreType" key.
            case 3://BACK BTN
                infopopup.SetActive(false);
                if (tutorialPopUp[0].activeSelf)
                {
                    CommonControlObject.SubCategoryCtrl.BtnClick(0);
                }
                else
                {
                    soundSourceList[0].Play();
                    // StoreType 0 is the plain store. At BackBtnType 4 it leaves. From a deeper
                    // view, it closes the panels and returns to the category view through
                    // BtnClick(1). For categories 0, 1, 2 and 5 it also brings the arrows back.
                    if (PlayerPrefs.GetInt("StoreType") == 0)
                    {
                        if (!isInsufficientClick)
                        {
                            if (BackBtnType == 4)
                            {
                                CommonControlObject.SubCategoryCtrl.BtnClick(0);
                            }
                            else
                            {
                                GunBuyBtn.SetActive(false);
                                CommonControlObject.SubCategoryCtrl.GunControlerObj.SetActive(true);
                                GunUpgradePanel.SetActive(false);
                                GunUpgradeBuyPanel.SetActive(false);
                                GunEquipPanel.SetActive(false);
                                CommonControlObject.SubCategoryCtrl.BtnClick(1);
                                BackBtnType = 4;
                                if (PlayerPrefs.GetInt("GunType") == 1 || PlayerPrefs.GetInt("GunType") == 5
                                    || PlayerPrefs.GetInt("GunType") == 2 || PlayerPrefs.GetInt("GunType") == 0)
                                {
                                    CommonControlObject.SubCategoryCtrl.ArrowObj.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            PlayerPrefs.SetInt("GunType", tempGunTypeSave);
                            CommonControlObject.SubCategoryCtrl.LoadSubStoreItem();
                            isInsufficientClick = false;
                            tempInsufficientObj.SetActive(false);
                            GunBuyBtn.SetActive(false);
                            GunEquipPanel.SetActive(false);
                        }
                    }
                    else if (PlayerPrefs.GetInt("StoreType") == 1)
                    {
                        // StoreType 1 returns to the hospital. Values 2 to 5 go to the loadout or
                        // load scene 2, 17 or 16 through LoadTrenchScene, unless a currency detour
                        // is open; in that case it is undone the same way as above.
                        CommonControlObject.SubCategoryCtrl.HospitalBtnClick();
                    }
                    else
                    {
                        if (!isInsufficientClick)
                        {
                            if (PlayerPrefs.GetInt("StoreType") == 2)
                            {
                                CommonControlObject.SubCategoryCtrl.LoadoutBtnClick();
                            }
                            if (PlayerPrefs.GetInt("StoreType") == 3)
                            {
                                CommonControlObject.SubCategoryCtrl.LoadTrenchScene(2);
                            }
                            if (PlayerPrefs.GetInt("StoreType") == 4)
                            {
                                CommonControlObject.SubCategoryCtrl.LoadTrenchScene(17);
                            }
                            if (PlayerPrefs.GetInt("StoreType") == 5)
                            {
                                CommonControlObject.SubCategoryCtrl.LoadTrenchScene(16);
                            }
                        }
                        else
                        {
                            PlayerPrefs.SetInt("GunType", tempGunTypeSave);
                            CommonControlObject.SubCategoryCtrl.LoadSubStoreItem();
                            isInsufficientClick = false;
                            tempInsufficientObj.SetActive(false);
                        }
                    }
                }
                break;
            case 4://BACK to ground f;loor
                BtnAction(3);
                break;
            case 5://BACK to ground f;loor
                BtnAction(3);
                break;
            case 6://BACK to ground f;loor
                BtnAction(3);
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                break;
            case 12:
                // Buys an upgrade level with sovereigns. Level 1 costs 100 and level 2 costs 250.
                // The level number itself is written into column 2 for magazine capacity or column
                // 6 for cooldown. Any other SelectItemNo charges nothing and writes nothing. With
                // too few sovereigns, the shortage popup opens.
                soundSourceList[0].Play();
                switch (PlayerPrefs.GetInt("GunType"))
                {
                    case 1:
                        if (SelectItemType == 0)//MAG CAPACITY
                        {
                            if (SelectItemNo == 1)//+10
                            {
                                if (GoldCount >= 100)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 100;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.
                                        editUserDetilas("MACHINEGUNS", SelectGunNo, 2,
                                      SelectItemNo.ToString());
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                            else if (SelectItemNo == 2)//+20
                            {
                                if (GoldCount >= 250)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 250;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);

                                    StoreDataBase.Instance.
                                        editUserDetilas("MACHINEGUNS", SelectGunNo, 2,
                                      SelectItemNo.ToString());
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }

                            }
                            // The gun details save runs after either branch, so it saves the
                            // current magazine and cooldown values whether or not the purchase
                            // went through.
                            gameData.saveGunDetails(SelectGunNo, AmmoBoxCount(SelectGunNo),
                                CoolantCount(SelectGunNo), 42, 3, 1);
                        }
                        else//COOLDOWN
                        {
                            if (SelectItemNo == 1)
                            {
                                if (GoldCount >= 100)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 100;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);

                                    StoreDataBase.Instance.
                                        editUserDetilas("MACHINEGUNS", SelectGunNo, 6,
                                      SelectItemNo.ToString());
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                            else if (SelectItemNo == 2)
                            {
                                if (GoldCount >= 250)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 250;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);

                                    StoreDataBase.Instance.
                                        editUserDetilas("MACHINEGUNS", SelectGunNo, 6,
                                      SelectItemNo.ToString());
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                            gameData.saveGunDetails(SelectGunNo, AmmoBoxCount(SelectGunNo),
                                CoolantCount(SelectGunNo), 35, 3, 1);
                        }

                        // After an upgrade attempt, the header is refreshed and the gun model's
                        // display is re-run through OnEnable. The buy panel closes, and the labels
                        // are redrawn with the new level.
                        HeaderUpdate();
                        CommonControlObject.SubCategoryCtrl.ParentObj.
                            GetComponent<StoreMachineGun>().OnEnable();
                        BuyPanel.SetActive(false);
                        GunDetailsShow(1, SelectGunNo);
                        break;
                    case 3:
                        // In tutorial stage 2, step 8 runs first. It finishes the stage by writing
                        // ttLevel 3 before the upgrade is charged.
                        if (PlayerPrefs.GetInt("ttLevel") == 2)
                        {
                            TutorialActions(8);
                        }
                        if (SelectItemType == 0)//MAG CAPACITY
                        {
                            if (SelectItemNo == 1)//+10
                            {
                                if (GoldCount >= 100)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 100;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.
                                        editUserDetilas("SUB_MACHINEGUNS", SelectGunNo, 2,
                                      SelectItemNo.ToString());
                                    // A successful sub-machine-gun upgrade also notifies the
                                    // sub-category controller.
                                    CommonControlObject.SubCategoryCtrl.UpgradebtnAction();
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                            else if (SelectItemNo == 2)//+20
                            {
                                if (GoldCount >= 250)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 250;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.
                                        editUserDetilas("SUB_MACHINEGUNS", SelectGunNo, 2,
                                      SelectItemNo.ToString());
                                    CommonControlObject.SubCategoryCtrl.UpgradebtnAction();
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                        }
                        else//COOLDOWN
                        {
                            if (SelectItemNo == 1)
                            {
                                if (GoldCount >= 100)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 100;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);

                                    StoreDataBase.Instance.
                                        editUserDetilas("SUB_MACHINEGUNS", SelectGunNo, 6,
                                      SelectItemNo.ToString());
                                    CommonControlObject.SubCategoryCtrl.UpgradebtnAction();
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                            else if (SelectItemNo == 2)
                            {
                                if (GoldCount >= 250)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - 250;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);

                                    StoreDataBase.Instance.
                                        editUserDetilas("SUB_MACHINEGUNS", SelectGunNo, 6,
                                      SelectItemNo.ToString());
                                    CommonControlObject.SubCategoryCtrl.UpgradebtnAction();
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                            }
                        }
                        HeaderUpdate();
                        CommonControlObject.SubCategoryCtrl.tempParentObj.
                            GetComponent<StoreSubMachineGun>().OnEnable();
                        BuyPanel.SetActive(false);
                        GunDetailsShow(3, SelectGunNo);
                        break;
                }
                break;
            // Cases 13 and 14 swap the option box for the ammo box or the coolant box, and tell
            // the controller which one was chosen (0 or 1).
            case 13://MAG
                ModifiedOptionBox.SetActive(false);
                AmmoBox.SetActive(true);
                CoolantBox.SetActive(false);
                CommonControlObject.SubCategoryCtrl.ModifiedOptionClick(0);
                break;
            case 14://COOLDOWN
                ModifiedOptionBox.SetActive(false);
                AmmoBox.SetActive(false);
                CoolantBox.SetActive(true);
                CommonControlObject.SubCategoryCtrl.ModifiedOptionClick(1);
                break;
            // Cases 15 to 18 allow an option item to be clicked only when it is still above the
            // owned level. Items 0 and 1 check column 2 of MACHINEGUNS: item 0 needs level 0 and
            // item 1 needs a level below 2. Items 2 and 3 apply the same checks to column 6.
            case 15://ACID BLACK
                if ((System.Convert.ToInt16
                   (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", SelectGunNo, 2))) == 0)
                {
                    CommonControlObject.SubCategoryCtrl.ModifiedOptionItemClick(0);
                }
                break;
            case 16://ACID BLUE
                if ((System.Convert.ToInt16
                   (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", SelectGunNo, 2))) < 2)
                {
                    CommonControlObject.SubCategoryCtrl.ModifiedOptionItemClick(1);
                }
                break;
            case 17://AMMO BLACK
                if ((System.Convert.ToInt16
                   (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", SelectGunNo, 6))) == 0)
                {
                    CommonControlObject.SubCategoryCtrl.ModifiedOptionItemClick(2);
                }
                break;
            case 18://AMMO BLUE
                if ((System.Convert.ToInt16
                   (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", SelectGunNo, 6))) < 2)
                {
                    CommonControlObject.SubCategoryCtrl.ModifiedOptionItemClick(3);
                }
                break;
            // Opens the magazine selection. For machine guns and sub-machine guns it uses the same
            // camera sequence as the cooldown case, but targets the first ammo box display.
            // Sub-machine guns take the model from tempParentObj; machine guns take it from
            // ParentObj.
            case 19://MAG Capacity
                BackBtnType = 2;
                switch (PlayerPrefs.GetInt("GunType"))
                {
                    case 0:
                        MagSelction.SetActive(true);
                        CoolDownSelction.SetActive(false);
                        break;
                    case 1:
                        MagSelction.SetActive(true);
                        CoolDownSelction.SetActive(false);

                        if (CommonControlObject.SubCategoryCtrl.IsIpad)
                        {
                            CommonControlObject.SubCategoryCtrl.NextFOV = 15;
                        }
                        else
                        {
                            CommonControlObject.SubCategoryCtrl.NextFOV = 15f;
                        }
                        CommonControlObject.SubCategoryCtrl.Cam.gameObject.transform.
                            GetComponent<CamMove>().enabled = false;
                        CommonControlObject.SubCategoryCtrl.SelectionCount++;
                        CommonControlObject.SubCategoryCtrl.isSubCatogoryClick = true;
                        CommonControlObject.SubCategoryCtrl.IsOuterColliderClick = false;
                        CommonControlObject.SubCategoryCtrl.Invoke("FloorClickActive", 1f);
                        CommonControlObject.SubCategoryCtrl.TargetObj = CommonControlObject.SubCategoryCtrl.
                            ParentObj.GetComponent<StoreMachineGun>().AmmoBoxDisPlay[0];
                        NextCoolDownSlider.value = 0;
                        CommonControlObject.SubCategoryCtrl.ParentObj.
                            GetComponent<StoreMachineGun>().ClearBgColor();
                        CommonControlObject.SubCategoryCtrl.ParentObj.GetComponent<StoreMachineGun>().ClickDefaulitBox();
                        GunUpgradeBuyPanel.SetActive(false);
                        break;
                    case 3:
                        MagSelction.SetActive(true);
                        CoolDownSelction.SetActive(false);

                        if (CommonControlObject.SubCategoryCtrl.IsIpad)
                        {
                            CommonControlObject.SubCategoryCtrl.NextFOV = 15f;
                        }
                        else
                        {
                            CommonControlObject.SubCategoryCtrl.NextFOV = 15f;
                        }
                        CommonControlObject.SubCategoryCtrl.Cam.gameObject.transform.
                            GetComponent<CamMove>().enabled = false;
                        CommonControlObject.SubCategoryCtrl.SelectionCount++;
                        CommonControlObject.SubCategoryCtrl.isSubCatogoryClick = true;
                        CommonControlObject.SubCategoryCtrl.IsOuterColliderClick = false;
                        CommonControlObject.SubCategoryCtrl.Invoke("FloorClickActive", 1f);
                        NextCoolDownSlider.value = 0;
                        CommonControlObject.SubCategoryCtrl.TargetObj = CommonControlObject.SubCategoryCtrl.
                            tempParentObj.GetComponent<StoreSubMachineGun>().AmmoBoxDisPlay[0];
                        CommonControlObject.SubCategoryCtrl.tempParentObj.
                            GetComponent<StoreSubMachineGun>().ClearBgColor();
                        CommonControlObject.SubCategoryCtrl.tempParentObj.GetComponent<StoreSubMachineGun>().ClickDefaulitBox();
                        GunUpgradeBuyPanel.SetActive(false);
                        break;
                }
                break;
            // Buy action. It runs only if BuyPanelFn marked the item available; otherwise the info
            // popup opens. Both balances are read again from PlayerPrefs. The charge is unit price
            // times quantity, and the category picks the table whose column 0 count rises by the
            // quantity. When the charge exceeds the balance, nothing is bought and the shortage
            // popup for that currency opens.
            case 21://BUY

                if (isItemAvailable)
                {
                    GoldCount = PlayerPrefs.GetInt("soverigns");
                    CashCount = PlayerPrefs.GetInt("warBonds");
                    int value2 = 0, value3 = 0;
                    soundSourceList[0].Play();
                    value2 = buyItemAmount * buyItemCount;
                    value3 = buyItemAmount * buyItemCount;
                    // The branch is chosen by currency: CurrencyType 0 charges sovereigns, and any
                    // other value charges warbonds in the else branch. The categories behave the
                    // same in both branches, apart from the analytics and tutorial calls.
                    if (CurrencyType == 0)
                    {
                        switch (PlayerPrefs.GetInt("GunType"))
                        {
                            case 0:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    int value1 = (int)System.Convert.ToInt16
                            (StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", SelectGunNo, 0));
                                    StoreDataBase.Instance.
                                editUserDetilas("RIFLEGUNS", SelectGunNo, 0,
                                (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");

                                    // Buying rifle row 0 also copies its new count into
                                    // SQUADMATESGUNS row 3, column 2.
                                    if (SelectGunNo == 0)
                                    {
                                        StoreDataBase.Instance.editUserDetilas("SQUADMATESGUNS",
                                            3, 2, (value1 + buyItemCount).ToString());
                                    }
                                    CommonControlObject.SubCategoryCtrl.RifflesGunSet.GetComponent<StoreRifleGuns>().MDetailsUpdated();
                                    BuyAnalyticsFn(0, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 1:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    int value1 = (int)System.Convert.ToInt16
                            (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", SelectGunNo, 0));
                                    StoreDataBase.Instance.
                                editUserDetilas("MACHINEGUNS", SelectGunNo, 0,
                                (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    // Machine-gun rows 0 and 1 open the equip panel after a
                                    // purchase. The upgrade buy panel closes for every row.
                                    if (SelectGunNo < 2)
                                    {
                                        GunEquipPanel.SetActive(true);
                                    }
                                    GunUpgradeBuyPanel.SetActive(false);
                                    CommonControlObject.SubCategoryCtrl.MachineGunSet.GetComponent<StoreMachineGunCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(1, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 2:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16
                            (StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.
                                editUserDetilas("PISTOLGUNS", SelectGunNo, 0,
                                (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.PisolGunSet.GetComponent<StorePistolCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(2, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 3:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    // The sub-machine-gun table is refreshed through
                                    // SMGTableGunScript. During tutorial stage 2, the purchase
                                    // also runs step 2, which finishes that stage.
                                    SMGTableGunScript.OnEnable();
                                    if (PlayerPrefs.GetInt("ttLevel") == 2)
                                    {
                                        TutorialActions(2);
                                        CommonControlObject.SubCategoryCtrl.iSTutorialActiveCount = 2;
                                    }
                                    CommonControlObject.SubCategoryCtrl.Sub_MachineGunSet.GetComponent<StoreSMGTable>().MDetailsUpdated();
                                    BuyAnalyticsFn(3, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 4:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SHOTGUNS", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("SHOTGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.ShotunSet.GetComponent<ShotGunCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(4, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 5:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                        getUserDetilas("SEMIRIFLEGUNS", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("SEMIRIFLEGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.SemiAutomaticGunSet.GetComponent<SemiAutoRifilesCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(5, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 6:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                        getUserDetilas("Light_MACHINEGUNS", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("Light_MACHINEGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");

                                    CommonControlObject.SubCategoryCtrl.lightMachineGunSet.GetComponent<StoreLightMachineGunCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(6, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;

                            case 10:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                        getUserDetilas("ARMOR", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("ARMOR"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");

                                    CommonControlObject.SubCategoryCtrl.ArmorSet.GetComponent<StoreArmorCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(10, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 11:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                getUserDetilas("HELMET", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("HELMET"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.HelmetSet.GetComponent<StoreHelmetCtrl>().MDetailsUpdated();
                                    // Buying a helmet while storeTut is 1 finishes the helmet step
                                    // and writes storeTut 3.
                                    if (PlayerPrefs.GetInt("storeTut") == 1)
                                    {
                                        TutorialActions(12);
                                    }
                                    BuyAnalyticsFn(11, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 12:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
getUserDetilas("MASK", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("MASK"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.maskSet.GetComponent<StoreMaskCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(12, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 13:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
getUserDetilas("GRENADE", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("GRENADE"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().GDetailsUpdated();
                                    // Buying a grenade while storeTut is 0 finishes the grenade
                                    // step and writes storeTut 1.
                                    if (PlayerPrefs.GetInt("storeTut") == 0)
                                    {
                                        TutorialActions(10);
                                    }
                                    BuyAnalyticsFn(13, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 14:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
getUserDetilas("OTHERS", SelectGunNo, 0));
                                    GoldCount = GoldCount - value2;
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    StoreDataBase.Instance.editUserDetilas("OTHERS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BDetailsUpdated();
                                    BuyAnalyticsFn(14, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            // Perks are stored in perk data, not in a table row. SelectGunNo 0
                            // adds howitzer fire, 1 adds air strikes and 2 adds flares. Any other
                            // row charges the price but adds nothing. All three counts are written
                            // back and saved through savePerksDetails.
                            case 15:
                                if (GoldCount >= value2)
                                {
                                    StartCoroutine("goldAnimEffect");

                                    PerksData perksdetails = gameData.Loadperks();

                                    int airstrike =
                                        perksdetails._iPerksDetails[0].airStrikeCount;
                                    int firehowizer =
                                        perksdetails._iPerksDetails[0].fireHowitzerCount;
                                    int flare =
                                        perksdetails._iPerksDetails[0].flareCount;

                                    GoldCount = GoldCount - value2;

                                    if (SelectGunNo == 1)
                                    {
                                        airstrike += buyItemCount;
                                        BuyAnalyticsFn(15, SelectGunNo, value2, GoldCount);
                                    }
                                    else if (SelectGunNo == 0)
                                    {
                                        firehowizer += buyItemCount;
                                        BuyAnalyticsFn(15, SelectGunNo, value2, GoldCount);
                                    }
                                    else if (SelectGunNo == 2)
                                    {
                                        flare += buyItemCount;
                                        BuyAnalyticsFn(15, SelectGunNo, value2, GoldCount);
                                    }
                                    PlayerPrefs.SetInt("soverigns", GoldCount);
                                    buyButtonEffect.SetTrigger("buyOut");

                                    perksdetails._iPerksDetails[0].airStrikeCount = airstrike;
                                    perksdetails._iPerksDetails[0].fireHowitzerCount = firehowizer;
                                    perksdetails._iPerksDetails[0].flareCount = flare;

                                    gameData.savePerksDetails(1, perksdetails);
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().perksDetailsUpdated();

                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BuyPerks();
                                }
                                else
                                {
                                    insufficientPopupFn(0);
                                }
                                break;
                            case 16:
                                // Paid packs are handed to PurchaseHandler with one of three
                                // product identifiers. Row 0 and row 1 each have their own, and
                                // any other row uses the third. No currency is charged here, and
                                // both currency branches do the same thing.
                                if (purchase_Script == null)
                                {
                                    purchase_Script =
                                        (PurchaseHandler)FindObjectOfType(typeof(PurchaseHandler));
                                }
                                if (SelectGunNo == 0)
                                {
                                    purchase_Script.Purchase("zwarpack1");
                                }
                                else if (SelectGunNo == 1)
                                {
                                    purchase_Script.Purchase("zwarpack2");
                                }
                                else
                                {
                                    purchase_Script.Purchase("zwarpack3");
                                }
                                break;
                            case 17:
                                // Conversion: spends warbonds equal to the charge and adds the
                                // SovereignsCount of CurrencyPricrData[SelectGunNo] to the
                                // sovereign balance. Both currency branches do the same thing.
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    CashCount = CashCount
                                    - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    PlayerPrefs.SetInt("soverigns", PlayerPrefs.GetInt("soverigns")
                                + StoreJson.Instance.CurrencyPricrData[SelectGunNo].SovereignsCount);
                                    buyButtonEffect.SetTrigger("buyOut");
                                    StartCoroutine("goldAnimEffectGet");
                                    GoldCount = PlayerPrefs.GetInt("soverigns");
                                    GoldCountText.text = PlayerPrefs.GetInt("soverigns").ToString();
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().cashDttailUpdated();
                                    BuyAnalyticsFn(17, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Warbond branch. It uses the same categories and tables as the sovereign
                        // branch, and each shortage opens the warbond popup (type 1).
                        switch (PlayerPrefs.GetInt("GunType"))
                        {
                            case 0:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    int value1 = (int)System.Convert.ToInt16
                            (StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", SelectGunNo, 0));
                                    StoreDataBase.Instance.
                                editUserDetilas("RIFLEGUNS", SelectGunNo, 0,
                                (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");

                                    if (SelectGunNo == 0)
                                    {
                                        StoreDataBase.Instance.editUserDetilas("SQUADMATESGUNS",
                                            3, 2, (value1 + buyItemCount).ToString());
                                    }
                                    CommonControlObject.SubCategoryCtrl.RifflesGunSet.GetComponent<StoreRifleGuns>().MDetailsUpdated();
                                    BuyAnalyticsFn(0, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 1:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    int value1 = (int)System.Convert.ToInt16
                            (StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", SelectGunNo, 0));
                                    StoreDataBase.Instance.
                                editUserDetilas("MACHINEGUNS", SelectGunNo, 0,
                                (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    if (SelectGunNo < 2)
                                    {
                                        GunEquipPanel.SetActive(true);
                                    }
                                    GunUpgradeBuyPanel.SetActive(false);

                                    CommonControlObject.SubCategoryCtrl.MachineGunSet.GetComponent<StoreMachineGunCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(1, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 2:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16
                            (StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.
                                editUserDetilas("PISTOLGUNS", SelectGunNo, 0,
                                (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.PisolGunSet.GetComponent<StorePistolCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(2, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 3:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("SUB_MACHINEGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    SMGTableGunScript.OnEnable();

                                    // In tutorial stage 2, a warbond sub-machine-gun purchase
                                    // sends a tutorial event through PlayFabEvent in place of the
                                    // usual purchase analytics. It also runs tutorial step 2.
                                    if (PlayerPrefs.GetInt("ttLevel") ==2)
                                    {
                                        TutorialActions(2);
                                        PlayFabEvent.playfabEventScript.OnEventTutStore("FTUE_WeponBuy",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), 
                                            "0", "SUB_MACHINEGUNS",buyItemCount);
                                        CommonControlObject.SubCategoryCtrl.iSTutorialActiveCount = 2;
                                    }
                                    else
                                    {
                                        BuyAnalyticsFn(3, SelectGunNo, value3, CashCount);
                                    }
                                    CommonControlObject.SubCategoryCtrl.Sub_MachineGunSet.GetComponent<StoreSMGTable>().MDetailsUpdated();
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 4:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(
                                        StoreDataBase.Instance.getUserDetilas("SHOTGUNS", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("SHOTGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.ShotunSet.GetComponent<ShotGunCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(4, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 5:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                        getUserDetilas("SEMIRIFLEGUNS", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("SEMIRIFLEGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.SemiAutomaticGunSet.GetComponent<SemiAutoRifilesCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(5, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 6:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                        getUserDetilas("Light_MACHINEGUNS", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("Light_MACHINEGUNS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.lightMachineGunSet.GetComponent<StoreLightMachineGunCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(6, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;

                            case 10:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                   getUserDetilas("ARMOR", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("ARMOR"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.ArmorSet.GetComponent<StoreArmorCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(10, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 11:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                   getUserDetilas("HELMET", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("HELMET"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.HelmetSet.GetComponent<StoreHelmetCtrl>().MDetailsUpdated();
                                    // A warbond helmet purchase during the helmet step sends its
                                    // tutorial event and advances storeTut to 3, in place of the
                                    // usual analytics.
                                    if (PlayerPrefs.GetInt("storeTut") == 1)
                                    {
                                        TutorialActions(12);
                                        PlayFabEvent.playfabEventScript.OnEventTutStore("FTUE_ArmouryHelmetBuy",
                                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), 
                                            "0", "HELMET", buyItemCount);
                                    }
                                    else
                                    {
                                        BuyAnalyticsFn(11, SelectGunNo, value3, CashCount);
                                    }
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 12:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                   getUserDetilas("MASK", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("MASK"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.maskSet.GetComponent<StoreMaskCtrl>().MDetailsUpdated();
                                    BuyAnalyticsFn(12, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 13:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                   getUserDetilas("GRENADE", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("GRENADE"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().GDetailsUpdated();
                                    // A warbond grenade purchase during the grenade step sends its
                                    // tutorial event and advances storeTut to 1, in place of the
                                    // usual analytics.
                                    if (PlayerPrefs.GetInt("storeTut") == 0)
                                    {
                                        TutorialActions(10);
                                        PlayFabEvent.playfabEventScript.OnEventTutStore("FTUE_ArmouryGrenadeBuy",
                                            PlayerPrefs.GetInt("warBonds"),PlayerPrefs.GetInt("soverigns"),PlayerPrefs.GetInt("xpLevel"), "0",
                                            "GRENADE",buyItemCount);
                                    }
                                    else
                                    {
                                        BuyAnalyticsFn(13, SelectGunNo, value3, CashCount);
                                    }
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 14:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    int value1 = (int)System.Convert.ToInt16(StoreDataBase.Instance.
                                   getUserDetilas("OTHERS", SelectGunNo, 0));
                                    CashCount = CashCount - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    StoreDataBase.Instance.editUserDetilas("OTHERS"
                                        , SelectGunNo, 0, (value1 + buyItemCount).ToString());
                                    buyButtonEffect.SetTrigger("buyOut");
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BDetailsUpdated();
                                    BuyAnalyticsFn(14, SelectGunNo, value3, CashCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 15:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    PerksData perksdetails = gameData.Loadperks();

                                    int airstrike =
                                        perksdetails._iPerksDetails[0].airStrikeCount;
                                    int firehowizer =
                                        perksdetails._iPerksDetails[0].fireHowitzerCount;
                                    int flare =
                                        perksdetails._iPerksDetails[0].flareCount;


                                    CashCount = CashCount - value3;

                                    if (SelectGunNo == 1)
                                    {
                                        airstrike += buyItemCount;
                                        BuyAnalyticsFn(15, SelectGunNo, value3, CashCount);
                                    }
                                    else if (SelectGunNo == 0)
                                    {
                                        firehowizer += buyItemCount;
                                        BuyAnalyticsFn(15, SelectGunNo, value3, CashCount);
                                    }
                                    else if (SelectGunNo == 2)
                                    {
                                        flare += buyItemCount;
                                        BuyAnalyticsFn(15, SelectGunNo, value3, CashCount);
                                    }

                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    buyButtonEffect.SetTrigger("buyOut");

                                    perksdetails._iPerksDetails[0].airStrikeCount = airstrike;
                                    perksdetails._iPerksDetails[0].fireHowitzerCount = firehowizer;
                                    perksdetails._iPerksDetails[0].flareCount = flare;

                                    gameData.savePerksDetails(1, perksdetails);
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().perksDetailsUpdated();

                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BuyPerks();
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                            case 16:
                                if (purchase_Script == null)
                                {
                                    purchase_Script =
                                        (PurchaseHandler)FindObjectOfType(typeof(PurchaseHandler));
                                }
                                if (SelectGunNo == 0)
                                {
                                    purchase_Script.Purchase("zwarpack1");
                                }
                                else if (SelectGunNo == 1)
                                {
                                    purchase_Script.Purchase("zwarpack2");
                                }
                                else
                                {
                                    purchase_Script.Purchase("zwarpack3");
                                }
                                break;
                            case 17:
                                if ((CashCount >= value3))
                                {
                                    StartCoroutine("cashAnimEffect");
                                    CashCount = CashCount
                                    - value3;
                                    PlayerPrefs.SetInt("warBonds", CashCount);
                                    PlayerPrefs.SetInt("soverigns", PlayerPrefs.GetInt("soverigns")
                                + StoreJson.Instance.CurrencyPricrData[SelectGunNo].SovereignsCount);
                                    buyButtonEffect.SetTrigger("buyOut");
                                    StartCoroutine("goldAnimEffectGet");
                                    GoldCount = PlayerPrefs.GetInt("soverigns");
                                    GoldCountText.text = PlayerPrefs.GetInt("soverigns").ToString();
                                    CommonControlObject.SubCategoryCtrl.SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().cashDttailUpdated();
                                    BuyAnalyticsFn(17, SelectGunNo, value2, GoldCount);
                                }
                                else
                                {
                                    insufficientPopupFn(1);
                                }
                                break;
                        }
                    }
                    // Runs after every available purchase attempt, successful or not, so the
                    // header labels match the stored balances.
                    HeaderUpdate();
                }
                else
                {
                    infopopup.SetActive(true);
                }
                break;
            case 22:
                DescriptionPopup.SetActive(false);
                break;
            // Equip action. Only machine guns are handled. The row is stored in "GunEquiped", and
            // the gun details are saved with its current magazine and cooldown values. The equip
            // panel then closes for every category.
            case 23://GUN EQUIP
                soundSourceList[0].Play();
                int GunType = PlayerPrefs.GetInt("GunType");
                switch (GunType)
                {
                    case 1://MACHINEGUNS
                        PlayerPrefs.SetInt("GunEquiped", SelectGunNo);
                        gameData.saveGunDetails(SelectGunNo, AmmoBoxCount(SelectGunNo),
                            CoolantCount(SelectGunNo), 35, 3, 1);
                        CommonControlObject.SubCategoryCtrl.MachineGunSet.GetComponent<StoreMachineGunCtrl>().MDetailsUpdated();
                        break;
                }
                GunEquipPanel.SetActive(false);
                break;
            case 24:
                // Raises the quantity with no upper limit and redraws the total, which is unit
                // price times count. From a count of 1 at a price of 50, it shows 2 and 100.
                buyItemCount += 1;
                buyItemIncrementBtn.interactable = true;
                buyItemCountText.text = buyItemCount.ToString();
                GunBuyBtnPrice.text = (buyItemAmount * buyItemCount).ToString();
                break;
            case 25://decerement
                // Lowers the quantity, never below 1, and redraws the total. When the count
                // reaches 1, buyItemIncrementBtn becomes non-interactable again, as it is after
                // BuyPanelFn.
                if (buyItemCount > 1)
                {
                    buyItemCount -= 1;
                }
                buyItemCountText.text = buyItemCount.ToString();
                GunBuyBtnPrice.text = (buyItemAmount * buyItemCount).ToString();
                if (buyItemCount == 1)
                {
                    buyItemIncrementBtn.interactable = false;
                }
                break;
            // Forwards to the sub-category controller's upgrade handler and hides the tutorial
            // upgrade pointer.
            case 26:
                CommonControlObject.SubCategoryCtrl.UpgradeBtnClick();
                TutUpgradeBtn.SetActive(false);
                break;
        }
    }

    #region Google Analytics
    /// <summary>
    /// Sends a purchase event through PlayFabEvent. The event carries a fixed item name and group
    /// chosen by category type and row, together with the current quantity. The balances and level
    /// are read from PlayerPrefs at the moment of the call. Rows without a case send nothing.
    /// </summary>
    void BuyAnalyticsFn(int type, int itemNO, float price, float priceInHand)
    {
        switch (type)
        {
            // Weapon categories 0 to 6 report under one event name. Equipment, perks and
            // currencies (10 to 17) report under another.
            case 0://riffle
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),"Lee_Enfield","BOLT_ACTION_RIFLES", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "Mauser1898", "BOLT_ACTION_RIFLES", buyItemCount);
                        break;
                }
                break;
            case 1://machine gun
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "Lewis", "Machime_Gun", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "ModelM1909", "Machime_Gun", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "Vickers_point_303", "Machime_Gun", buyItemCount);
                        break;
                    case 3:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "GhastX2", "Machime_Gun", buyItemCount);
                        break;
                }
                break;
            case 2://pistol
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                                     PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                     PlayerPrefs.GetInt("xpLevel"), "Luger_08", "Pistol", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "Mauser_BroomHandle_9mm", "Pistol", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "point_45_1911_Colt", "Pistol", buyItemCount);
                        break;
                    case 3:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "Luger_LP08_4_inch", "Pistol", buyItemCount);
                        break;
                }
                break;
            case 3://sub machine gun
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "MP18", "SubMachineGun", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                                   PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                   PlayerPrefs.GetInt("xpLevel"), "Hellriegel", "SubMachineGun", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "ProtoThompson", "SubMachineGun", buyItemCount);
                        break;
                }
                break;
            case 4://SHOTGUN
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "Winchester1897SG", "ShotGun", buyItemCount);
                        break;
                }
                break;
            case 5://semi auto
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                                 PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                 PlayerPrefs.GetInt("xpLevel"), "HowellAutomatic", "SEMI AUTO RIFLES", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                             PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                             PlayerPrefs.GetInt("xpLevel"), "Mondragon", "SEMI AUTO RIFLES", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                             PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                             PlayerPrefs.GetInt("xpLevel"), "HoutRoss", "SEMI AUTO RIFLES", buyItemCount);
                        break;
                    case 3:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "FarquharHill", "SEMI AUTO RIFLES", buyItemCount);
                        break;
                }
                break;
            case 6://lightmachine gun
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Buy",
                             PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                             PlayerPrefs.GetInt("xpLevel"), ".LMG.BAR1918", "LightMachineGun", buyItemCount);
                        break;
                }
                break;
                case 10://ARMOR
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                             PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                             PlayerPrefs.GetInt("xpLevel"), "BodyArmor", "Armour", buyItemCount);
                        break;
                }
                break;
            case 11://helmet
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "Stimpanzer_M1917", "Helmet", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), ".Brodie_M1917", "Helmet", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "Stahlhelm_M1916", "Helmet", buyItemCount);
                        break;
                }
                break;
            case 12://Mask
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "GasMask", "Mask", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "GrillMAsk", "Mask", buyItemCount);
                        break;
                }
                break;
            case 13://grenades
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "MillsBomb", "Grenade", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "APstick", "Grenade", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "StickGrenades", "Grenade", buyItemCount);
                        break;
                }
                break;
            case 14://others
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "Bayonet", "Bayonet", buyItemCount);
                        break;
                }
                break;
            case 15:
                switch (itemNO)
                {
                    case 0:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                                  PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                                  PlayerPrefs.GetInt("xpLevel"), "FireHowitzer", "Perks", buyItemCount);
                        break;
                    case 1:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"), "AirStrike", "Perks", buyItemCount);
                        break;
                    case 2:
                        PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                            PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),"Flare", "Perks", buyItemCount);
                        break;
                }
                break;
            // Currency purchases (16 and 17) send an empty item name and identify the currency by
            // the group field.
            case 16:
                PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                    PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                    PlayerPrefs.GetInt("xpLevel"),string.Empty,"soverigns", buyItemCount);
                break;
            case 17:
                PlayFabEvent.playfabEventScript.OnEventTutStore("Armoury_Buy",
                    PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"),
                    PlayerPrefs.GetInt("xpLevel"), string.Empty,"warBonds", buyItemCount);
                break;
        }
    }
    #endregion

    /// <summary>
    /// Set by BuyPanelFn's availability table and checked before any buy in BtnAction(21). It
    /// starts false, so a buy with no panel set up opens the info popup.
    /// </summary>
    bool isItemAvailable;
    public Text SquadCount;

    public void CloseInfoPopUp()
    {
        infopopup.SetActive(false);
    }

    public GameObject andriodBackuppopUp;

    bool isAndroidBtnClick = false;

    /// <summary>
    /// Quit confirmation flow: 0 opens the popup, 1 closes it, and 2 quits the application.
    /// </summary>
    public void AndroidBackBtnAction(int type)
    {
        switch (type)
        {
            case 0:
                andriodBackuppopUp.SetActive(true);
                break;
            case 1:
                andriodBackuppopUp.SetActive(false);
                isAndroidBtnClick = false;
                break;
            case 2:
                Application.Quit();
                break;
        }
    }

    /// <summary>
    /// Escape, which Unity also reports for the Android back key, follows the store's back
    /// navigation. At the top level (BackBtnType 4) it asks whether to quit. At any deeper level it
    /// performs the same back action as the on-screen button.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (BackBtnType == 4)
            {
                AndroidBackBtnAction(0);
            }
            else
            {
                BtnAction(3);
            }
        }
    }
}
