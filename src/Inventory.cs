/*
 * Runs the pre-battle setup screen: the player drags defence items and squad members onto grids,
 * steps through a tutorial, previews the enemy waves of the chosen level and buys perks with war
 * bonds before a scene is loaded. Nearly all lasting state lives in PlayerPrefs: the tutorial step
 * "uiTut", the "gridTTFinished" flag, the grid layout in "objList", the chosen wave prefabs in
 * "LevelList", currencies and XP. Start sets the colours and item stock, records the grid, shows
 * the first tutorial hint and calls waveDetailsUpdated. waveDetailsUpdated loads wave prefabs from
 * Resources, counts their enemies per type and lane, and fills the preview list and lane icons.
 * The grid handlers (DragStarted, Deleted, NewObjToGrid, HasChanged) keep the stock array
 * countValues, the previews and the highlight colours in step, while the button handlers advance
 * the tutorial, open popups and finally call SceneManager.LoadScene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Several private methods are started through Invoke or StartCoroutine with their name as a string
/// (TaptoContinueBtn, loadSceneAfterDelay, SquadGirdReset, HidePopUp, cashAnimEffect,
/// cashAnimEffectGet), so renaming one breaks its call without any compile error.
/// </summary>
public class Inventory : MonoBehaviour, IHasChanged, INewObjToGrid
{
    /// <summary>
    /// Parent of the main item grid. Each child carries a Slot whose item field HasChanged reads,
    /// and ChangeItemGridTutorial compares the part of each child's name before the first comma.
    /// </summary>
    public Transform slots;
    /// <summary>
    /// Parent of the second grid, whose children also carry Slot. DragStarted hides it while a type
    /// 10 item is dragged, and HasChanged with a non-zero argument shows it again.
    /// </summary>
    public Transform smSlots;
    /// <summary>
    /// Squad grid. Each child's name must hold a number after its first comma, because
    /// SquadGridTutorialActions converts that part with Convert.ToInt32 into a squad position.
    /// </summary>
    public Transform SquadSlots;
    /// <summary>
    /// One preview holder per item type, indexed by type number. NewObjToGrid keeps at most one
    /// child in each: it destroys the old preview before it builds a new one.
    /// </summary>
    public GameObject[] inventorySlots;
    public GameObject[] inventorySlotsIpad;
    /// <summary>
    /// Prefabs indexed by item type. NewObjToGrid and ChangeItemGridTutorial name each copy with
    /// its type number, and that name is what HasChanged later writes into "objList".
    /// </summary>
    public GameObject[] inventoryPrefab;
    /// <summary>
    /// Tutorial hint objects addressed by fixed indexes 0 to 4. tutorialAction, PlayBtn,
    /// squadPopupBtn, perksBtnAction and SquadGridTutorialActions all toggle them, so the array
    /// needs at least five entries.
    /// </summary>
    public GameObject[] ttObjects;
    /// <summary>
    /// Stock labels. showCount writes the first ten, so the array needs at least ten entries, and
    /// Deleted uses its length as the upper bound on item types.
    /// </summary>
    public Text[] inventoryCounts;
    public Text[] inventoryCountsIpad;

    /// <summary>
    /// Slot background images, which backToNormal returns to normalSlot after every drop or delete.
    /// </summary>
    public Image[] SlotImg;
    /// <summary>
    /// Images of the second grid. DragStarted lights them for types 5, 9 and 11, and HasChanged(0)
    /// and backToNormal restore smDefaultColor.
    /// </summary>
    public Image[] smGridImg;
    /// <summary>
    /// Squad grid images. DragStarted lights them for type 10, and SquadGirdReset or backToNormal
    /// restore squadDefaultColor.
    /// </summary>
    public Image[] SqadGridImg;

    public Text CashCount;
    public Text GolldCount;
    /// <summary>
    /// Remaining stock per item type, eleven entries built in Start. NewObjToGrid and
    /// ChangeItemGridTutorial take from it, Deleted gives back, and showCount displays the first
    /// ten.
    /// </summary>
    int[] countValues;
    public GameObject loading;
    public GameObject homePage;
    public GameObject ipadTemps;
    public Image gridImage;

    /// <summary>
    /// Cached copy of the "gridTTFinished" preference, refreshed only inside tutorialAction.
    /// HasChanged consults this copy, so it keeps running its tutorial branch until tutorialAction
    /// has read a stored 1.
    /// </summary>
    int ttFinished = 0;
    /// <summary>
    /// The five colours below are assigned in Start before any highlight code runs. selectedIColor
    /// marks the grid DragStarted picks for the dragged type; the others are each grid's resting
    /// look.
    /// </summary>
    private Color defaultIColor;
    private Color selectedIColor;
    private Color normalSlot;
    private Color smDefaultColor;
    private Color squadDefaultColor;
    public AudioSource soundObjList;

    /// <summary>
    /// Reused for each wave prefab inside AllEnemyCount, so afterwards it holds the last prefab's
    /// WaveSpawner.
    /// </summary>
    WaveSpawner waveScript;
    WaveEditor WaveEditorScript;

    /// <summary>
    /// Start sets this to 0 before it builds countValues, so every stock entry built from it starts
    /// empty.
    /// </summary>
    int maxNo = 10;
    /// <summary>
    /// Entries of the form "-slotName,itemName". Each HasChanged(0) call clears and rebuilds the
    /// list and joins it into the "objList" preference.
    /// </summary>
    List<string> objList = new List<string>();
    /// <summary>
    /// Enemy list rows created by eachEnemyGrid. eachEnemyDataAdd destroys the rows listed here
    /// before it builds a wave's rows.
    /// </summary>
    List<GameObject> enemyTempObj = new List<GameObject>();

    /// <summary>
    /// XP needed per level, indexed by the stored "xpLevel". It has 18 entries, so only levels 0 to
    /// 17 can be read; any other stored level throws IndexOutOfRangeException in
    /// playerXpCalculation.
    /// </summary>
    private int[] playerXP = new int[] { 200, 600, 1800, 3600, 7200, 12960, 20740,
    24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880 };

    /// <summary>
    /// Number of wave prefabs in waveList, set in waveDetailsUpdated. Every per-wave count and lane
    /// array is sized by it.
    /// </summary>
    int totalWaveNo;
    /// <summary>
    /// Zero-based index of the wave being previewed. WaveArrowClick keeps it between 0 and
    /// totalWaveNo - 1.
    /// </summary>
    int currentWaveNo;
    public Text totalWaveNoText;
    public GameObject nextWave;
    public GameObject prevWave;
    public GameObject contentEnemyObj;
    public RectTransform contentEnemySize;
    public GameObject EnemyListPrefab;
    /// <summary>
    /// The row eachEnemyGrid instantiated last; the same object is also tracked in enemyTempObj.
    /// </summary>
    GameObject _obj;
    /// <summary>
    /// Names of the loaded wave prefabs in load order. The first is added bare and each later one
    /// with a leading "-", so joining them gives a "-"-separated list such as
    /// "NuetralSimple-NeutralMedium2".
    /// </summary>
    List<string> LevelList = new List<string>();
    /// <summary>
    /// Prefabs loaded from Resources, parallel to LevelList. Index i here is wave i in every
    /// per-wave array and in currentWaveNo.
    /// </summary>
    List<GameObject> waveList = new List<GameObject>();
    //player xp Level section
    public Slider playerXPSlider;
    public Text playerXpLevel;
    public Text playerCurrentXpValue;
    public GameObject perksPopUp;
    /// <summary>
    /// Source and sink for perk counts: Loadperks supplies them, and perksDataUpdate writes them
    /// back through savePerksDetails.
    /// </summary>
    public GameData gameInData;
    /// <summary>
    /// Effect object switched on and off by the two cash coroutines, each of which fires its own
    /// trigger.
    /// </summary>
    public Animator cashEffect;
    /// <summary>
    /// War bonds popup, opened by perksBtnAction case 8 or by a purchase without enough bonds, and
    /// closed by case 9 or by HidePopUp.
    /// </summary>
    public Animator warBondsPopUp;
    public Text airstrikeCountText;
    public Text flareCountText;
    public Text howtzerCountText;

    public GameObject inventoryArea;
    public GameObject roster;
    public GameObject enemyDetails;

    /// <summary>
    /// Tutorial popups addressed by index 0 to 5. Indexes 0 to 2 are the tapped-through steps, 3
    /// opens from PlayBtn at step 7, and 4 and 5 belong to the roster part of the tutorial.
    /// </summary>
    public GameObject[] tutorialPopUP;
    /// <summary>
    /// Tap-to-continue prompt, shown one second after a tutorial popup opens and hidden by
    /// tutorialBtnClick case 0.
    /// </summary>
    public GameObject taptoContinuePopUP;
    /// <summary>
    /// One animated popup shared by tutorial steps 3 to 6. Each step activates it, sets its own
    /// trigger and replaces defenceItemText.
    /// </summary>
    public Animator defenceItemPopUP;
    public Text defenceItemText;
    /// <summary>
    /// Scrollbar of the enemy list; eachEnemyGrid resets its value and size each time a row is
    /// added.
    /// </summary>
    public Scrollbar enemySlider;

    /// <summary>
    /// Fills the XP slider and labels straight from PlayerPrefs. Missing keys read as 0, which
    /// shows level 0 and "0/200".
    /// </summary>
    private void playerXpCalculation()
    {
        float xpPer = 0.0f;
        float playerCurXp = 0.0f;
        float playerMaxXp = 0.0f;
        playerCurXp = PlayerPrefs.GetInt("xp");
        playerMaxXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        // The ratio is computed in floats so it is not truncated to zero, then scaled to tenths
        // and cut to a whole step. For example, 300 XP at level 1 gives 300 / 600 * 10 = 5, and
        // 599 XP gives 9.98, which is cut to 9.
        xpPer = (playerCurXp / playerMaxXp) * 10;
        playerXPSlider.value = (int)xpPer;
        playerXpLevel.text = PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValue.text = (PlayerPrefs.GetInt("xp").ToString()) + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();
    }

    /// <summary>
    /// Switches between the roster and the inventory views. Case 0 opens the roster only from
    /// tutorial step 8 on, and case 1 returns only once "gridTTFinished" is 1; any other value does
    /// nothing.
    /// </summary>
    public void uiBtnAcion(int type)
    {
        switch (type)
        {
            case 0:
                if (PlayerPrefs.GetInt("uiTut") >= 8)
                {
                    // This uses Unity's null check on the popup. When the popup is present, the
                    // roster tutorial moves from popup 4 to popup 5, which
                    // SquadGridTutorialActions hides once a squad member sits in a squad slot.
                    if (tutorialPopUP[4])
                    {
                        tutorialPopUP[4].SetActive(false);
                        // Popup 5 is activated here whenever popup 4 is present, even if popup 4
                        // was already inactive.
                        tutorialPopUP[5].SetActive(true);
                    }
                    roster.SetActive(true);
                    inventoryArea.SetActive(false);
                    enemyDetails.SetActive(false);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("gridTTFinished") == 1)
                {
                    // The roster's ChangedSMPos runs before the roster is hidden. PlayBtn and
                    // SquadGridTutorialActions make the same call before they read the squad.
                    InventerySMList SMScript = roster.GetComponent<InventerySMList>();
                    SMScript.ChangedSMPos();
                    roster.SetActive(false);
                    inventoryArea.SetActive(true);
                    enemyDetails.SetActive(true);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Called through Invoke one second after a tutorial popup opens, so the tap prompt appears
    /// with a delay; tutorialBtnClick hides it on the next tap.
    /// </summary>
    private void TaptoContinueBtn()
    {
        taptoContinuePopUP.SetActive(true);
    }
    /// <summary>
    /// Opens the popup for the step stored in "uiTut". Steps 1 and 2 have their own popups, steps 3
    /// to 6 reuse one animated popup with the triggers item1 to item4 and a caption, and step 7
    /// shows hint 1 with no tap prompt, so the sequence waits for the player to act on the grid.
    /// Steps 0 and 8 and above open nothing here.
    /// </summary>
    private void uitutPopUPCall()
    {
        if (PlayerPrefs.GetInt("uiTut") == 1)
        {
            tutorialPopUP[1].SetActive(true);
            Invoke("TaptoContinueBtn", 1.0f);
        }
        else if (PlayerPrefs.GetInt("uiTut") == 2)
        {
            tutorialPopUP[2].SetActive(true);
            Invoke("TaptoContinueBtn", 1.0f);
        }
        else if (PlayerPrefs.GetInt("uiTut") == 3)
        {
            // The animator's GameObject is activated before SetTrigger, so the trigger reaches an
            // active animator.
            defenceItemPopUP.gameObject.SetActive(true);
            defenceItemPopUP.SetTrigger("item1");
            defenceItemText.text = "Mines damage all targets.";
            Invoke("TaptoContinueBtn", 1.0f);
        }
        else if (PlayerPrefs.GetInt("uiTut") == 4)
        {
            defenceItemPopUP.gameObject.SetActive(true);
            defenceItemPopUP.SetTrigger("item2");
            defenceItemText.text = "Tanks traps stop tanks.";
            Invoke("TaptoContinueBtn", 1.0f);
        }
        else if (PlayerPrefs.GetInt("uiTut") == 5)
        {
            defenceItemPopUP.gameObject.SetActive(true);
            defenceItemPopUP.SetTrigger("item3");
            defenceItemText.text = "Barbed wire stops undead and troopers.";
            Invoke("TaptoContinueBtn", 1.0f);
        }
        else if (PlayerPrefs.GetInt("uiTut") == 6)
        {
            defenceItemPopUP.gameObject.SetActive(true);
            defenceItemPopUP.SetTrigger("item4");
            defenceItemText.text = "Flamethrowers incinerate everything at short range.";
            Invoke("TaptoContinueBtn", 1.0f);
        }
        else if (PlayerPrefs.GetInt("uiTut") == 7)
        {
            // Step 7 hands control to the grid itself: there is no prompt, and tutorialAction
            // moves the step on once an item is placed.
            ttObjects[1].SetActive(true);
        }
    }
    /// <summary>
    /// Case 0 is the tap-to-continue handler: it hides the prompt, closes the current step's popup,
    /// stores the next step and opens that step through uitutPopUPCall. With "uiTut" at 2, for
    /// example, it closes popup 2, stores 3 and shows the mines caption. At step 7 or later only
    /// the prompt is hidden. Case 1 closes popup 3, the one PlayBtn opens at step 7.
    /// </summary>
    public void tutorialBtnClick(int type)
    {
        switch (type)
        {
            case 0:
                taptoContinuePopUP.SetActive(false);
                if (PlayerPrefs.GetInt("uiTut") == 0)
                {
                    tutorialPopUP[0].SetActive(false);
                    PlayerPrefs.SetInt("uiTut", 1);
                    uitutPopUPCall();
                }
                else if (PlayerPrefs.GetInt("uiTut") == 1)
                {
                    tutorialPopUP[1].SetActive(false);
                    PlayerPrefs.SetInt("uiTut", 2);
                    uitutPopUPCall();
                }
                else if (PlayerPrefs.GetInt("uiTut") == 2)
                {
                    tutorialPopUP[2].SetActive(false);
                    PlayerPrefs.SetInt("uiTut", 3);
                    uitutPopUPCall();
                }
                else if (PlayerPrefs.GetInt("uiTut") == 3)
                {
                    // For steps 3 to 6 the shared popup is closed after the next step is stored.
                    // uitutPopUPCall then reactivates it with the next trigger, except after step
                    // 6, where step 7 shows hint 1 instead.
                    PlayerPrefs.SetInt("uiTut", 4);
                    defenceItemPopUP.gameObject.SetActive(false);
                    uitutPopUPCall();
                }
                else if (PlayerPrefs.GetInt("uiTut") == 4)
                {
                    PlayerPrefs.SetInt("uiTut", 5);
                    defenceItemPopUP.gameObject.SetActive(false);
                    uitutPopUPCall();
                }
                else if (PlayerPrefs.GetInt("uiTut") == 5)
                {
                    PlayerPrefs.SetInt("uiTut", 6);
                    defenceItemPopUP.gameObject.SetActive(false);
                    uitutPopUPCall();
                }
                else if (PlayerPrefs.GetInt("uiTut") == 6)
                {
                    PlayerPrefs.SetInt("uiTut", 7);
                    defenceItemPopUP.gameObject.SetActive(false);
                    uitutPopUPCall();
                }
                break;
            case 1:
                tutorialPopUP[3].SetActive(false);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Also reached from HasChanged, PlayBtn and Start, not only from buttons, so any grid change
    /// or play press before step 7 runs the reset below.
    /// </summary>
    public void tutorialAction(int action)
    {

        // Any tutorial not yet past step 6 restarts from step 0 each time this runs, so leaving or
        // disturbing the screen mid-tutorial replays the popups from the first one.
        if (PlayerPrefs.GetInt("uiTut") < 7)
        {
            PlayerPrefs.SetInt("uiTut", 0);
        }

        // Popup 0 and its delayed prompt are shown whenever the step is 0, including right after
        // the reset above.
        if (PlayerPrefs.GetInt("uiTut") == 0)
        {
            tutorialPopUP[0].SetActive(true);
            Invoke("TaptoContinueBtn", 1.0f);
        }

        // Action 0 hides hints 0 and 4. Until the grid tutorial is finished, any other action
        // shows hint 0 and hides hint 3; the branches below add their own changes. Once the grid
        // tutorial is finished, only hint 3 stays visible.
        ttFinished = PlayerPrefs.GetInt("gridTTFinished");
        if (action == 0)
        {
            ttObjects[0].SetActive(false);
            ttObjects[4].SetActive(false);
        }
        else if (ttFinished != 1)
        {
            ttObjects[0].SetActive(true);
            ttObjects[3].SetActive(false);
            // Action 1 is what HasChanged sends for an empty grid and Start sends on entry; it
            // also hides hint 2.
            if (action == 1)
            {
                ttObjects[2].SetActive(false);
                ttObjects[3].SetActive(false);
            }
            else if (action == 2)
            {
                // Action 2 follows a placed item: it hides hint 1, opens popup 4 and jumps
                // straight to step 8, which unlocks the roster button in uiBtnAcion.
                ttObjects[1].SetActive(false);
                tutorialPopUP[4].SetActive(true);
                PlayerPrefs.SetInt("uiTut", 8);
            }
            else if (action == 3)
            {
                ttObjects[1].SetActive(false);
            }
        }
        else
        {
            ttObjects[0].SetActive(false);
            ttObjects[1].SetActive(false);
            ttObjects[2].SetActive(false);
            ttObjects[3].SetActive(true);
            ttObjects[4].SetActive(false);
        }
    }

    /// <summary>
    /// Maps the stored "LevelName" to a build index. While "GamePlayTut" is 0, every name gives 2.
    /// With the gameplay tutorial done, "Std_Env_4" gives 9 and "Special_Abbey" gives 5, for
    /// example.
    /// </summary>
    private void getSceneNoWithCurrentLevel(int levelNo)
    {
        int sceneNo = 2;

        // Names are matched exactly and case-sensitively, so "Special_EnemyHQ" and
        // "Special_EnemtyHQ" are separate cases with different scenes, and any unlisted string
        // falls to the default 2.
        switch (PlayerPrefs.GetString("LevelName"))
        {
            case "Std_Env_1":
                sceneNo = 2;
                break;
            case "Std_Env_2":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 10;
                }
                break;
            case "Std_Env_4":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)

                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 9;
                }
                break;
            case "Special_Abbey":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 5;
                }
                break;
            case "Std_Env_3":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 12;
                }
                break;
            case "Special_EnemyHQ":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 7;
                }
                break;
            case "Special_FrenchTown":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 11;
                }
                break;
            case "Special_EnemtyHQ":
                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    sceneNo = 2;
                }
                else
                {
                    sceneNo = 14;
                }
                break;
            default:
                sceneNo = 2;
                break;
        }
        // Loads by build index, so the index must exist in the build settings.
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneNo);
    }
    /// <summary>
    /// Started through Invoke half a second after perksBtnAction case 6 turns on the loading panel.
    /// It reads "levelSelected" and passes it to the scene lookup.
    /// </summary>
    private void loadSceneAfterDelay()
    {
        int levelSelectNo = PlayerPrefs.GetInt("levelSelected");
        getSceneNoWithCurrentLevel(levelSelectNo);
    }

    /// <summary>
    /// Option 0 commits the squad and either asks about an empty squad or opens the perks popup.
    /// Any other option goes back to the trench once the UI tutorial has reached 7, choosing by
    /// "TrenchDayMode" the day trench (1) or the evening one (18).
    /// </summary>
    public void PlayBtn(int option)
    {
        // The click sound plays and hint 3 is hidden for either option. tutorialAction(0) then
        // hides hints 0 and 4 and, before step 7, restarts the tutorial.
        soundObjList.Play();
        ttObjects[3].SetActive(false);
        tutorialAction(0);

        if (option == 0)
        {
            // ChangedSMPos runs before "SMOrderList" is read, the same order uiBtnAcion and
            // SquadGridTutorialActions use.
            InventerySMList SMScript = roster.GetComponent<InventerySMList>();
            SMScript.ChangedSMPos();
            // An empty "SMOrderList" opens a popup where the player can go back (squadPopupBtn 0)
            // or carry on (squadPopupBtn 1); carrying on repeats the steps of the else branch
            // below.
            if (PlayerPrefs.GetString("SMOrderList") == string.Empty)
            {
                squaMatePopup.SetActive(true);
            }
            else
            {
                // Playing with a squad marks the grid tutorial finished in PlayerPrefs. ttFinished
                // only picks this up the next time tutorialAction runs.
                PlayerPrefs.SetInt("gridTTFinished", 1);
                // Step 7 opens popup 3 once and moves to step 8, so later presses go straight to
                // the perks popup.
                if (PlayerPrefs.GetInt("uiTut") == 7)
                {
                    tutorialPopUP[3].SetActive(true);
                    PlayerPrefs.SetInt("uiTut", 8);
                }
                perksPopUp.SetActive(true);
                // The labels are filled from the first entry of the stored perks data each time
                // the popup opens.
                PerksData perksData = gameInData.Loadperks();
                airstrikeCountText.text = perksData._iPerksDetails[0].airStrikeCount.ToString();
                flareCountText.text = perksData._iPerksDetails[0].fireHowitzerCount.ToString();
                howtzerCountText.text = perksData._iPerksDetails[0].flareCount.ToString();
            }
        }
        else if (PlayerPrefs.GetInt("uiTut") >= 7)
        {
            // The loading panel is switched on before the scene load starts.
            loading.SetActive(true);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 0)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(18);
            }
        }
    }

    /// <summary>
    /// Answers the empty-squad popup. 0 closes it and restores hint 3 so the player can fill the
    /// roster. 1 goes ahead without a squad: like PlayBtn's other branch, it marks the grid
    /// tutorial finished and opens the perks popup.
    /// </summary>
    public void squadPopupBtn(int type)
    {
        switch (type)
        {
            case 0:
                soundObjList.Play();
                squaMatePopup.SetActive(false);
                ttObjects[3].SetActive(true);
                break;
            case 1:
                soundObjList.Play();
                squaMatePopup.SetActive(false);
                PlayerPrefs.SetInt("gridTTFinished", 1);
                if (PlayerPrefs.GetInt("uiTut") == 7)
                {
                    tutorialPopUP[3].SetActive(true);
                    PlayerPrefs.SetInt("uiTut", 8);
                }
                perksPopUp.SetActive(true);
                PerksData perksData = gameInData.Loadperks();
                airstrikeCountText.text = perksData._iPerksDetails[0].airStrikeCount.ToString();
                flareCountText.text = perksData._iPerksDetails[0].fireHowitzerCount.ToString();
                howtzerCountText.text = perksData._iPerksDetails[0].flareCount.ToString();
                break;
            default:
                break;
        }
    }
    public void goToGridBtn()
    {
    }

    //grid section
    void Start()
    {
        // The colours are built before HasChanged(0), because HasChanged(0) resets the main and
        // second grid images to defaultIColor and smDefaultColor.
        smDefaultColor = new Color(1, 1, 1, 0.3176f);
        squadDefaultColor = new Color(0.419f, 0.56864f, 0.678f, 1);
        defaultIColor = new Color(1, 1, 1, 1);
        selectedIColor = new Color(0, 0.8f, 0.5371f, 1);
        normalSlot = new Color(1f, 1f, 1f, 0.1f);
        // Records the items the scene already holds into "objList" before any stock array exists.
        HasChanged(0);
        maxNo = 0;
        // With maxNo at 0 the stock reads {10, 10, 10, 0, 0, 5, 0, 0, 0, 0, 1}: types 0 to 2 start
        // with ten each, type 5 with five, type 10 with one, and the rest with none. showCount
        // prints only the first ten, so type 10's stock has no label.
        countValues = new int[] { 10, 10, 10, maxNo, maxNo, 5, maxNo, maxNo, maxNo, maxNo, 1 };
        showCount();

        // Action 1 is the empty-grid hint set. This call is also where ttFinished first reads
        // "gridTTFinished".
        tutorialAction(1);
        // The currency labels are set once here. Later changes to "warBonds" reach CashCount
        // through perksDataUpdate and cashAnimEffectGet.
        GolldCount.text = PlayerPrefs.GetInt("soverigns").ToString();
        CashCount.text = PlayerPrefs.GetInt("warBonds").ToString();
        playerXpCalculation();

        // Wave loading runs last, after the item and tutorial set-up, and fills the enemy preview
        // for wave 0.
        waveDetailsUpdated();

    }
    /// <summary>
    /// Copies countValues[0..9] into the first ten labels; both arrays need at least ten entries.
    /// </summary>
    private void showCount()
    {
        for (int i = 0; i < 10; i++)
        {
            inventoryCounts[i].text = "" + countValues[i];
        }
    }
    /// <summary>
    /// Shared clean-up after a drop or delete: every grid and slot image returns to its resting
    /// colour, and the stock labels are redrawn from countValues.
    /// </summary>
    private void backToNormal()
    {
        gridImage.color = defaultIColor;
        for (int i = 0; i < smGridImg.Length; i++)
        {
            smGridImg[i].color = smDefaultColor;
        }
        for (int i = 0; i < SqadGridImg.Length; i++)
        {
            SqadGridImg[i].color = squadDefaultColor;
        }
        for (int i = 0; i < SlotImg.Length; i++)
        {
            SlotImg[i].color = normalSlot;
        }
        showCount();
    }

    /// <summary>
    /// With type 0 the main and second grids are written out to "objList" and the grid tutorial
    /// advances; any other value only re-shows the second grid and drives the squad tutorial.
    /// </summary>
    public void HasChanged(int type)
    {
        if (type == 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" - ");
            objList.Clear();

            // Each occupied main-grid slot adds "-slotName,itemName". Item names are type numbers,
            // so a type 2 item in a slot named, say, "4,1" adds "-4,1,2".
            foreach (Transform slot in slots)
            {
                GameObject item = slot.GetComponent<Slot>().item;
                if (item)
                {
                    objList.Add("-" + slot.gameObject.name + "," + item.name);
                    sb.Append(item.name);
                    sb.Append(" - ");
                }
            }
            // A slot in the second grid can hold two objects. With at least two children, the
            // child at position 1 in transform order is also recorded when it is named "5".
            foreach (Transform grid in smSlots)
            {
                GameObject item = grid.GetComponent<Slot>().item;
                if (item)
                {
                    if (grid.transform.childCount >= 2)
                    {
                        int count = 0;
                        foreach (Transform subChild in grid)
                        {
                            if (count == 1)
                            {
                                if (subChild.name == "5")
                                {
                                    objList.Add("-" + grid.gameObject.name + "," + subChild.name);
                                    sb.Append(subChild.name);
                                    sb.Append(" - ");
                                }
                            }
                            count++;
                        }
                        count = 0;
                    }
                    // The slot's own item is recorded unless it is named "10", the type
                    // DragStarted routes to the squad grid.
                    if (item.name != "10")
                    {
                        objList.Add("-" + grid.gameObject.name + "," + item.name);
                        sb.Append(item.name);
                        sb.Append(" - ");
                    }

                }
            }
            // The entries are joined with nothing but their own leading "-", e.g. "-4,1,2-0,3,5";
            // an empty grid stores an empty string.
            string objectArea = string.Empty;
            for (int i = 0; i < objList.Count; i++)
            {
                objectArea += objList[i];
            }

            PlayerPrefs.SetString("objList", objectArea);
            // Only the main and second grid colours are reset here; squad and slot colours are
            // left to backToNormal and SquadGirdReset.
            gridImage.color = defaultIColor;
            for (int i = 0; i < smGridImg.Length; i++)
            {
                smGridImg[i].color = smDefaultColor;
            }
            // While the grid tutorial is unfinished, a non-empty grid first has its other slots
            // with the same name prefix filled through ChangeItemGridTutorial and then gets the
            // item-placed hints (action 2). An empty grid gets the starting hints (action 1).
            if (objectArea != string.Empty)
            {
                if (ttFinished != 1)
                {
                    ChangeItemGridTutorial();
                    tutorialAction(2);
                }
            }
            else
            {
                if (ttFinished != 1)
                {
                    ChangeItemGridTutorial();
                    tutorialAction(1);
                }
            }
        }
        else
        {
            // Re-shows the second grid, which DragStarted hid for a squad drag.
            smSlots.gameObject.SetActive(true);
            // The squad tutorial runs only from step 8 on and before the grid tutorial ends. The
            // first such call only arms isSquadGridTutCheck, so SquadGridTutorialActions starts
            // with the second call.
            if (PlayerPrefs.GetInt("uiTut") >= 8 && PlayerPrefs.GetInt("gridTTFinished") != 1)
            {
                if (isSquadGridTutCheck)
                {
                    SquadGridTutorialActions();
                }
                isSquadGridTutCheck = true;
            }
        }

    }
    /// <summary>
    /// Rebuilds the preview for one item type and takes one unit from its stock. Types beyond the
    /// preview array skip straight to the colour reset.
    /// </summary>
    public void NewObjToGrid(bool DirectDelete, int type)
    {
        if (inventorySlots.Length > type)
        {
            if (inventorySlots[type].transform.childCount > 0)
            {
                // Only the first child is destroyed, so the holder is expected to contain at most
                // the one preview this method creates.
                Destroy(inventorySlots[type].transform.GetChild(0).gameObject);
            }
            // DirectDelete true needs at least one unit in stock for a new preview; false needs at
            // least two. With a stock of 1, false leaves no preview and the stock drops to 0,
            // while true builds a preview and the stock still drops to 0.
            if ((countValues[type] > 0 && DirectDelete) || (!DirectDelete && countValues[type] > 1))
            {

                GameObject newObj = Instantiate(inventoryPrefab[type]);
                // Assigning transform.parent keeps the world position, so the scale is forced back
                // to 1 afterwards. The name is set to the type number that HasChanged records.
                newObj.transform.parent = inventorySlots[type].transform;
                newObj.transform.localScale = new Vector3(1, 1, 1);
                newObj.name = "" + type;
            }
            // The stock stops at 0, so repeated calls with an empty stock leave it at 0.
            if (countValues[type] > 0)
                countValues[type] -= 1;

        }

        backToNormal();
    }
    /// <summary>
    /// Exact, case-sensitive match against a fixed list of eleven names. Deleted passes the parent
    /// name of the item being deleted.
    /// </summary>
    private bool checkObjectNameMatches(string asked)
    {
        string[] matches = { "BarbWire", "Mine", "TankBlocker", "Spare3", "Spare4", "Spare5", "Spare6", "Spare7", "Spare8", "Spare9", "SM" };
        bool check = false;
        for (int i = 0; i < matches.Length; i++)
        {
            if (asked == matches[i])
            {
                check = true;
                break;
            }
        }
        return check;
    }
    /// <summary>
    /// Tutorial helper that completes a group of slots. typeString becomes the text before the
    /// first comma in the name of the last slot with exactly one child. Every empty slot with the
    /// same prefix then receives a type 0 item, e.g. with "2,1" occupied, "2,0" and "2,3" are
    /// filled but "3,0" is not.
    /// </summary>
    public void ChangeItemGridTutorial()
    {
        int type = 0;
        string typeString = null;
        // If no slot has exactly one child, typeString stays null. Split never returns null, so no
        // empty slot matches and nothing is placed.
        foreach (Transform grid in slots)
        {
            if (grid.childCount == 1)
            {
                string itemValue = grid.name;
                string[] itemType = (grid.name).Split(',');
                typeString = itemType[0];

            }
        }
        foreach (Transform grid in slots)
        {
            if (grid.childCount == 0)
            {
                string gridName = grid.name;
                string[] gridNo = (grid.name).Split(',');

                if (gridNo[0] == typeString)
                {
                    GameObject newObj = Instantiate(inventoryPrefab[type]);
                    // The copy's Image colour is set to white, so the auto-placed item shows at
                    // full opacity whatever the prefab's tint.
                    newObj.GetComponent<Image>().color = Color.white;
                    newObj.transform.parent = grid.transform;
                    newObj.transform.localPosition = new Vector3(0, 0, 0);
                    newObj.transform.localScale = new Vector3(1, 1, 1);
                    newObj.name = "" + type;
                    // Each auto-placed item takes one unit of type 0 stock, stopping at 0. The
                    // stock labels are not redrawn here.
                    if (countValues[type] > 0)
                        countValues[type] -= 1;

                }
            }
        }
    }
    /// <summary>
    /// Once a squad member has been dropped, the remaining empty squad slots are filled in order
    /// with the roster's drag images, skipping the member already placed. With member 1 placed, the
    /// first empty slot gets image 0 and the second skips 1 and gets image 2. With no occupied
    /// slot, squadIndex stays 100 and nothing moves.
    /// </summary>
    public void SquadGridTutorialActions()
    {
        if (isSquadGridTutCheck)
        {
            bool isSqadTrue = false;
            int index = 0;
            int gridCount = 0;
            int squadIndex = 100;
            InventerySMList SMScript = roster.GetComponent<InventerySMList>();
            SMScript.ChangedSMPos();
            // Occupied slots are recognised by having exactly one child, which must be named "10"
            // and carry InventrySMData. If several slots are occupied, the last one's sMIndex is
            // used.
            foreach (Transform gridSquad in SquadSlots)
            {
                if (gridSquad.childCount == 1)
                {
                    isSqadTrue = true;
                    InventrySMData sEMtest = gridSquad.Find("10").GetComponent<InventrySMData>();
                    squadIndex = sEMtest.sMIndex;
                    tutorialPopUP[5].SetActive(false);
                    ttObjects[2].SetActive(true);
                    ttObjects[3].SetActive(true);
                    ttObjects[4].SetActive(true);
                }
            }
            // Hints 2 to 4 are shown, and popup 5 is hidden, only when an occupied slot was found
            // in the loop above.
            if (isSqadTrue)
            {
                foreach (Transform gridSquad in SquadSlots)
                {
                    if (gridSquad.childCount == 0)
                    {
                        // The skip is tested once per empty slot, before the image is taken.
                        // gridCount must stay within sMDragImages, so the empty slots must not
                        // outnumber the remaining images.
                        if (squadIndex == gridCount)
                        {
                            gridCount++;
                        }
                        // Assigning transform.parent moves the image into the slot, and its local
                        // position is then zeroed so it sits at the slot's centre.
                        SMScript.sMDragImages[gridCount].transform.parent = gridSquad;
                        SMScript.sMDragImages[gridCount].transform.localPosition = new Vector3(0, 0, 0);
                        string[] gridNo = (gridSquad.name).Split(',');
                        InventrySMData sEMtest = SMScript.sMDragImages[gridCount].transform.gameObject.GetComponent<InventrySMData>();
                        // The part of the slot name after the first comma becomes the member's
                        // position. A name without a comma throws IndexOutOfRangeException, and a
                        // non-numeric part throws FormatException. isChanged is set alongside the
                        // new position.
                        sEMtest.SMPoss = Convert.ToInt32(gridNo[1]);
                        sEMtest.isChanged = true;
                        gridCount++;
                    }
                }
            }
        }

    }


    /// <summary>
    /// Returns a deleted grid item to stock, then rebuilds its slot preview through NewObjToGrid,
    /// which takes one back off. The net change is 0 or +1 depending on the parent name. An item
    /// from a grid slot leaves that slot first, so the list rebuilt at the drag's end drops it.
    /// </summary>
    public void Deleted(int type, string parentName)
    {
        // The bound here is the label array's length, while NewObjToGrid checks the preview array.
        // A type beyond the labels only resets the colours.
        if (inventoryCounts.Length > type)
        {
            // With a stock of 3, a listed parent name gives 4, and NewObjToGrid brings it back to
            // 3. Any other parent gives 5, which NewObjToGrid turns into 4.
            if (checkObjectNameMatches(parentName))
            {
                countValues[type] += 1;
            }
            else
            {
                countValues[type] += 2;
                // DragHandler.itemBeingDragged must be set when this branch runs; the item is
                // re-parented under this object's transform.
                DragHandler.itemBeingDragged.transform.SetParent(transform);
            }

            NewObjToGrid(true, type);
        }
        backToNormal();
    }

    /// <summary>
    /// Highlights the grid that takes the dragged item type: types 5, 9 and 11 light the second
    /// grid, type 10 hides the second grid and lights the squad grid, and every other type lights
    /// the main grid.
    /// </summary>
    public void DragStarted(int type)
    {
        if (type == 5 || type == 9 || type == 11)
        {
            for (int i = 0; i < smGridImg.Length; i++)
            {
                smGridImg[i].color = selectedIColor;
            }
        }
        else if (type == 10)
        {
            // The second grid stays hidden until HasChanged is called with a non-zero argument.
            smSlots.gameObject.SetActive(false);
            for (int i = 0; i < SqadGridImg.Length; i++)
            {
                SqadGridImg[i].color = selectedIColor;
            }
            // CancelInvoke before Invoke restarts the one-second timer, so rapid drags leave a
            // single pending SquadGirdReset rather than several.
            CancelInvoke("SquadGirdReset");
            Invoke("SquadGirdReset", 1.0f);
        }
        else
        {
            gridImage.color = selectedIColor;
        }
    }
    /// <summary>
    /// Public route to backToNormal: it restores every grid colour and redraws the stock labels.
    /// </summary>
    public void ResetGrids()
    {
        backToNormal();
    }
    /// <summary>
    /// Runs through Invoke one second after a squad drag starts and restores only the squad images;
    /// the other grids keep their state.
    /// </summary>
    private void SquadGirdReset()
    {
        for (int i = 0; i < SqadGridImg.Length; i++)
        {
            SqadGridImg[i].color = squadDefaultColor;
        }
    }


    //enemy section
    public int[,] enemyPositionIndex;

    public Image[] Enemy_CtgryLeftImage;
    public Image[] Enemy_CtgryRightImage;
    public Image[] Enemy_CtgryMidImage;
    public Sprite[] enemyImage;
    public Sprite[] enemyWhiteImage;
    /// <summary>
    /// Next free icon in each lane; EnemyGridAlignMent sets all three to 0 before it fills a wave.
    /// </summary>
    int leftEnemyCount = 0;
    int midleEnemyCount = 0;
    int rightEnemyCount = 0;

    /// <summary>
    /// Popup that PlayBtn opens when no squad order is stored and that squadPopupBtn closes.
    /// </summary>
    public GameObject squaMatePopup;
    /// <summary>
    /// Starts false. The first qualifying HasChanged call sets it, so SquadGridTutorialActions is
    /// skipped on that call and runs from the next one on.
    /// </summary>
    private bool isSquadGridTutCheck = false;
    #region Difine section
    /// <summary>
    /// Per-wave enemy counts, one entry per wave in waveList, allocated by AllEnemyCount.
    /// eachEnemyDataAdd turns each non-zero count into a list row.
    /// </summary>
    int[] enemysInEachWave;
    int[] grenadierInEachWave;
    int[] shieldInEachWave;
    int[] heavyInEachWave;
    int[] riderInEachWave;
    int[] ratsInWave;
    int[] fireManInEachWave;
    int[] allocedOn;
    int[] pilHeavyInEachWave;
    /// <summary>
    /// Lane flags indexed [wave, lane], with lanes 0 left, 1 middle and 2 right. A 1 means at least
    /// one enemy of that kind spawns in that lane, and EnemyGridAlignMent shows one icon for it.
    /// </summary>
    int[,] rifileManPos;
    int[,] grenadierPos;
    int[,] shieldPos;
    int[,] heavyPos;
    int[,] riderPos;
    int[,] ratsPos;
    int[,] fireManPos;
    int[,] pilHeavyPos;
    int[,] golemPos;
    int[,] tankPos;
    int[,] leechPos;
    int[,] shamblerPos;
    int[,] creeperPos;
    int[,] ratPos;
    int[] GolemInEachWave;
    int[] TankInEachWave;
    int[] LeechInEachWave;
    int[] shamblerInWave;
    int[] creeperInWave;
    int[] tankInWave;
    int[] golemInWave;
    int[] leechInWave;

    #endregion
    int totalWavesInLevel = -1;
    private static Dictionary<string, int> jm;

    /// <summary>
    /// Builds the level's wave list and shows wave 0. The previous-wave arrow starts hidden because
    /// currentWaveNo starts at 0.
    /// </summary>
    private void waveDetailsUpdated()
    {

        nextWave.SetActive(true);
        prevWave.SetActive(false);
        GameObject gm = null;
        
        // Until the gameplay tutorial is done, the level is the three fixed tutorial waves with
        // fog on ("FogLayer" 1), and LevelList joins to
        // "TutorialWaveSimple-TutorialWaveMedium-TutorialWaveMedium2".
        if (PlayerPrefs.GetInt("GamePlayTut") == 0)
        {
            PlayerPrefs.SetInt("FogLayer", 1);
            gm = Resources.Load("WaveEditor/" + "TutorialWaveSimple", typeof(GameObject)) as GameObject;
            waveList.Add(gm);
            LevelList.Add("TutorialWaveSimple");
            gm = Resources.Load("WaveEditor/" + "TutorialWaveMedium", typeof(GameObject)) as GameObject;
            waveList.Add(gm);
            LevelList.Add("-TutorialWaveMedium");
            gm = Resources.Load("WaveEditor/" + "TutorialWaveMedium2", typeof(GameObject)) as GameObject;
            waveList.Add(gm);
            LevelList.Add("-TutorialWaveMedium2");

            string levelPrefsList = string.Empty;
            for (int i = 0; i < LevelList.Count; i++)
            {
                levelPrefsList += LevelList[i];
            }
            PlayerPrefs.SetString("LevelList", levelPrefsList);
            // AllEnemyCount must run after totalWaveNo is set and before the two display calls,
            // because they read the arrays it allocates. At least one wave is needed, since wave 0
            // is read directly.
            totalWaveNo = waveList.Count;
            AllEnemyCount();
            eachEnemyDataAdd(currentWaveNo);
            EnemyGridAlignMent(currentWaveNo);
        }
        else
        {
            // LevelCreation appends to waveList and LevelList from the stored level settings. Both
            // lists start empty on this object, so the order of the Add calls is the wave order.
            LevelCreation();
            string levelPrefsList = string.Empty;
            for (int i = 0; i < LevelList.Count; i++)
            {
                levelPrefsList += LevelList[i];
            }
            PlayerPrefs.SetString("LevelList", levelPrefsList);
            totalWaveNo = waveList.Count;
            AllEnemyCount();
            eachEnemyDataAdd(currentWaveNo);
            EnemyGridAlignMent(currentWaveNo);
        }

    }

    /// <summary>
    /// Shows up to six icons per lane for one wave. All eighteen icons are hidden first, then each
    /// lane is filled in a fixed type order, one icon per type flagged there, with leftEnemyCount,
    /// midleEnemyCount or rightEnemyCount as the next free icon. Each image array needs at least
    /// six entries, and a lane with more flagged types than icons runs past its array.
    /// </summary>
    private void EnemyGridAlignMent(int waveno)
    {
        leftEnemyCount = 0;
        rightEnemyCount = 0;
        midleEnemyCount = 0;
        for (int i = 0; i < 6; i++)
        {
            Enemy_CtgryRightImage[i].gameObject.SetActive(false);
            Enemy_CtgryMidImage[i].gameObject.SetActive(false);
            Enemy_CtgryLeftImage[i].gameObject.SetActive(false);
        }
        for (int posCount = 0; posCount < 3; posCount++)
        {

            // Left lane, read from column 0. Some types share sprites: pilHeavyPos uses heavy's
            // sprite 3, leechPos uses golem's sprite 6, and shamblerPos and creeperPos use
            // rifleman's sprite 0.
            if (posCount == 0)
            {
                if (rifileManPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[0];
                    leftEnemyCount++;
                }
                if (grenadierPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[1];
                    leftEnemyCount++;
                }
                if (shieldPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[2];
                    leftEnemyCount++;
                }
                if (heavyPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[3];
                    leftEnemyCount++;
                }
                if (riderPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[4];
                    leftEnemyCount++;
                }
                if (fireManPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[5];
                    leftEnemyCount++;
                }
                if (pilHeavyPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[3];
                    leftEnemyCount++;
                }
                if (golemPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[6];
                    leftEnemyCount++;
                }
                if (tankPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[7];
                    leftEnemyCount++;
                }
                if (leechPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[6];
                    leftEnemyCount++;
                }
                if (shamblerPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[0];
                    leftEnemyCount++;
                }
                if (creeperPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[0];
                    leftEnemyCount++;
                }
                // Rats use sprite 8, the highest index read from enemyImage, so that array needs
                // at least nine sprites.
                if (ratPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryLeftImage[leftEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryLeftImage[leftEnemyCount].sprite = enemyImage[8];
                    leftEnemyCount++;
                }

            }
            //midle position
            else if (posCount == 1)
            {
                // Middle lane, column 1, with the same type order and sprites as the left lane.
                if (rifileManPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[0];
                    midleEnemyCount++;
                }
                if (grenadierPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[1];
                    midleEnemyCount++;
                }
                if (shieldPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[2];
                    midleEnemyCount++;
                }
                if (heavyPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[3];
                    midleEnemyCount++;
                }
                if (riderPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[4];
                    midleEnemyCount++;
                }
                if (fireManPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[5];
                    midleEnemyCount++;
                }
                if (pilHeavyPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[3];
                    midleEnemyCount++;
                }
                if (golemPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[6];
                    midleEnemyCount++;
                }
                if (tankPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[7];
                    midleEnemyCount++;
                }
                if (leechPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[6];
                    midleEnemyCount++;
                }
                if (shamblerPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[0];
                    midleEnemyCount++;
                }
                if (creeperPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[0];
                    midleEnemyCount++;
                }
                if (ratPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryMidImage[midleEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryMidImage[midleEnemyCount].sprite = enemyImage[8];
                    midleEnemyCount++;
                }
            }
            //right position
            else if (posCount == 2)
            {
                // Right lane, column 2, with the same type order and sprites.
                if (rifileManPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[0];
                    rightEnemyCount++;
                }
                if (grenadierPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[1];
                    rightEnemyCount++;
                }
                if (shieldPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[2];
                    rightEnemyCount++;
                }
                if (heavyPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[3];
                    rightEnemyCount++;
                }
                if (riderPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[4];
                    rightEnemyCount++;
                }
                if (fireManPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[5];
                    rightEnemyCount++;
                }
                if (pilHeavyPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[3];
                    rightEnemyCount++;
                }
                if (golemPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[6];
                    rightEnemyCount++;
                }
                if (tankPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[7];
                    rightEnemyCount++;
                }
                if (leechPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[6];
                    rightEnemyCount++;
                }
                if (shamblerPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[0];
                    rightEnemyCount++;
                }
                if (creeperPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[0];
                    rightEnemyCount++;
                }
                if (ratPos[waveno, posCount] == 1)
                {
                    Enemy_CtgryRightImage[rightEnemyCount].gameObject.SetActive(true);
                    Enemy_CtgryRightImage[rightEnemyCount].sprite = enemyImage[8];
                    rightEnemyCount++;
                }
            }
        }


    }

    /// <summary>
    /// Chooses the waves for the selected level. With "LevelResourcePoint" at 0, a fixed neutral
    /// run loads with fog on: levels 0, 1, 2, 9 and 22 get simple then medium, levels 14 to 18 get
    /// simple, simple, medium, tough and boss, and the other listed levels get simple, simple,
    /// medium. Otherwise "EnemeBaseLevel" chooses the abbey builder (0) or the war factory builder,
    /// with levelType 0.
    /// </summary>
    private void LevelCreation()
    {
        GameObject gm = null;
        // levelType stays 0 for the builder calls in this switch; only cases 6 and 21 pass 1
        // directly.
        int randTyper = 0;
        int levelType = 0;
        // Each pool holds two variants. Integer Random.Range(0, 2) excludes its upper bound, so
        // randTyper is 0 or 1, each equally likely. The boss pool has one entry and is read at
        // index 0.
        string[] levelSimple = new string[] { "NuetralSimple", "NuetralSimple2" };
        string[] levelMedium = new string[] { "NeutralMedium", "NeutralMedium2" };
        string[] levelTough = new string[] { "NeutralTough", "NeutralTough2" };
        string[] levelBoss = new string[] { "NeutralBoss" };
        
        // Every level number from 0 to 22 has a case; other values add no waves, and
        // waveDetailsUpdated then has nothing to show.
        switch (PlayerPrefs.GetInt("levelSelected"))
        {
            case 0:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    // Each wave draws its own variant, so two successive simple waves can load the
                    // same prefab.
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    // The first name is stored bare and later ones with a leading "-", so the
                    // joined "LevelList" reads, e.g., "NuetralSimple2-NeutralMedium".
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    // The resource-point branch turns fog off and hands the whole wave list to one
                    // of the two builders.
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 22:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            // Levels 14 to 18 are the longer neutral runs, ending with a tough wave and the single
            // neutral boss prefab.
            case 14:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {

                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 20:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("LevelResourcePoint") == 0)
                {
                    PlayerPrefs.SetInt("FogLayer", 1);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelSimple[randTyper]);
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                }
                else
                {
                    PlayerPrefs.SetInt("FogLayer", 0);
                    if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
                    {
                        abbeyLevelWaveCreation(levelType);
                    }
                    else
                    {
                        warfactoryLevelWaveCreation(levelType);
                    }
                }
                break;
            // Level 21 builds abbey waves and level 6 builds war factory waves, both with
            // levelType 1, whatever "LevelResourcePoint" and "EnemeBaseLevel" hold.
            case 21:
                PlayerPrefs.SetInt("FogLayer", 0);
                abbeyLevelWaveCreation(1);
                break;
            case 6:
                PlayerPrefs.SetInt("FogLayer", 0);
                warfactoryLevelWaveCreation(1);
                break;
        }
    }

    /// <summary>
    /// Builds the war factory run. Brackets 0 and 1 give two waves, and from bracket 2 on bracket n
    /// gives n + 1 waves, the extra ones being simple and medium. levelType 0 finishes with a
    /// medium wave and boss 0, and levelType 1 with a tough wave and boss 1.
    /// </summary>
    private void warfactoryLevelWaveCreation(int levelType)
    {
        GameObject gm = null;
        int randTyper = 0;
        int waveCount = 0;
        string[] levelSimple = new string[] { "WFactorySimple", "WFactorySimple2" };
        string[] levelMedium = new string[] { "WFactoryMedium", "WFactoryMedium2" };
        string[] levelTough = new string[] { "WFactoryTough", "WFactoryTough2" };
        string[] levelBoss = new string[] { "WFactoryBoss", "WFactoryBoss2" };
        // Integer division by 5 picks the bracket: 0 to 4 give 0, 23 gives 4, and 55 or more
        // matches no case and adds no waves. For example, 37 gives bracket 7: four simple, two
        // medium and the closing pair, eight waves in all.
        waveCount = PlayerPrefs.GetInt("LevelResourcePoint") / 5;
        switch (waveCount)
        {
            case 0:
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    // The first wave of each run is stored without the "-" prefix; brackets 0 and
                    // 1 build the same waves.
                    LevelList.Add(levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }


                break;
            case 1:
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 2:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelMedium[randTyper]);

                // levelType only changes the closing pair of waves; everything added before it is
                // shared by both types.
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 3:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 4:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 5:
                randTyper = UnityEngine.Random.Range(0, 2);

                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 6:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 7:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 8:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 9:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
            case 10:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[1], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[1]);
                }
                break;
        }
    }
    /// <summary>
    /// Abbey counterpart of warfactoryLevelWaveCreation, with the same brackets and wave counts but
    /// a different mix: bracket 3, for example, gives a simple wave, a medium wave and the closing
    /// pair, where the war factory uses two simple waves. levelType 0 closes with a medium wave and
    /// "AbbeyMediumBoss", levelType 1 with a tough wave and "AbbeyBoss".
    /// </summary>
    private void abbeyLevelWaveCreation(int levelType)
    {
        GameObject gm = null;
        int randTyper = 0;
        int waveCount = 0;
        string[] levelSimple = new string[] { "AbbeySimple", "AbbeySimple2" };
        string[] levelMedium = new string[] { "AbbeyMedium", "AbbeyMedium2" };
        string[] levelTough = new string[] { "AbbeyTough", "AbbeyTough2" };
        string[] levelBoss = new string[] { "AbbeyBoss" };
        string[] levelMidBoss = new string[] { "AbbeyMediumBoss" };
        // For example, a "LevelResourcePoint" of 46 gives 46 / 5 = 9: six simple and two medium
        // waves before the closing pair, ten waves in all.
        waveCount = PlayerPrefs.GetInt("LevelResourcePoint") / 5;
        switch (waveCount)
        {
            case 0:
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelMedium[randTyper]);
                    // The mid boss pool has a single entry, so this wave is the same prefab in
                    // every levelType 0 run.
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 1:
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add(levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 2:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelMedium[randTyper]);

                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 3:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 4:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 5:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 6:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);

                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 7:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 8:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);

                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 9:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
            case 10:
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add(levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelSimple[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelSimple[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                randTyper = UnityEngine.Random.Range(0, 2);
                gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                waveList.Add(gm);
                LevelList.Add("-" + levelMedium[randTyper]);
                if (levelType == 0)
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelMedium[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMedium[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelMidBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelMidBoss[0]);
                }
                else
                {
                    randTyper = UnityEngine.Random.Range(0, 2);
                    gm = Resources.Load("WaveEditor/" + levelTough[randTyper], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelTough[randTyper]);
                    gm = Resources.Load("WaveEditor/" + levelBoss[0], typeof(GameObject)) as GameObject;
                    waveList.Add(gm);
                    LevelList.Add("-" + levelBoss[0]);
                }
                break;
        }
    }


    /// <summary>
    /// Sizes the per-wave counts and lane marks to the wave list, then counts each wave object's
    /// enemies by the spawner's type and marks the lanes they come from.
    /// </summary>
    private void AllEnemyCount()
    {
        // The arrays are replaced rather than cleared, so each call starts every wave from zero.
        // totalWaveNo must already equal waveList.Count.
        enemysInEachWave = new int[totalWaveNo];
        grenadierInEachWave = new int[totalWaveNo];
        shieldInEachWave = new int[totalWaveNo];
        heavyInEachWave = new int[totalWaveNo];
        pilHeavyInEachWave = new int[totalWaveNo];
        riderInEachWave = new int[totalWaveNo];
        fireManInEachWave = new int[totalWaveNo];
        shamblerInWave = new int[totalWaveNo];
        creeperInWave = new int[totalWaveNo];
        golemInWave = new int[totalWaveNo];
        tankInWave = new int[totalWaveNo];
        leechInWave = new int[totalWaveNo];
        ratsInWave = new int[totalWaveNo];
        rifileManPos = new int[totalWaveNo, 3];
        grenadierPos = new int[totalWaveNo, 3];
        shieldPos = new int[totalWaveNo, 3];
        heavyPos = new int[totalWaveNo, 3];
        pilHeavyPos = new int[totalWaveNo, 3];
        riderPos = new int[totalWaveNo, 3];
        fireManPos = new int[totalWaveNo, 3];
        shamblerPos = new int[totalWaveNo, 3];
        creeperPos = new int[totalWaveNo, 3];
        golemPos = new int[totalWaveNo, 3];
        tankPos = new int[totalWaveNo, 3];
        leechPos = new int[totalWaveNo, 3];
        ratPos = new int[totalWaveNo, 3];
        // Indexed by the spawner's type number, the order EnemyPositionGet uses.
        int[][] countsByType = new int[][] { enemysInEachWave, grenadierInEachWave, shieldInEachWave, heavyInEachWave,
            pilHeavyInEachWave, riderInEachWave, fireManInEachWave, shamblerInWave, creeperInWave, golemInWave,
            tankInWave, leechInWave, ratsInWave };
        // Every WaveSpawner.Wave inside a wave prefab adds to that prefab's totals. An entry with
        // enemyType {0, 0, 3} and spawnPoint {6, 1, 2} raises the rifleman count by 2 and the
        // heavy count by 1, and flags rifleman in the left and middle lanes and heavy in the right
        // lane.
        for (int waveno = 0; waveno < totalWaveNo; waveno++)
        {
            waveScript = waveList[waveno].GetComponent<WaveSpawner>();
            foreach (WaveSpawner.Wave wave in waveScript.waves)
            {
                for (int i = 0; i < wave.enemyType.Length; i++)
                {
                    // Type numbers outside 0 to 12 throw here, and spawnPoint must be at least as
                    // long as enemyType, since both are read at index i.
                    countsByType[wave.enemyType[i]][waveno]++;
                    EnemyPositionGet(waveno, wave.enemyType[i], wave.spawnPoint[i]);
                }
            }
        }
    }
    /// <summary>
    /// Folds nine spawn points into three lanes; the type numbers follow the same order as
    /// countsByType in AllEnemyCount.
    /// </summary>
    private void EnemyPositionGet(int waveno, int enemyType, int enemyPos)
    {
        // 6, 7 and 8 map to left (0); 0, 1 and 5 to middle (1); 2, 3 and 4 to right (2). A point
        // outside 0 to 8 keeps its value and indexes past the three lane columns.
        if (enemyPos == 6 || enemyPos == 7 || enemyPos == 8)
            enemyPos = 0;
        else if (enemyPos == 0 || enemyPos == 1 || enemyPos == 5)
            enemyPos = 1;
        else if (enemyPos == 2 || enemyPos == 3 || enemyPos == 4)
            enemyPos = 2;
        // The flag is set, not counted, so any number of spawns of one kind in a lane still shows
        // a single icon. Unknown types leave every flag untouched.
        switch (enemyType)
        {
            case 0:
                rifileManPos[waveno, enemyPos] = 1;
                break;
            case 1:
                grenadierPos[waveno, enemyPos] = 1;
                break;
            case 2:
                shieldPos[waveno, enemyPos] = 1;
                break;
            case 3:
                heavyPos[waveno, enemyPos] = 1;
                break;
            case 4:
                pilHeavyPos[waveno, enemyPos] = 1;
                break;
            case 5:
                riderPos[waveno, enemyPos] = 1;
                break;
            case 6:
                fireManPos[waveno, enemyPos] = 1;
                break;
            case 7:
                shamblerPos[waveno, enemyPos] = 1;
                break;
            case 8:
                creeperPos[waveno, enemyPos] = 1;
                break;
            case 9:
                golemPos[waveno, enemyPos] = 1;
                break;
            case 10:
                tankPos[waveno, enemyPos] = 1;
                break;
            case 11:
                leechPos[waveno, enemyPos] = 1;
                break;
            case 12:
                ratPos[waveno, enemyPos] = 1;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds the list for one wave. The label uses currentWaveNo while the rows use waveno, so
    /// callers pass the current wave.
    /// </summary>
    private void eachEnemyDataAdd(int waveno)
    {
        // Shows the one-based wave number over the total, e.g. "1/5" for the first of five waves.
        totalWaveNoText.text = (currentWaveNo + 1).ToString() + "/" + waveList.Count.ToString();
        int contentHeight = 0;
        // Old rows are destroyed before new ones are built. contentHeight is the row index handed
        // to each new row.
        for (int i = 0; i < enemyTempObj.Count; i++)
        {
            Destroy(enemyTempObj[i]);
        }
        // Rows appear in this fixed order, which differs from the type numbers: fire men come
        // before riders, and rats before tanks. The third argument selects the white sprite, with
        // the same sharing as the lane icons.
        if (enemysInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, enemysInEachWave[waveno], 0);
            contentHeight++;
        }
        if (grenadierInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, grenadierInEachWave[waveno], 1);
            contentHeight++;
        }
        if (shieldInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, shieldInEachWave[waveno], 2);
            contentHeight++;
        }
        if (heavyInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, heavyInEachWave[waveno], 3);
            contentHeight++;
        }
        if (pilHeavyInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, pilHeavyInEachWave[waveno], 3);
            contentHeight++;
        }
        if (fireManInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, fireManInEachWave[waveno], 5);
            contentHeight++;
        }
        if (riderInEachWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, riderInEachWave[waveno], 4);
            contentHeight++;
        }
        if (ratsInWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, ratsInWave[waveno], 8);
            contentHeight++;
        }
        if (tankInWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, tankInWave[waveno], 7);
            contentHeight++;
        }
        if (golemInWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, golemInWave[waveno], 6);
            contentHeight++;
        }
        if (leechInWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, leechInWave[waveno], 6);
            contentHeight++;
        }
        if (shamblerInWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, shamblerInWave[waveno], 0);
            contentHeight++;
        }
        if (creeperInWave[waveno] > 0)
        {
            eachEnemyGrid(contentHeight, creeperInWave[waveno], 0);
            contentHeight++;
        }

    }

    /// <summary>
    /// Adds one row showing the count and the white sprite for the type, after the scrollbar's
    /// value and size are reset to 0.
    /// </summary>
    private void eachEnemyGrid(int gridSize, int enemycount, int enemyType)
    {
        enemySlider.value = 0;
        enemySlider.size = 0;
        // The content height is 250 + 38 × (row + 1), so the first row gives 288 and the third
        // 364. Each call sets the height for its own row, so the last call leaves the final
        // height.
        contentEnemySize.sizeDelta = new Vector2(contentEnemySize.sizeDelta.x, 250 + (38 * (gridSize + 1)));
        _obj = Instantiate(EnemyListPrefab);
        enemyTempObj.Add(_obj);
        _obj.transform.parent = contentEnemyObj.transform;
        _obj.transform.localScale = new Vector3(1, 1, 1);
        // Only z is reset to 0; x and y keep what the parent assignment produced.
        _obj.transform.localPosition = new Vector3(_obj.transform.localPosition.x, _obj.transform.localPosition.y, 0);
        enemyDetailScript enemyScript = _obj.GetComponent<enemyDetailScript>();
        enemyScript.enemyCount.text = enemycount.ToString();
        enemyScript.enemyIcon.sprite = enemyWhiteImage[enemyType];
    }
    /// <summary>
    /// 0 steps forward and 1 steps back, each only within 0 to totalWaveNo - 1. With three waves
    /// and index 1 shown, forward moves to 2, hides the next arrow and shows the previous one; back
    /// from 1 reaches 0 and hides the previous arrow.
    /// </summary>
    public void WaveArrowClick(int type)
    {
        switch (type)
        {
            case 0:
                // Both the list and the lane icons are redrawn for the new index before the arrows
                // are updated.
                if (totalWaveNo - 1 > currentWaveNo)
                {
                    currentWaveNo++;
                    eachEnemyDataAdd(currentWaveNo);
                    EnemyGridAlignMent(currentWaveNo);
                    if (totalWaveNo - 1 <= currentWaveNo)
                    {
                        nextWave.SetActive(false);
                    }
                    prevWave.SetActive(true);
                }
                break;
            case 1:
                if (currentWaveNo > 0)
                {
                    currentWaveNo--;
                    eachEnemyDataAdd(currentWaveNo);
                    EnemyGridAlignMent(currentWaveNo);
                    if (currentWaveNo <= 0)
                    {
                        prevWave.SetActive(false);
                    }
                    nextWave.SetActive(true);
                }
                break;
            default:
                break;
        }
    }



    //perks section
    public void perksBtnAction(int type)
    {
        // Buttons 0, 2 and 4 buy perk types 0, 1 and 2, and 1, 3 and 5 do nothing. 6 starts the
        // level, 7 and 16 close the perks popup, and 8 and 9 open and close the war bonds popup.
        switch (type)
        {
            case 0:
                perksDataUpdate(0);
                break;
            case 1:

                break;
            case 2:
                perksDataUpdate(1);
                break;
            case 3:

                break;
            case 4:
                perksDataUpdate(2);
                break;
            case 5:

                break;
            case 6:
                // The loading panel is shown first; the scene loads half a second later through
                // loadSceneAfterDelay.
                loading.SetActive(true);
                Invoke("loadSceneAfterDelay", 0.5f);
                break;
            case 7:
                perksPopUp.SetActive(false);
                ttObjects[3].SetActive(true);
                // Returning to the inventory needs "gridTTFinished" at 1, which PlayBtn and
                // squadPopupBtn set before they open the perks popup.
                uiBtnAcion(1);
                break;
            case 8:
                warBondsPopUp.gameObject.SetActive(true);
                warBondsPopUp.SetTrigger("warBondsIn");
                break;
            case 9:
                warBondsPopUp.gameObject.SetActive(false);
                break;
            case 10:
                // Cases 10 to 15 grant (case − 9) × 100 war bonds, 100 up to 600, then play the
                // popup's exit trigger, restart the cash-in effect and hide the popup half a
                // second later. Stopping by name first ends any copy started with the same string,
                // so the two-second timer restarts.
                PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + 100);
                warBondsPopUp.SetTrigger("warBondsOut");
                //cash earned
                StopCoroutine("cashAnimEffectGet");
                StartCoroutine("cashAnimEffectGet");
                Invoke("HidePopUp", 0.5f);
                break;
            case 11:
                PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + 200);
                warBondsPopUp.SetTrigger("warBondsOut");
                StopCoroutine("cashAnimEffectGet");
                StartCoroutine("cashAnimEffectGet");
                Invoke("HidePopUp", 0.5f);
                break;
            case 12:
                PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + 300);
                warBondsPopUp.SetTrigger("warBondsOut");
                StopCoroutine("cashAnimEffectGet");
                StartCoroutine("cashAnimEffectGet");
                Invoke("HidePopUp", 0.5f);
                break;
            case 13:
                PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + 400);
                warBondsPopUp.SetTrigger("warBondsOut");
                StopCoroutine("cashAnimEffectGet");
                StartCoroutine("cashAnimEffectGet");
                Invoke("HidePopUp", 0.5f);
                break;
            case 14:
                PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + 500);
                warBondsPopUp.SetTrigger("warBondsOut");
                StopCoroutine("cashAnimEffectGet");
                StartCoroutine("cashAnimEffectGet");
                Invoke("HidePopUp", 0.5f);
                break;
            case 15:
                PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + 600);
                warBondsPopUp.SetTrigger("warBondsOut");
                StopCoroutine("cashAnimEffectGet");
                StartCoroutine("cashAnimEffectGet");
                Invoke("HidePopUp", 0.5f);
                break;
            case 16:
                perksPopUp.SetActive(false);
                ttObjects[3].SetActive(true);
                // uiBtnAcion(0) opens the roster only from tutorial step 8 on; earlier, the popup
                // closes and the view stays as it is.
                uiBtnAcion(0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each purchase costs a flat 100 war bonds. Type 0 raises fireHowitzerCount, 1 airStrikeCount
    /// and 2 flareCount, and all three counts are written back and saved through savePerksDetails.
    /// With 250 bonds, type 1 adds one airstrike and leaves 150.
    /// </summary>
    private void perksDataUpdate(int type)
    {
        // Below 100 bonds nothing is bought or saved; the war bonds popup opens instead.
        if (PlayerPrefs.GetInt("warBonds") >= 100)
        {
            PerksData updatePerks = gameInData.Loadperks();
            int airstrikeCount = updatePerks._iPerksDetails[0].airStrikeCount;
            int howitzerCount = updatePerks._iPerksDetails[0].fireHowitzerCount;
            int flareCount = updatePerks._iPerksDetails[0].flareCount;
            if (type == 1)
            {
                airstrikeCount++;
            }
            else if (type == 0)
            {
                howitzerCount++;
            }
            else if (type == 2)
            {
                flareCount++;
            }
            updatePerks._iPerksDetails[0].airStrikeCount = airstrikeCount;
            updatePerks._iPerksDetails[0].fireHowitzerCount = howitzerCount;
            updatePerks._iPerksDetails[0].flareCount = flareCount;
            // The perks are saved before the bonds are deducted.
            gameInData.savePerksDetails(1, updatePerks);
            PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") - 100);
            // The label is refreshed before the cash-out effect starts; on the earning path
            // cashAnimEffectGet refreshes it itself.
            CashCount.text = PlayerPrefs.GetInt("warBonds").ToString();
            StopCoroutine("cashAnimEffect");
            StartCoroutine("cashAnimEffect");
            airstrikeCountText.text = airstrikeCount.ToString();
            flareCountText.text = howitzerCount.ToString();
            howtzerCountText.text = flareCount.ToString();
        }
        else
        {
            // Case 8 activates the war bonds popup and fires its entry trigger.
            perksBtnAction(8);
        }

    }
    /// <summary>
    /// Invoked by name half a second after a grant, so the exit trigger has time to play before the
    /// popup is deactivated.
    /// </summary>
    void HidePopUp()
    {
        warBondsPopUp.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the cash effect with the "cashout" trigger for two seconds, then hides it.
    /// perksDataUpdate stops any running copy before it starts a new one.
    /// </summary>
    IEnumerator cashAnimEffect()
    {
        cashEffect.gameObject.SetActive(true);
        cashEffect.SetTrigger("cashout");
        yield return new WaitForSeconds(2.0f);
        cashEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes the cash label from "warBonds" first, so the new amount shows while the "cashin"
    /// effect plays; the effect is hidden after two seconds.
    /// </summary>
    IEnumerator cashAnimEffectGet()
    {
        CashCount.text = PlayerPrefs.GetInt("warBonds").ToString();
        cashEffect.gameObject.SetActive(true);
        cashEffect.SetTrigger("cashin");
        yield return new WaitForSeconds(2.0f);
        cashEffect.gameObject.SetActive(false);
    }
}
