/*
 * Drives the home-screen loadout. On Awake it builds a new player's squad of 32 members through
 * GameData and hides the eight member canvases. On Start it repositions side panels on wide
 * screens, runs the header, tutorial and XP setup, and fills the member name table. Squad state
 * lives in SquadData loaded from GameData and is reloaded before most reads. Members go into up to
 * eight loadout slots, with sMTempIndex pointing at the next free slot and the PlayerPrefs key
 * "ActiveSquadCount" mirroring it; recuritNewSM rebuilds the slots from scratch, the add methods
 * append one member, and SmHealthUpdates heals hospitalised members over time and appends them
 * once recovered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class LoadOutCtrl : ZWarAnalytics
{
    public GameData gameInData;
    public GameObject SquadMateWindow, rightSquadMateWindow;
    public Text specialSkilText, classText, healthText;
    public Slider healthSlider;
    public Text armourText, marksmanshipText, weaponHandilingText, CQCText, sanityText;
    public Slider sanitySlider;
    public Text killsText, missionsText, xPText;
    public Slider xPSlider;
    public Text commentText;
    public Animator infoPopUp;
    public GameObject infoPopUp1, infoPopUp2, infoPopUp1Btn, infoPopUp2Btn;

    #region "Perk 1 Vairaib"

    public GameObject weaponPopUp, gunListPopUp;
    public Text gunlistHeadLineText;
    public GameObject contentObj;
    public RectTransform contentSize;
    public GameObject gunListPrefab;
    public Sprite[] RiffileSprite, subMachineGunSprite, semiRiffileGunSprite,
        lightMachineGunSprite, ShotGunSprite;
    

    #endregion
    #region  "Weapon Popup"
    //Gun popup
    List<GameObject> gunTempObj = new List<GameObject>();
    private int tempGunCount;
    GameObject _obj, previousObj;
    int selectGunType, selectgunIndex;
    int currentSMIndex, currentGunType, CuttrntGunIndex, currentArmorIndex, currentHelmetIndex, currentMaskIndex, currentGrenadeIndex, currentBayonetIndex, currentPistolIndex;
    public GameObject aromourEquipedObj;
    public Image aromourEquipedImg;
    #endregion

    #region "Inventory Popup"
    public GameObject weaponMainPopUp;
    public Image weaponBtn, equipmentBtn;
    public GameObject equipmentPopUp;
    public GameObject SMBtnTab;
    public Text weaponNameText;
    public GameObject armorListPopUp;
    public Text ewuipmentText;
    public GameObject contentEquipmentObj;
    public RectTransform contentEquipMentSize;
    public GameObject armorListPrefab;
    public GameObject equipMentEquipBtn;
    int selectItemType, selectItemIndex;
    public Sprite[] armourSprite;
    //ArmourCode
    public GameObject selectedArmourImage;
    public GameObject[] SelectedImage;
    //helmetCode
    public GameObject helmetlistPopUp;
    public Text helmetlistheadline;
    public GameObject contentHelmetObj;
    public RectTransform contentHelmetSize;
    public GameObject helmetListPrefab;
    public Sprite[] helmetSprite;
    public GameObject helmetEquipedObj;
    public Image helmetEquipedImg;

     //MaskCode
  
    public GameObject maskEquipedObj;
    public Image maskEquipedImg;
    public Sprite[] maskSprite;

     //Grenade
    public GameObject grenadeEquipedObj;
    public Image grenadeEquipedImg;
    public Sprite[] grenadeSprite;

    //pistol rifilemen code
    public GameObject othersPopUP;
    public GameObject pistolGunPrefab;
    public Image otherEquipedImg;
    public GameObject otherEquipedObj;
    public Text otherEquipedText;
    public Sprite[] pistolSprite;
    public Sprite[] byonetSprite;

    //SM3dModel face codes
    public Transform[] sMArmorPos;
    public Transform[] sMGasMaskPos;
    public Transform[] sMGrillMaskPos;
    public Transform[] sMMaskPouchPos;
    public Transform[] sMGrenadeBagPos;
    public Transform[] sMBayonatePos;
    public Transform[] sMShamblerHelmetPos;
    public Transform[] sMHeavyHelmetPos;
    public Transform[] sMRifileManHelmetPos;
    public GameObject[] sMCap;
    GameObject equipTempObj;
    #endregion

    #region "Gun Selection"
    public Animator StatusPopup;
    public GameObject PrimaryLeftArrow, secondaryLeftArrow, PrimaryRightArrow, SecondaryRightArrow;
    public Image PrimaryGunImg, SecondaryGunImg;
    public Sprite[] PrimaryGunImage, SecondaryGunImage;
    public GameObject EqipeBtn, EquippedText;
    int PrimaryGunEquipNo, PrimaryGunBuyNo, PrimaryGunSelctionNo, SecondaryGunNo;
    public Text GoldCount, CashCount, SquadCount;
    public GameObject[] SMLFGun, SMFHGun, SMMPGun, SMMUERGun, SMWnGun, SMHelgriegal, SMSpringfield,
        SMMosin, SMHowell, SMSHoutRoss, SMChauchat, SMBurton, SMBeretta, SMRemmingtion;
    public GameObject[] SMUICanavas;
    public HomeUI homeUICtrl;
    int SMNo, smTempPos;
    public Text PrimaryGunName;
    public Animator LoadOupPopUP;
    public GameObject TobBar, backBtn;
    int GunTypeSelected;
    public Animator PlayerCam;
    public GameObject[] LFKnife, MPKnife, HFKnife;
    public bool IsSecondaryClick;
    public GameObject OutOFStock;
    public Text GunCount;
    public GameObject MainBlocker;
    public GameObject[] SquadList;
    #endregion

    /// <summary>
    /// Sets up the screen timeout, daily rewards, header, tutorial step and XP bar; Start calls it
    /// before squadNames is assigned.
    /// </summary>
    public void LoudOutStartCall()
    {
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        dailyScript = GetComponent<DailyRewardScript>();
        dailyScript.ButtonInitialzation();
        // The header refreshes after 0.1 s. The delay lets Start finish first, including filling
        // squadNames, which is assigned after this call.
        Invoke("HeaderUpdate", 0.1f);
        // Any ttLevel other than 3, including 0 for a new player, starts tutorial action 2.
        if (PlayerPrefs.GetInt("ttLevel") != 3)
        {
            TutorialActions(2);
        }
        playerXpCalculation();

    }
    /// <summary>
    /// Fills the player XP bar on a 0 to 10 scale: stored xp divided by the playerXP threshold for
    /// the stored xpLevel, times 10, truncated. For xp 300 at xpLevel 1 the threshold is 600, so
    /// 300 / 600 * 10 = 5. xpLevel must stay within the 18 entries of playerXP or the lookup
    /// throws.
    /// </summary>
    void playerXpCalculation()
    {
        float currentXp = PlayerPrefs.GetInt("xp");
        float levelXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        float sliderValue = currentXp / levelXp * 10f;
        // The cast truncates, so 599 of 600 XP gives 9.98 and shows as 9, not 10.
        playerXPSlider.value = (int)sliderValue;
        playerXpLevel.text = PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValue.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();
    }
    void Awake()
    {
        // soundSourceList holds every AudioSource component on SoundObj, in component order.
        soundSourceList = SoundObj.GetComponents<AudioSource>();
        // A new player's squad is made here, before the home's scripts read it in their Start.
        SMUpdate();
    }
    /// <summary>
    /// Sets HospitalTut to 1 on each launch, adjusts panels, runs LoudOutStartCall and assigns
    /// squadNames last.
    /// </summary>
    void Start()
    {
        PlayerPrefs.SetInt("HospitalTut", 1);
        // On screens wider than 2400 pixels six panels move to fixed local x offsets; each keeps
        // its y and gets z 0.
        if (Screen.width > 2400)
        {
            rightSidePopUp.transform.localPosition = new Vector3(-250,rightSidePopUp.transform.localPosition.y,0);
            leftSidePopUp.transform.localPosition = new Vector3(196,leftSidePopUp.transform.localPosition.y,0);
            squadListPopUp.transform.localPosition = new Vector3(300,squadListPopUp.transform.localPosition.y,0);
            squadInfoPopUp.transform.localPosition = new Vector3(-220,squadInfoPopUp.transform.localPosition.y,0);
            tutRightPopUp.transform.localPosition = new Vector3(300,tutRightPopUp.transform.localPosition.y,0);
            tutLeftPopUp.transform.localPosition = new Vector3(-220, tutLeftPopUp.transform.localPosition.y, 0);
          

        }
        loadoutScript = this;
        LoudOutStartCall();
        // Names are indexed by squad member index, so member i shows squadNames[i]; the table
        // holds 36 entries for the 32 member indices used here.
        squadNames = new string[] { "PRIVATE HARRY", "PRIVATE SMITH", "PRIVATE JONES", "PRIVATE OWEN"
            , "PRIVATE LAURIE", "PRIVATE ATKINSON","PRIVATE HARRY 1", "PRIVATE SMITH 1", "PRIVATE JONES 1", "PRIVATE OWEN 1"
            , "PRIVATE LAURIE 1", "PRIVATE ATKINSON 1","PRIVATE HARRY 2", "PRIVATE SMITH 2", "PRIVATE JONES 2", "PRIVATE OWEN 2 "
            , "PRIVATE LAURIE 2", "PRIVATE ATKINSON 2","PRIVATE HARRY 3", "PRIVATE SMITH 3", "PRIVATE JONES 3", "PRIVATE OWEN 3"
            , "PRIVATE LAURIE 3", "PRIVATE ATKINSON 3","PRIVATE HARRY 4", "PRIVATE SMITH 4", "PRIVATE JONES 4", "PRIVATE OWEN 4"
            , "PRIVATE LAURIE 4", "PRIVATE ATKINSON 4","PRIVATE HARRY 5", "PRIVATE SMITH 5", "PRIVATE JONES 5", "PRIVATE OWEN 5",
            "PRIVATE LAURIE 5", "PRIVATE ATKINSON 5" };

    }
    //Squad section
    void SMUpdate()
    {        
        // ttLevel 0 marks a first run: the GPU name is sent as an event, perks are set up and each
        // of the 32 members is initialised with changeSmAtIndexFirstTime(i, 0, 0, 1).
        if (PlayerPrefs.GetInt("ttLevel") == 0)
        {
            PlayFabEvent.playfabEventScript.OnEventGPU(SystemInfo.graphicsDeviceName.ToString());
            ChangePerksDetails();
            for (int i = 0; i < 32; i++)
            {
                changeSmAtIndexFirstTime(i, 0, 0, 1);
            }
        }       
        // Loading after the first-run setup means allSMs already holds the freshly written
        // members.
        allSMs = gameInData.LoadSquad();
        // All eight member canvases start hidden.
        for (int i = 0; i < 8; i++)
        {
            SMUICanavas[i].SetActive(false);
        }
    }
    /// <summary>
    /// Recurits the new sM.
    /// </summary>
    public void recuritNewSM()
    {
        // Rebuilds the loadout from zero: all eight slots are shown, the slot cursor reset, and
        // each of the 32 members checked in index order, so lower indices take earlier slots.
        // Slots left empty are hidden again when the last member is checked. This path leaves
        // activeSquadCount unchanged.
        for (int i = 0; i < 8; i++)
        {
            SquadList[i].SetActive(true);
        }
        sMTempIndex = 0;
        for (int i = 0; i < 32; i++)
        {
            CheckSquadStatus(i);
        }
    }
    /// <summary>
    /// Places one member into the next free slot if it is active and healthy enough. otherValues[5]
    /// is read as status and otherValues[4] as health; status 1 with health at or above
    /// hospitalHealthValue (140) fills a slot, while status 1 below 140 or status 2 below 140 can
    /// open tutorial popup 9 when HospitalTut is 0 and ttLevel is at least 6. Other statuses do
    /// nothing.
    /// </summary>
    void CheckSquadStatus(int smIndex)
    {
        // The squad is reloaded on every call, so one pass over 32 members loads it 32 times.
        allSMs = gameInData.LoadSquad();
        if (Convert.ToInt32(allSMs._iSmDetails[smIndex].otherValues[5]) == 1)
        {
            if (allSMs._iSmDetails[smIndex].otherValues[4] >= hospitalHealthValue)
            {
                // The slot's SMValue records which member it shows and which slot it is.
                SMValue val = SquadList[sMTempIndex].GetComponent<SMValue>();
                val.sMIndex = smIndex;
                val.sMPos = sMTempIndex;
                // The gun is set first, then equipment categories 0 to 4.
                SMGunSelection(smIndex, sMTempIndex);
                SMEquipMentCheck(smIndex, 0, sMTempIndex);
                SMEquipMentCheck(smIndex, 1, sMTempIndex);
                SMEquipMentCheck(smIndex, 2, sMTempIndex);
                SMEquipMentCheck(smIndex, 3, sMTempIndex);
                SMEquipMentCheck(smIndex, 4, sMTempIndex);
                // The name comes from squadNames by member index, not by slot position.
                SMName[sMTempIndex].text = squadNames[smIndex];
                sMTempIndex++;
                // Written after each placement, so the pref ends equal to the number of filled
                // slots.
                PlayerPrefs.SetInt("ActiveSquadCount", sMTempIndex);                
                SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
            }
            else
            {
                if (PlayerPrefs.GetInt("HospitalTut") == 0)
                {
                    if (PlayerPrefs.GetInt("ttLevel") >= 6)
                    {
                        tutorialPopUp[9].SetActive(true);
                        isHospitalTutActive = true;
                    }
                }
            }
        }
        else if (Convert.ToInt32(allSMs._iSmDetails[smIndex].otherValues[5]) == 2)
        {
            if (allSMs._iSmDetails[smIndex].otherValues[4] < hospitalHealthValue)
            {

                if (PlayerPrefs.GetInt("HospitalTut") == 0)
                {
                    if (PlayerPrefs.GetInt("ttLevel") >= 6)
                    {
                        tutorialPopUp[9].SetActive(true);
                        isHospitalTutActive = true;
                    }
                }
            }
        }
        // Index 31 is the last member, so this runs once per full pass and turns off every slot
        // from sMTempIndex up to 7; with 5 placed members, slots 5, 6 and 7 are hidden.
        if (smIndex == 31)
        {
            for (int i = sMTempIndex; i < 8; i++)
            {
                SquadList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Appends one member to the next free slot with no status or health check, then advances the
    /// cursor and the pref. activeSquadCount and sMTempIndex are separate counters: this method
    /// raises both, while recuritNewSM resets only sMTempIndex.
    /// </summary>
    public void SMAddInLoadOut(int smIndex)
    {

        activeSquadCount++;
       
        SquadList[sMTempIndex].SetActive(true);
        allSMs = gameInData.LoadSquad();
        SMValue val = SquadList[sMTempIndex].GetComponent<SMValue>();
        val.sMIndex = smIndex;
        val.sMPos = sMTempIndex;
        SMGunSelection(smIndex, sMTempIndex);
        SMEquipMentCheck(smIndex, 0, sMTempIndex);
        SMEquipMentCheck(smIndex, 1, sMTempIndex);
        SMEquipMentCheck(smIndex, 2, sMTempIndex);
        SMEquipMentCheck(smIndex, 3, sMTempIndex);
        SMEquipMentCheck(smIndex, 4, sMTempIndex);
        SMName[sMTempIndex].text = squadNames[smIndex];
        sMTempIndex++;
        PlayerPrefs.SetInt("ActiveSquadCount", sMTempIndex);        
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
    }
    /// <summary>
    /// Whens the new player from hospital.
    /// </summary>
    /// <param name="smIndex">Sm index.</param>
    public void NewSMAddInLoadOut(int smIndex)
    {
        // Same as SMAddInLoadOut, but first adds 1 to the two stored RIFLEGUNS values at (1, 1)
        // and (1, 0), each read, parsed as a 16-bit integer and written back.
        activeSquadCount++;

         int tempRifile = 0;
        int tempOtherRifile = 0;

         tempRifile = System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", 1, 1));
        StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", 1, 1, (tempRifile + 1).ToString());

         tempOtherRifile = System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", 1, 0));
        StoreDataBase.Instance.editUserDetilas("RIFLEGUNS", 1, 0, (tempOtherRifile + 1).ToString());

        SquadList[sMTempIndex].SetActive(true);
        allSMs = gameInData.LoadSquad();
        SMValue val = SquadList[sMTempIndex].GetComponent<SMValue>();
        val.sMIndex = smIndex;
        val.sMPos = sMTempIndex;
         SMGunSelection(smIndex, sMTempIndex);
        SMEquipMentCheck(smIndex, 0, sMTempIndex);
        SMEquipMentCheck(smIndex, 1, sMTempIndex);
        SMEquipMentCheck(smIndex, 2, sMTempIndex);
        SMEquipMentCheck(smIndex, 3, sMTempIndex);
        SMEquipMentCheck(smIndex, 4, sMTempIndex);
        SMName[sMTempIndex].text = squadNames[smIndex];
        sMTempIndex++;
        PlayerPrefs.SetInt("ActiveSquadCount", sMTempIndex);        
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
    }
    /// <summary>
    /// Sms the health update.
    /// </summary>
    void SmHealthUpdates()
    {
        // Heals hospitalised members and returns recovered ones to the loadout, re-running every 3
        // seconds while fewer than 8 are active. For each status 2 member below squadHealthValue,
        // health grows by 0.2 per second since its saved TimeValue, capped at 200. Example: health
        // 100 after 250 seconds becomes 150, reaching hospitalHealthValue (140), so status becomes
        // 1 and the member joins a slot; after 150 seconds it would be 130 and stay in status 2.
        allSMs = gameInData.LoadSquad();
        if (activeSquadCount < 8)
        {
            for (int i = 0; i < 32; i++)
            {

                if (Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 2)
                {
                    int status = 2;
                    float healthValue = allSMs._iSmDetails[i].otherValues[4];
                    allSMs._iSmDetails[i].currentGunIndex = allSMs._iSmDetails[i].currentGunIndex;
                    // Status 2 members get primaryIndex and secondaryIndex reset to 0 on every
                    // pass.
                    allSMs._iSmDetails[i].primaryIndex = 0;
                    allSMs._iSmDetails[i].secondaryIndex = 0;
                    if (allSMs._iSmDetails[i].otherValues[4] < squadHealthValue)
                    {
                        EndTime = UnbiasedTime.Instance.Now();
                        LifeSpanDiffence = EndTime.Subtract(Convert.ToDateTime(allSMs._iSmDetails[i].TimeValue));
                        healthValue += (float)LifeSpanDiffence.TotalSeconds * 0.2f;

                        if (healthValue > squadHealthValue)
                        {
                            healthValue = squadHealthValue;
                        }
                        if (healthValue >= hospitalHealthValue)
                        {
                            // activeSquadCount can rise during this loop through SMAddInLoadOut,
                            // so once eight are active, members that recover later in the same
                            // pass get status 5 instead of joining.
                            if (activeSquadCount < 8)
                            {
                                status = 1;
                            }
                            else
                            {
                                status = 5;
                            }
                        }
                       
                        // A new 12-value array is built with only health (index 4) and status
                        // (index 5) replaced; the member's otherValues must hold at least 12
                        // entries.
                        float[] otherVal = new float[12]{    allSMs._iSmDetails[i].otherValues[0],
                                                      allSMs._iSmDetails[i].otherValues[1],
                                                      allSMs._iSmDetails[i].otherValues[2],
                                                      allSMs._iSmDetails[i].otherValues[3],
                                                      healthValue,
                                                      status,
                                                      allSMs._iSmDetails[i].otherValues[6],
                                                      allSMs._iSmDetails[i].otherValues[7],
                                                      allSMs._iSmDetails[i].otherValues[8],
                                                      allSMs._iSmDetails[i].otherValues[9],
                                                      allSMs._iSmDetails[i].otherValues[10],
                                                      allSMs._iSmDetails[i].otherValues[11]
                                                     };
                        allSMs._iSmDetails[i].otherValues = otherVal;

                    }

                    allSMs._iSmDetails[i].equipItemValues = allSMs._iSmDetails[i].equipItemValues;
                    // TimeValue is reset to now on every pass, even without healing, so the next
                    // pass measures only the time since this one and no interval is counted twice.
                    allSMs._iSmDetails[i].TimeValue = UnbiasedTime.Instance.Now().ToString();


                    // The squad is saved before any slot is added, so the stored status is already
                    // 1 when SMAddInLoadOut reloads the squad.
                    gameInData.saveSMDetails(1, allSMs);
                    if (status == 1)
                    {
                        SMAddInLoadOut(i);  
                    }

                }
            }
        }
        // The next pass is scheduled only while fewer than eight members are active.
        if (activeSquadCount < 8)
        {
            Invoke("SmHealthUpdates", 3f);

        }
    }
    #region  "Varaibles"

    //all perk eventies pram
    int[] playerXP = { 200, 600, 1800, 3600, 7200, 12960, 20740, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880 };
    /// <summary>
    /// Twenty rising per-member XP thresholds, flat at 3300 from the seventh entry on.
    /// </summary>
    [HideInInspector]
    public float[] sMXP = { 100f, 250f, 500f, 900f, 1500f, 2300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f, 3300f };

    #endregion

    #region  "Squad UI condition"
    /// <summary>
    /// playerXPSlider gets the 0 to 10 value; playerXpLevel and playerCurrentXpValue get the level
    /// and text such as "300/600".
    /// </summary>
    public Slider playerXPSlider;
    public Text playerXpLevel, playerCurrentXpValue;
    float currentSlider;
    #endregion

    #region  "Sm Details Section"
    /// <summary>
    /// Next free loadout slot, also the count of slots filled so far in the current pass.
    /// </summary>
    public int sMTempIndex;
    /// <summary>
    /// Health at or above which a member counts as recovered and may fill a slot.
    /// </summary>
    [HideInInspector]
    public float hospitalHealthValue = 140f;
    bool isHospitalTutActive;
    //Tutorial code
    public GameObject[] tutorialPopUp;
    
#endregion

    //SmDetails
    SquadData allSMs;
    int activeSMCount;
    /// <summary>
    /// Healing cap in SmHealthUpdates; a status 2 member already at or above it is not healed.
    /// </summary>
    [HideInInspector]
    public float squadHealthValue = 200f;
    public Sprite[] emptySquadItems;

    public ObjectsInHomeEnv ObjectsInHomeEnvScript;

    //UiPopUp
    bool isMakEquip;
    /// <summary>
    /// Raised by both add methods; SmHealthUpdates stops rescheduling once it reaches 8.
    /// </summary>
    int activeSquadCount;
    int TempSquadNo;
    public Text[] SMName;
    public string[] squadNames;

    /// <summary>
    /// Assigned this instance in Start.
    /// </summary>
    LoadOutCtrl loadoutScript;

    public GameObject SoundObj;
    [HideInInspector]
    public AudioSource[] soundSourceList;    

    DailyRewardScript dailyScript;

    //Squad Details 
    //Time Lef Count
    [HideInInspector]
    public DateTime EndTime;
    /// <summary>
    /// EndTime and LifeSpanDiffence keep the current time and the gap since a member's TimeValue
    /// from the latest healing step.
    /// </summary>
    [HideInInspector]
    public TimeSpan LifeSpanDiffence;
    [HideInInspector]
    public TimeSpan LifeSpan;

#region "Feedback window"
    //feedback popUP
    public GameObject feedbackPopUP;
    public InputField feedbackText;
    public GameObject feedbackPopUPOne;
    public GameObject[] selectFirstBtnImg;
    public Text feedBackQustion;
    int feedbackCount;
    //ShowFeedBackAnz
    public Text[] feedBackAnz;
    bool isAnz1, isAnz2, isAnz3, isAnz4, isAnz5;
    bool feedNextBtnClick;

#endregion

    /// <summary>
    /// These six panels are repositioned in Start on screens wider than 2400 pixels.
    /// </summary>
    public RectTransform rightSidePopUp;
    public RectTransform leftSidePopUp;
    public RectTransform squadListPopUp;
    public RectTransform squadInfoPopUp;
    public RectTransform tutLeftPopUp;
    public RectTransform tutRightPopUp;

    public GameObject squadInfoPanel;
    public GameObject[] mainUIBtns;

    //Sensitivity Slider

    public Slider sensitivitySlider;
    public GameObject sensitivityPopup;

    public GameObject andriodBackuppopUp;

    public GameObject[] GraficBtnImage;
    public Image[] GraficBtn;
    public Text[] GraficBtnText;

    float cameraValuOld;

    bool isClickAndroidBackBtn;
}
