/*
 * Drives the in-game HUD and end-of-match screens of a shooting level. It turns button presses and
 * keyboard input into calls on ShootCtrl, RotateCamera and GameCtrl, and turns values those
 * scripts push back through PlayerActions, setValueInUI and similar methods into slider, text and
 * animator updates. Limited resources (perks, special ammo, order grenades) are counted here,
 * decremented on use, and perk counts are sent back through GameCtrl.updatePerksDetails. Progress
 * state such as tutorial flags, currencies, xp and xpLevel lives in PlayerPrefs keys shared with
 * other scenes. buttonAction routes the pause, retry, end-page and revive flows, and the revive
 * panel filled by updateSquadDetailsNewUpdate is closed by its timed CallRevive countdown. Start
 * must run before most methods, since it caches the scripts and allocates sMIndexArray and the
 * revive waits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;

public class InPutCtrl : MonoBehaviour
{
    /// <summary>
    /// Perk uses left for aircraft, howitzer and flare. setPlayerPerksCount sets them, and each use
    /// decrements one and pushes all three to GameCtrl.updatePerksDetails so the stored totals stay
    /// in step.
    /// </summary>
    public int airCraftBtnCount;
    public int fireHowitzerCount;
    public int flareCount;
    public Slider heatSlider;
    public GameObject[] pageInPlay;
    public GameObject[] otherObjs;
    public Text[] textInUI;
    public Animator[] uiAnimators;
    public AudioSource[] Sounds;
    public Sprite[] amoSprite;
    public Image[] amoImages;
    public Image[] uiImages;
    public Text airCraftCountTxt;
    public Text flareCountTxt;
    public Text howitzerCountTxt;
    public Text tracerCountTxt;
    public Text ammoPiercerCountTxt;
    public Text explosiveCountTxt;
    /// <summary>
    /// Special ammo stock. Start and setPlayerPerksCount reset each to 3, and AmoSelection takes
    /// one whenever that ammo type becomes selected, not per shot.
    /// </summary>
    int tracerCount;
    int ammoPiercerCount;
    int explosiveCount;

    public Text OrderGrenadeCountText;
    /// <summary>
    /// Grenade orders left. OrderAction only issues order 3 while this is above zero, and
    /// OrderSelection only highlights it then.
    /// </summary>
    int orderGrenadeCount = 3;
    public GameObject[] ttObjectsInPlay;

    public bool orginal = true;

    public GameObject HealthLoseEffct;
    public GameObject shootHitEffct;

    /// <summary>
    /// 1 while no reload is pending, 0 between the reload start and end messages (waringMessage
    /// index 2). Fire, aim and reload buttons are only re-enabled while it is 1.
    /// </summary>
    int reloaded = 1;
    /// <summary>
    /// True while the match runs. buttonAction 2/102 clears it, after which Escape opens the back
    /// popup instead of pausing.
    /// </summary>
    bool gameStatus = true;

    //------- Referance
    RotateCamera cameraScript;
    ShootCtrl shootScript;
    GameCtrl ctrlScript;
    GameEndPage endPageScript;
    //---------------

    int currentAmo;
    /// <summary>
    /// Number of 0.15 s waits autoHideAmoSelection makes before closing the ammo panel. currentAmo
    /// above holds the selected special ammo, 0 to 2, or -100 for none.
    /// </summary>
    int hideAmoSelection;
    /// <summary>
    /// Base for the scene index chosen by loadScene after a retry: retry sets 1, so a plain retry
    /// loads index 2.
    /// </summary>
    int nextScene;
    int currentGameLvl;
    int ttKills;
    int headShots;
    int smKilled;

    /// <summary>
    /// Open state of the order, ammo and perks panels. Each toggle flips its flag together with a
    /// Show/Hide trigger, so a flag and its animator must change together or the next toggle plays
    /// the wrong animation.
    /// </summary>
    bool orderViewStatus;
    bool amoViewStatus;
    bool maskStatus;
    bool perksViewStatus;
    bool flareStatus;

    public GameObject[] SelectedSprire;
    public Animator FireBtn;

    public Button[] InputBtn;

    public GameObject squadRevivePanel;
    public Image[] squadImage;
    public Text[] squadName;
    public Text[] squadKillCount;
    public Slider[] squadHealthSlider;
    public GameObject[] Dicon;
    public GameObject[] reviveBox;
    public Sprite[] squadSprite;
    /// <summary>
    /// Set after the first revive, so each revive panel allows at most one revive.
    /// </summary>
    bool isSquadRevive;

    public Text[] XpCount;
    public Text[] XpLevelNo;
    public Text[] HealthText;
    public GameObject SoundObj;

    [HideInInspector]
    public AudioSource[] soundSourceList;

    bool isGameWin;
    public Animator gameOverPageDetail;
    public Animator gameOverPageReward;
    public GameObject sMReviveBtn;
    public GameObject sMRetryeBtn;

    /// <summary>
    /// Maps each revive-panel box to the squad index shown in it. Filled by the squad detail
    /// methods and read by sMBtnActions and CallLostSMDetails.
    /// </summary>
    int[] sMIndexArray;
    public GameObject[] sMDetailBox;

    int currentSelectSquad;
    int currentSelectBox;
    public Slider reviveBtnSlider;
    public Slider videoBtnSlider;
    /// <summary>
    /// Created in Start: 0.2 s per revive slider step and 2 s per countdown label.
    /// </summary>
    WaitForSeconds ReviveSliderTime;
    WaitForSeconds ReviveTime;
    public Text reviveBtnLabel;
    public Text videoBtnLabel;
    /// <summary>
    /// Set when CallRevive finishes, after which no box can be selected for revive.
    /// </summary>
    bool isSMReviveActive;
    int enemyKillCount;
    public Animator squadReviveBtns;

    public Slider playerXPSlider;
    public Text playerXpLevel;
    public Text playerCurrentXpValue;
    public GameObject[] boxOutLine;

    public Animator soverignsPopUp;
    public GameObject insuffientPopUp;

    /// <summary>
    /// XP needed per level, indexed by the xpLevel pref. Only the XP bars use it; the level-up test
    /// uses EnmyJsonValue XpData. Valid for levels 0 to 17.
    /// </summary>
    int[] playerXP = new int[18] { 200, 600, 1800, 3600, 7200, 12960, 20740, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880 };
    /// <summary>
    /// Filled in Start with 36 names, indexed by the squad indices GameCtrl.getSMIndexList returns.
    /// </summary>
    string[] squadNames;

    public Slider[] reviveBoxSlider;
    public Text[] reviveBoxLabel;

    public Text[] orderText;
    public Text grenadeOrderCount;
    public Image[] orderIcon;

    public GameObject[] gameplayTut;
    public Animator AmmoTutPopUp;
    public Animator perksTutPopUp;

    public Animator breachCounterObj;
    public Image[] squadGunImage;
    public Image[] squadHelmetImage;
    public Image[] squadMaskImage;
    public Image[] squadArmourImage;
    public Text[] squadGunName;
    public Sprite[] gunSprite;
    public GameObject[] CriticalText;
    public Text[] WoondedText;
    public GameObject[] blinkObj;
    public GameObject gameOverRetryBtn;
    int[] tempSquadIndex;
    /// <summary>
    /// Cached waits reused by the coroutines, so no new wait object is made per yield. They cover
    /// the mask hand animation, the mask appear delay, the mask duration, and the howitzer,
    /// aircraft and flare cooldowns.
    /// </summary>
    WaitForSeconds maskAinm = new WaitForSeconds(0.95f);
    WaitForSeconds hideMask = new WaitForSeconds(0.15f);
    WaitForSeconds maskTime = new WaitForSeconds(8.00f);
    WaitForSeconds howitzerT = new WaitForSeconds(12.00f);
    WaitForSeconds aitcraftT = new WaitForSeconds(29.00f);
    WaitForSeconds flareT = new WaitForSeconds(30.00f);

    public GameObject topBarObj;
    public Text cashCount;
    public Text golldCount;
    public Text SquadCount;
    public Slider playerXPSliderTopBar;
    public Text playerXpLevelTopBar;
    public Text playerCurrentXpValueTopBar;

    public RectTransform ammoObject;
    public RectTransform orderAreaObject;

    public Button orderGrenadeBtn;
    public Text reviveAmount;
    /// <summary>
    /// Which end button started the scene load: 10 for retry, 11 for the other exit. loadScene
    /// branches on it.
    /// </summary>
    int ButtonCountClick;
    public GameObject videoAddPopup;

    public Animator btnTutBlink;

    /// <summary>
    /// Set by TutPerksBlink(0). Only then does opening the perks panel start the howitzer blink.
    /// </summary>
    bool isCallPerksTut;
    /// <summary>
    /// Counts squad members at or above hospitalHealthValue while the revive panel is built. The
    /// count is saved as ActiveSquadCount.
    /// </summary>
    int activeSMCount;
    public GameObject perksTut;
    public GameObject ammoTut;

    public GameObject andriodBackuppopUp;
    public Button reloadBtn;

    void Awake()
    {
        // Collects every AudioSource on SoundObj. soundFn plays the first of them.
        soundSourceList = SoundObj.GetComponents<AudioSource>();
    }
    /// <summary>
    /// Clears the in-play hint flags and ttFinished. tutorialInGamePlay then shows its ammo and
    /// order hints again on the next launch.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("ttFinished", 0);
        PlayerPrefs.SetInt("orderSelected", 0);
        PlayerPrefs.SetInt("amoSelected", 0);
    }
    /// <summary>
    /// Action 0 hides all hint objects, and any other value shows hint 0. Action 1 or 2 also shows
    /// the ammo or order hint the first time, recording that in amoSelected or orderSelected.
    /// Nothing happens when no hint objects are assigned.
    /// </summary>
    void tutorialInGamePlay(int action)
    {
        if (ttObjectsInPlay.Length > 0)
        {

            if (action == 0)
            {
                for (int i = 0; i < ttObjectsInPlay.Length; i++)
                {
                    ttObjectsInPlay[i].SetActive(false);
                }
            }
            else
            {
                ttObjectsInPlay[0].SetActive(true);
            }

            int amoStatus = PlayerPrefs.GetInt("amoSelected");
            int orderStatus = PlayerPrefs.GetInt("orderSelected");

            if (action == 1 && amoStatus != 1)
            {
                ttObjectsInPlay[1].SetActive(true);
                PlayerPrefs.SetInt("amoSelected", 1);
            }
            else if (action == 2 && orderStatus != 1)
            {
                ttObjectsInPlay[2].SetActive(true);
                PlayerPrefs.SetInt("orderSelected", 1);
            }
        }
    }
    /// <summary>
    /// Clears the five order highlights, then lights the one for type. Type 100 leaves all off, and
    /// the grenade order (3) is only lit while grenades remain.
    /// </summary>
    public void OrderSelection(int type)
    {
        for (int i = 0; i < 5; i++)
        {
            SelectedSprire[i].SetActive(false);
        }
        if (type != 100)
        {
            if (type == 3)
            {
                if (orderGrenadeCount > 0)
                {
                    SelectedSprire[type].SetActive(true);
                }
            }
            else
            {
                SelectedSprire[type].SetActive(true);
            }
        }
    }
    void onGameOver()
    {
    }
    void delayVictoryPage()
    {
        pageInPlay[4].SetActive(true);
    }
    /// <summary>
    /// Hides every page and then shows one. Page 4 appears only after a 0.9 s Invoke of
    /// delayVictoryPage, so it stays hidden for that time.
    /// </summary>
    void showPage(int pageIndex)
    {
        for (int i = 0; i < pageInPlay.Length; i++)
        {
            pageInPlay[i].SetActive(false);
        }
        if (pageIndex == 4)
        {
            Invoke("delayVictoryPage", 0.9f);

        }
        else
            pageInPlay[pageIndex].SetActive(true);
    }
    /// <summary>
    /// Picks the next scene. If OptionTut is 0 it loads scene 1 whatever was pressed. After retry
    /// (ButtonCountClick 10), levelSelected 5 loads 16; levels 6, 17 and 21 load 17; any other
    /// level loads nextScene + 1, which is 2 because retry sets nextScene to 1. Any other click
    /// loads scene 5.
    /// </summary>
    void loadScene()
    {
        // Restores normal time, since retry drops it to 0.01 before invoking this.
        Time.timeScale = 1.00f;
        if (PlayerPrefs.GetInt("OptionTut") == 0)
        {
            SceneManager.LoadSceneAsync(1);
        }
        else if (ButtonCountClick == 10)
        {
            if (PlayerPrefs.GetInt("levelSelected") == 5)
            {
                SceneManager.LoadSceneAsync(16);
            }
            else if (PlayerPrefs.GetInt("levelSelected") == 6)
            {
                SceneManager.LoadSceneAsync(17);
            }
            else if (PlayerPrefs.GetInt("levelSelected") == 21)
            {
                SceneManager.LoadSceneAsync(17);
            }
            else if (PlayerPrefs.GetInt("levelSelected") == 17)
            {
                SceneManager.LoadSceneAsync(17);
            }
            else
            {
                SceneManager.LoadSceneAsync(nextScene + 1);
            }
        }
        else
        {
            SceneManager.LoadSceneAsync(5);
        }

    }

    /// <summary>
    /// Only option 0 is handled: the string is parsed as a float fill amount for uiImages[0]. It is
    /// skipped when no images are assigned.
    /// </summary>
    public void setValueInUI(int option, string value)
    {
        if (option == 0)
        {
            if (uiImages.Length > 0)
            {
                uiImages[0].fillAmount = float.Parse(value);
            }
        }
    }
    /// <summary>
    /// Any value other than "1" or "2", including an empty string, fires Breach3.
    /// </summary>
    public void breachCounterAnim(string breachCounter)
    {
        if (breachCounter == "1")
        {
            breachCounterObj.SetTrigger("Breach1");
        }
        else if (breachCounter == "2")
        {
            breachCounterObj.SetTrigger("Breach2");
        }
        else {
            breachCounterObj.SetTrigger("Breach3");
        }
    }
    /// <summary>
    /// Central handler for page and end-of-match buttons, keyed by index: 10 retry, 11 exit, 2 and
    /// 102 end page (102 for a win), 200 commit rewards and open the revive panel, 201 next after
    /// the end page. 100 and 101 only run the time-scale tail at the bottom. Any other index just
    /// shows that page.
    /// </summary>
    public void buttonAction(int index)
    {
        if (index == 10)
        {
            soundFn(0);
            ctrlScript.ResetSMHalth();
            showPage(3);
            otherObjs[3].SetActive(false);
            if (squadRevivePanel)
            {
                squadRevivePanel.SetActive(false);
            }
            // Squad members still showing a revive slider are reported as lost before the scene is
            // left.
            CallLostSMDetails();
            PlayFabEvent.playfabEventScript.OnEventGameOverNext("Gameover_Retry", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), 0, 0, string.Empty, string.Empty);

            // Time is slowed to 0.01 and loadScene is invoked 0.01 s later. The tail below skips
            // index 10, so this slow time stands until loadScene restores it.
            Time.timeScale = 0.01f;
            nextScene = 1;
            ButtonCountClick = 10;
            Invoke("loadScene", 0.01f);

        }
        else if (index == 11)
        {
            soundFn(0);
            ctrlScript.ResetSMHalth();
            if (squadRevivePanel)
            {
                squadRevivePanel.SetActive(false);
            }
            // lastScene 100 and ButtonCountClick 11 send loadScene to scene 5, unless OptionTut is
            // 0.
            PlayerPrefs.SetInt("lastScene", 100);
            nextScene = 4;
            showPage(3);
            otherObjs[3].SetActive(false);

            ButtonCountClick = 11;

            // The time-scale tail below sets time back to 1 for index 11 right after this line.
            Time.timeScale = 0.01f;
            Invoke("loadScene", 0.01f);
        }
        else if (index == 2 || index == 102)
        {
            // Shows the end page: header bar, victory page after its delay, and results with
            // enemyKillCount * 10 as xp (12 kills give 120). Input, aircraft and howitzer are then
            // switched off so play stops.
            StoreJson.Instance.ProcessGameDBList();
            topBarObj.SetActive(true);
            UpdateHeaderValues();
            PlayerPrefs.SetInt("GameOver", 1);
            showPage(4);
            if (index == 2)
            {
                PlayerPrefs.SetInt("SurfaceAction", 0);
            }
          
            endPageScript.showEndPageWithValues(currentGameLvl, index, ttKills, headShots, smKilled, enemyKillCount * 10);
            playerXpCalculation();
            gameStatus = false;
            fireBtnAction(false);
            aircraftCall(false);
            cameraScript.touchEnabled = false;
            shootScript.fireHowitzer(false);
            // Only a win (102) sets isGameWin, which picks 201's branch, and saves the perk counts
            // to GameCtrl.
            if (index == 102)
            {
                isGameWin = true;
                ctrlScript.updatePerksDetails(airCraftBtnCount, fireHowitzerCount, flareCount);

            }
            PlayFabEvent.playfabEventScript.OnEventTD("Perks", fireHowitzerCount, airCraftBtnCount, flareCount, 0);

        }
        else if (index == 200)
        {
            // Commits the match: xp grows by 10 per enemy kill, and the temporary currency totals
            // move into warBonds and soverigns. The temporaries are then reset to 0, so a second
            // call adds no more currency.
            PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + enemyKillCount * 10);
            PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + PlayerPrefs.GetInt("TempwarBonds"));
            PlayerPrefs.SetInt("soverigns", PlayerPrefs.GetInt("soverigns") + PlayerPrefs.GetInt("Tempsoverigns"));
            PlayerPrefs.SetInt("Tempsoverigns", 0);
            PlayerPrefs.SetInt("TempwarBonds", 0);
            squadRevivePanel.SetActive(true);
            StoreJson.Instance.ProcessInstantPriceList();
            // The revive price shown comes from InstantData[2], the same entry
            // SquadReviveBtnActionNew checks and charges.
            reviveAmount.text = StoreJson.Instance.InstantData[2].CurrencyAmount.ToString();
            pageInPlay[4].SetActive(false);
            // Builds the squad boxes and starts the CallRevive countdown.
            updateSquadDetailsNewUpdate();
            // Retry is hidden before ttLevel 6.
            if (PlayerPrefs.GetInt("ttLevel") < 6)
            {
                gameOverRetryBtn.SetActive(false);
            }

            // Runs after xp was added above, so a level-up can happen here.
            playerXpCalculation();
            UpdateHeaderValues();
        }
        else if (index == 201)
        {

            // On a win the detail page is swapped for the reward page. On a loss the revive panel
            // opens with retry showing. Both report members still awaiting revive and send a
            // Gameover_Next event tagged Win or Lose.
            if (isGameWin)
            {
                gameOverPageReward.gameObject.SetActive(true);
                gameOverPageDetail.gameObject.SetActive(false);
                CallLostSMDetails();
                PlayFabEvent.playfabEventScript.OnEventGameOverNext("Gameover_Next", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), ttKills, headShots, PlayerPrefs.GetString("LevelNameEvent"), "Win");
            }
            else
            {
                sMReviveBtn.SetActive(false);
                sMRetryeBtn.SetActive(true);
                squadRevivePanel.SetActive(true);
                StoreJson.Instance.ProcessInstantPriceList();
                reviveAmount.text = StoreJson.Instance.InstantData[2].CurrencyAmount.ToString();
                pageInPlay[4].SetActive(false);
                updateSquadDetailsNewUpdate();
                CallLostSMDetails();
                PlayFabEvent.playfabEventScript.OnEventGameOverNext("Gameover_Next", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), ttKills, headShots, PlayerPrefs.GetString("LevelNameEvent"), "Lose");
            }
        }
        else if (index != 100 && index != 101)
        {
            showPage(index);
        }

        // Time-scale tail for every index. Index 1 pauses (time 0) and stops Sounds[1]; 2 stops
        // the sound without pausing. All others except 10 resume time at 1, release the fire
        // pointer and restart Sounds[1].
        if (index == 1 || index == 2)
        {
            if (index != 2)
            {
                Time.timeScale = 0.00f;
            }
            Sounds[1].Stop();
        }
        else
        {
            if (index != 10)
            {
                Time.timeScale = 1.00f;
                shootScript.pointerOptionInputCtrl(false, gameStatus);
            }
            if (index != 10)
            {
                Sounds[1].Play();
            }
        }
    }

    public void showLoadingBar()
    {
    }



    /// <summary>
    /// Value "0" disables fire, aim and reload, then either marks a reload in progress (index 2) or
    /// shows warning object otherObjs[index]. Any other value ends that state. Buttons come back
    /// only when warning object 1 is hidden and no reload is pending, so both must be cleared.
    /// </summary>
    void waringMessage(string value, int index)
    {
        if (value == "0")
        {
            InputBtn[0].interactable = false;
            InputBtn[1].interactable = false;
            reloadBtn.interactable = false;
            if (index == 2)
            {
                reloaded = 0;
            }
            else
            {
                otherObjs[index].SetActive(true);
            }
        }
        else
        {
            if (index == 2)
            {
                // A finished reload drops the special ammo choice and restores the unselected
                // sprites.
                reloaded = 1;
                currentAmo = -100;
                for (int i = 0; i < amoImages.Length; i++)
                {
                    amoImages[i].sprite = amoSprite[i];
                }
            }
            else
            {
                otherObjs[index].SetActive(false);
            }
            if (!otherObjs[1].activeSelf && reloaded == 1)
            {
                InputBtn[0].interactable = true;
                InputBtn[1].interactable = true;
                reloadBtn.interactable = true;
            }
        }
    }
    void showComboAfterDelay()
    {

    }
    /// <summary>
    /// Option 6 counts a headshot and plays its trigger; a "Combo" message also schedules
    /// showComboAfterDelay 1 s later. Option 7 calls it at once.
    /// </summary>
    void CallAnimation(int option, string message)
    {
        if (option == 6)
        {
            headShots++;
            uiAnimators[0].SetTrigger("HeadShot");
            if (message == "Combo")
            {
                Invoke("showComboAfterDelay", 1.00f);
            }
        }
        if (option == 7)
        {
            showComboAfterDelay();
        }
    }

    /// <summary>
    /// For slots 3 and 4 the text object is turned off and on before the new value is set. Anything
    /// driven by its OnEnable therefore runs again on each update.
    /// </summary>
    void setTextAt(int index, string value)
    {

        if (index == 3 || index == 4)
        {
            textInUI[index].gameObject.SetActive(false);
            textInUI[index].gameObject.SetActive(true);
        }
        textInUI[index].text = value;

    }

    /// <summary>
    /// Entry point for values other scripts push as strings, keyed by option; unknown options are
    /// ignored. Options that parse the string need it to hold a number.
    /// </summary>
    public void PlayerActions(int option, string value)
    {
        switch (option)
        {
            case 3:
                {
                    heatSlider.value = float.Parse(value);
                    break;
                }
            case 4:
                {
                    // Option 4 drives warning object 1, which also gates the input buttons in
                    // waringMessage.
                    waringMessage(value, 1);
                    break;
                }
            case 5:
                {
                    // Option 5 carries the reload state. The fire button returns to white and the
                    // ammo panel object is activated.
                    waringMessage(value, 2);
                    FireBtn.SetTrigger("white");
                    uiAnimators[3].gameObject.SetActive(true);
                    break;
                }
            case 6:
            case 7:
                {
                    CallAnimation(option, value);
                    break;
                }
            case 8:
                {
                    // Option 8 expects two space-separated numbers: "12 30" shows 12 and "/30".
                    // The value must contain the space for the second part to exist.
                    string[] reloadStatus = value.Split(' ');
                    if (reloadStatus.Length > 0)
                    {
                        textInUI[0].text = reloadStatus[0];
                        textInUI[1].text = "/" + reloadStatus[1];
                    }
                    break;
                }
            case 9:
                {
                    setTextAt(2, value);
                    break;
                }
            case 14:
                {
                    setTextAt(3, value);
                    break;
                }
            case 15:
                {
                    setTextAt(4, value);
                    // Option 15 also keeps the number as ttKills for the end page and events.
                    ttKills = int.Parse(value);
                    break;
                }
            case 16:
                {

                    // Option 16 ignores the value and only counts a lost squad member.
                    smKilled++;
                    break;
                }
        }


    }
    /// <summary>
    /// Keyboard mirror of the touch controls: Space press and release act as the fire button.
    /// Escape pauses during play (buttonAction 1). It opens the back popup when already paused on
    /// page 1 or after the match.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Space))
        {
            fireBtnAction(true);

        }
        else if (Input.GetKeyUp(KeyCode.Space))
        {
            fireBtnAction(false);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gameStatus)
            {
                if (pageInPlay[1].activeInHierarchy)
                {
                    AndroidBackBtnAction(0);
                }
                else
                    buttonAction(1);
            }
            else
            {
                AndroidBackBtnAction(0);
            }
        }
    }

    //Press To Fire
    public void fireBtnAction(bool option)
    {
        // Fire only passes through while the fire button is enabled. Otherwise a release is sent,
        // so fire cannot stay held. A press or release also closes any open order, ammo or perks
        // panel, and the second input button is locked while fire is held.
        if (InputBtn[0].interactable)
        {
            // During the gameplay tutorial, firing while hint 2 is up advances to the next step.
            if (PlayerPrefs.GetInt("GamePlayTut") == 0)
            {
                if (gameplayTut[2].activeSelf)
                {
                    TutorialActions(1);
                }
            }
            shootScript.pointerOptionInputCtrl(option, gameStatus);
            if (orderViewStatus)
            {
                OrderAction(100);
            }
            if (amoViewStatus)
            {
                AmoSelection(100);
            }
            if (perksViewStatus)
            {
                PerksSlection(100);
            }
            if (option)
            {
                InputBtn[1].interactable = false;
            }
            else
            {
                InputBtn[1].interactable = true;
            }
        }
        else
        {
            shootScript.pointerOptionInputCtrl(false, gameStatus);
        }
    }
    /// <summary>
    /// Only type 0 plays a sound; other types do nothing.
    /// </summary>
    void BtnClickSoundFn(int Type)
    {
        switch (Type)
        {
            case 0:
                Sounds[0].Play();
                break;
        }
    }
    /// <summary>
    /// Mask sequence. When the hand animation plays first, wait 0.95 s. Then, if the mask is still
    /// on, show the overlay and sound, tell ShootCtrl after 0.15 s, and take the mask off via
    /// CallMask(false) after 8 more seconds. The mask stays on about 8.15 s, or 9.1 s with the hand
    /// animation.
    /// </summary>
    IEnumerator maskInUI(bool needToWaitForHandAnim)
    {
        if (needToWaitForHandAnim)
        {
            yield return maskAinm;
        }
        if (maskStatus)
        {
            uiAnimators[4].SetTrigger("Appear");
            Sounds[2].Play();
            yield return hideMask;
            shootScript.maskStatusFromUI(false);
            yield return maskTime;
            CallMask(false);
        }
    }
    /// <summary>
    /// Spends one flare and syncs GameCtrl, then allows the next flare after 30 s. The button comes
    /// back only if flares remain, so with 1 flare left it stays hidden after use.
    /// </summary>
    IEnumerator showFlaretBtn()
    {
        uiAnimators[5].SetTrigger("Appear");
        flareCount--;
        ctrlScript.updatePerksDetails(airCraftBtnCount, fireHowitzerCount, flareCount);
        flareCountTxt.text = flareCount.ToString();
        yield return flareT;
        flareStatus = false;
        if (flareCount > 0)
        {
            uiAnimators[5].SetTrigger("TakeOFF");
        }
    }
    /// <summary>
    /// Does nothing when no flares are left. flareStatus blocks a second flare during the 30 s
    /// cooldown, though the perks panel still closes.
    /// </summary>
    public void CallFlare(bool option)
    {
        if (flareCount > 0)
        {
            if (option && !flareStatus)
            {
                flareStatus = true;
                StopCoroutine(showFlaretBtn());
                StartCoroutine(showFlaretBtn());
                shootScript.createFlare(true);
            }
            uiAnimators[12].SetTrigger("Hide");
            perksViewStatus = false;
            ammoTut.SetActive(false);
            perksTut.SetActive(false);
        }
    }
    /// <summary>
    /// btnClick true can only put the mask on, and only while the fire button is enabled. btnClick
    /// false can only take it off. A second button press while masked is ignored, so removal comes
    /// from the maskInUI timer or another CallMask(false) caller.
    /// </summary>
    public void CallMask(bool btnClick)
    {
        if (InputBtn[0].interactable || !btnClick)
        {
            if ((btnClick && !maskStatus) || (!btnClick && maskStatus))
            {
                maskStatus = !maskStatus;
                // ShootCtrl reports whether a hand animation plays first, which decides the 0.95 s
                // wait in maskInUI.
                bool needToWaitForHandAnim = shootScript.maskAction(maskStatus);
                if (maskStatus)
                {
                    StopCoroutine(maskInUI(needToWaitForHandAnim));
                    StartCoroutine(maskInUI(needToWaitForHandAnim));
                }
                else
                {
                    uiAnimators[4].SetTrigger("TakeOFF");
                    shootScript.maskStatusFromUI(true);
                    Sounds[2].Stop();
                }

            }
        }
    }
    public void callHitOnPlayer(int option)
    {
        shootScript.hitted(option);
    }
    /// <summary>
    /// Hides the aircraft button, shows otherObjs[5], and shows the button again after 29 s.
    /// otherObjs[5] stays on until aircraftCall(false).
    /// </summary>
    IEnumerator showAircraftBtn()
    {
        uiAnimators[9].SetTrigger("Hide");
        otherObjs[5].SetActive(true);
        yield return aitcraftT;
        uiAnimators[9].SetTrigger("Show");
    }
    /// <summary>
    /// true spends one strike when any remain; false hides otherObjs[5], as at match end. In either
    /// case the perks panel closes.
    /// </summary>
    public void aircraftCall(bool option)
    {

        if (option)
        {
            if (airCraftBtnCount > 0)
            {
                StopCoroutine(showAircraftBtn());
                StartCoroutine(showAircraftBtn());
                airCraftBtnCount--;
                ctrlScript.updatePerksDetails(airCraftBtnCount, fireHowitzerCount, flareCount);
                airCraftCountTxt.text = airCraftBtnCount.ToString();
            }
        }
        else
        {
            otherObjs[5].SetActive(option);
        }
        uiAnimators[12].SetTrigger("Hide");
        perksViewStatus = false;
        ammoTut.SetActive(false);
        perksTut.SetActive(false);
    }
    /// <summary>
    /// Its first lines run inside StartCoroutine, before fireHowitzerBtn decrements. The text
    /// therefore briefly shows the old count until fireHowitzerBtn writes the new one in the same
    /// frame. The button returns after 12 s.
    /// </summary>
    IEnumerator callHowitzer()
    {
        uiAnimators[8].SetTrigger("Hide");
        howitzerCountTxt.text = fireHowitzerCount.ToString();
        yield return howitzerT;
        uiAnimators[8].SetTrigger("Show");
    }
    /// <summary>
    /// The first use ends the perks tutorial: PerksTutBtn is set, the blink stops, and
    /// uiAnimators[8], which TutPerksBlink(1) disabled, is re-enabled. The string-named
    /// StopCoroutine/StartCoroutine pair restarts the 12 s cooldown.
    /// </summary>
    public void fireHowitzerBtn()
    {
        if (fireHowitzerCount > 0)
        {
            if (PlayerPrefs.GetInt("PerksTutBtn") == 0)
            {
                PlayerPrefs.SetInt("PerksTutBtn", 1);
                btnTutBlink.SetTrigger("Stop");
                perksTut.SetActive(false);
                uiAnimators[8].enabled = (true);
            }

            StopCoroutine("callHowitzer");
            StartCoroutine("callHowitzer");
            fireHowitzerCount--;
            ctrlScript.updatePerksDetails(airCraftBtnCount, fireHowitzerCount, flareCount);
            shootScript.fireHowitzer(true);
            howitzerCountTxt.text = fireHowitzerCount.ToString();
        }
    }
    /// <summary>
    /// Ignored while the fire button is disabled. Options 0–5 each send an order event. 1 calls
    /// ShootCtrl.makeMyTargetAsSm and leaves the panel as is; 3 needs a grenade and spends one;
    /// other orders go to GameCtrl.giveOrderToSquads. Issuing an order or passing 100 toggles the
    /// order panel, and closing it clears the highlights.
    /// </summary>
    public void OrderAction(int option)
    {
        if (InputBtn[0].interactable)
        {
            if (option == 0)
            {
                PlayFabEvent.playfabEventScript.OnEventOrder("Orders", "TAKE COVER");
            }
            else if (option == 1)
            {
                PlayFabEvent.playfabEventScript.OnEventOrder("Orders", "ATTACK MY TARGET");
            }
            else if (option == 2)
            {
                PlayFabEvent.playfabEventScript.OnEventOrder("Orders", "FIX BAYONETS");
            }
            else if (option == 3)
            {
                PlayFabEvent.playfabEventScript.OnEventOrder("Orders", "GRENADE");
            }
            else if (option == 4)
            {
                PlayFabEvent.playfabEventScript.OnEventOrder("Orders", "MASK");
            }
            else if (option == 5)
            {
                PlayFabEvent.playfabEventScript.OnEventOrder("Orders", "MEDIC");
            }
            // Tutorial: an order while hint 3 is up moves to hint 4, and one while hint 4 is up
            // starts the closing sequence.
            if (PlayerPrefs.GetInt("GamePlayTut") == 0)
            {
                if (gameplayTut[3].activeSelf)
                {
                    TutorialActions(4);
                }
                else if (gameplayTut[4].activeSelf)
                {
                    TutorialActions(5);
                }
            }

            if (option == 1)
            {
                shootScript.makeMyTargetAsSm();
            }
            else
            {
                if (option != 100)
                {
                    if (option != 3)
                    {
                        ctrlScript.giveOrderToSquads(option);
                        orderViewStatus = !orderViewStatus;
                        if (orderViewStatus)
                        {
                            uiAnimators[2].SetTrigger("Show");
                            otherObjs[6].SetActive(true);
                        }
                        else
                        {
                            uiAnimators[2].SetTrigger("Hide");
                            otherObjs[6].SetActive(false);
                            OrderSelection(100);
                        }
                    }
                    else
                    {
                        // From 3 grenades, three grenade orders reach 0. A fourth still sends its
                        // event, but it issues nothing and leaves the panel open.
                        if (orderGrenadeCount > 0)
                        {
                            orderGrenadeCount--;
                            OrderGrenadeCountText.text = orderGrenadeCount.ToString();
                            ctrlScript.giveOrderToSquads(option);
                            orderViewStatus = !orderViewStatus;
                            if (orderViewStatus)
                            {
                                uiAnimators[2].SetTrigger("Show");
                                otherObjs[6].SetActive(true);
                            }
                            else
                            {
                                uiAnimators[2].SetTrigger("Hide");
                                otherObjs[6].SetActive(false);
                                OrderSelection(100);
                            }
                        }
                    }
                }
                else
                {
                    orderViewStatus = !orderViewStatus;
                    if (orderViewStatus)
                    {
                        uiAnimators[2].SetTrigger("Show");
                        otherObjs[6].SetActive(true);
                    }
                    else
                    {
                        uiAnimators[2].SetTrigger("Hide");
                        otherObjs[6].SetActive(false);
                        OrderSelection(100);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Hides the hints and closes the order panel at once. It then waits hideAmoSelection × 0.15 s
    /// (one step, as AmoSelection sets it) before closing the ammo panel if it is still open.
    /// </summary>
    IEnumerator autoHideAmoSelection()
    {
        tutorialInGamePlay(0);
        if (orderViewStatus)
        {
            OrderAction(100);
        }
        while (hideAmoSelection > 0)
        {
            hideAmoSelection--;
            yield return hideMask;
        }
        if (amoViewStatus)
        {
            uiAnimators[3].SetTrigger("Hide");
            amoViewStatus = !amoViewStatus;
            ammoTut.SetActive(false);
            perksTut.SetActive(false);
        }

    }
    /// <summary>
    /// While GamePlayTut is 0 this only shows tutorial hint 6. Afterwards, 100 toggles the ammo
    /// panel and closes perks, and 0, 1, 2 select the ammo the events name Tracer, AP and Explosive
    /// when that stock is above 0.
    /// </summary>
    public void AmoSelection(int option)
    {
        if (PlayerPrefs.GetInt("GamePlayTut") == 0)
        {
            TutorialActions(2);
        }
        if (PlayerPrefs.GetInt("GamePlayTut") == 1)
        {
            // Any pick ends the ammo tutorial blink and sends its event, even when that stock is
            // empty.
            if (option == 2)
            {
                PlayerPrefs.SetInt("AmmoTutBtn", 1);
                btnTutBlink.SetTrigger("Stop");
                ammoTut.SetActive(false);
                PlayFabEvent.playfabEventScript.OnEventAmmoSelection(PlayerPrefs.GetString("LevelNameEvent"), "Explosive");
            }
            else if (option == 1)
            {
                PlayFabEvent.playfabEventScript.OnEventAmmoSelection(PlayerPrefs.GetString("LevelNameEvent"), "AP");
                PlayerPrefs.SetInt("AmmoTutBtn", 1);
                btnTutBlink.SetTrigger("Stop");
                ammoTut.SetActive(false);
            }
            else if (option == 0)
            {
                PlayFabEvent.playfabEventScript.OnEventAmmoSelection(PlayerPrefs.GetString("LevelNameEvent"), "Tracer");
                PlayerPrefs.SetInt("AmmoTutBtn", 1);
                btnTutBlink.SetTrigger("Stop");
                ammoTut.SetActive(false);
            }
            tracerCountTxt.text = tracerCount.ToString();
            ammoPiercerCountTxt.text = ammoPiercerCount.ToString();
            explosiveCountTxt.text = explosiveCount.ToString();
            if (option == 100)
            {
                if (PlayerPrefs.GetInt("AmmoTutBtn") == 0)
                {
                    TutAmmoBlink(1);
                }
                amoViewStatus = !amoViewStatus;
                if (amoViewStatus)
                {
                    uiAnimators[3].SetTrigger("Show");
                    otherObjs[6].SetActive(true);
                    tutorialInGamePlay(1);
                    if (perksViewStatus)
                    {
                        uiAnimators[12].SetTrigger("Hide");
                        perksViewStatus = false;
                        ammoTut.SetActive(false);
                        perksTut.SetActive(false);
                    }
                }
                else
                {
                    uiAnimators[3].SetTrigger("Hide");
                    ammoTut.SetActive(false);
                    perksTut.SetActive(false);
                    otherObjs[6].SetActive(false);
                    tutorialInGamePlay(0);
                    if (perksViewStatus)
                    {
                        uiAnimators[12].SetTrigger("Hide");
                        perksViewStatus = false;
                        ammoTut.SetActive(false);
                        perksTut.SetActive(false);
                    }
                }
            }
            else if ((option == 2 && explosiveCount > 0) || (option == 1 && ammoPiercerCount > 0) || (option == 0 && tracerCount > 0))
            {
                if (currentAmo != option)
                {
                    currentAmo = option;
                    for (int i = 0; i < amoImages.Length; i++)
                    {
                        amoImages[i].sprite = amoSprite[i];
                    }
                    amoImages[currentAmo].sprite = amoSprite[currentAmo + 3];

                }
                else
                {
                    for (int i = 0; i < amoImages.Length; i++)
                    {
                        amoImages[i].sprite = amoSprite[i];
                    }
                    currentAmo = -100;
                }

                if (currentAmo == 0)
                {
                    FireBtn.SetTrigger("orange");

                    tracerCount--;
                    tracerCountTxt.text = tracerCount.ToString();
                }
                else if (currentAmo == 1)
                {
                    FireBtn.SetTrigger("pink");

                    ammoPiercerCount--;
                    ammoPiercerCountTxt.text = ammoPiercerCount.ToString();

                }
                else if (currentAmo == 2)
                {
                    FireBtn.SetTrigger("green");
                    explosiveCount--;
                    explosiveCountTxt.text = explosiveCount.ToString();
                }
                else
                {
                    FireBtn.SetTrigger("white");
                }
                // ShootCtrl gets -100 on deselect. The panel then auto-closes 0.15 s later.
                shootScript.currentAmo(currentAmo);
                hideAmoSelection = 1;
                StopCoroutine(autoHideAmoSelection());
                StartCoroutine(autoHideAmoSelection());
            }
        }
    }
    /// <summary>
    /// During the tutorial this behaves as AmoSelection does. Afterwards only option 100 acts: it
    /// closes the ammo panel and toggles the perks panel. The howitzer blink starts only when
    /// PerksTutBtn is 0 and TutPerksBlink(0) has run.
    /// </summary>
    public void PerksSlection(int option)
    {
        if (PlayerPrefs.GetInt("GamePlayTut") == 0)
        {
            TutorialActions(3);
        }
        if (PlayerPrefs.GetInt("GamePlayTut") == 1)
        {
            if (option == 100)
            {
                if (PlayerPrefs.GetInt("PerksTutBtn") == 0 && isCallPerksTut)
                {
                    TutPerksBlink(1);
                }
                if (amoViewStatus)
                {
                    uiAnimators[3].SetTrigger("Hide");
                    amoViewStatus = !amoViewStatus;
                    ammoTut.SetActive(false);
                    perksTut.SetActive(false);
                }
                if (!perksViewStatus)
                {
                    uiAnimators[12].SetTrigger("Show");
                    otherObjs[6].SetActive(true);
                    perksViewStatus = true;
                }
                else
                {
                    uiAnimators[12].SetTrigger("Hide");
                    otherObjs[6].SetActive(false);
                    perksViewStatus = false;
                    ammoTut.SetActive(false);
                    perksTut.SetActive(false);
                }
            }
        }
    }
    public void whileShotAction(string anim)
    {
        // Plays the same shot trigger on two animators.
        uiAnimators[7].SetTrigger(anim);
        uiAnimators[10].SetTrigger(anim);
    }
    /// <summary>
    /// Receives the chosen gun and level. In the tutorial it hides hint 6 and starts the tutorial 1
    /// s later, and perk texts are refreshed after 1 s. ShootCtrl and RotateCamera are fetched when
    /// still null, so this works even if it runs before Start.
    /// </summary>
    public void setPlayerGun(UserData currentGun, int currentGameLevel)
    {
        if (PlayerPrefs.GetInt("GamePlayTut") == 0)
        {
            gameplayTut[6].SetActive(false);
            Invoke("CallTutorualDellayCall", 1.00f);
        }
        Invoke("CallPerksData", 1.00f);
        if (shootScript == null)
        {
            shootScript = otherObjs[2].GetComponent<ShootCtrl>();
        }
        shootScript.setMyGun(currentGun, currentGameLevel);
        if (cameraScript == null)
        {
            cameraScript = otherObjs[4].GetComponent<RotateCamera>();
        }
        cameraScript.settingsWithLevel(currentGameLevel);
        currentGameLvl = currentGameLevel;
    }
    public void CallPerksData()
    {
        flareCountTxt.text = flareCount.ToString();
        airCraftCountTxt.text = airCraftBtnCount.ToString();
        howitzerCountTxt.text = fireHowitzerCount.ToString();
        OrderGrenadeCountText.text = orderGrenadeCount.ToString();
    }
    /// <summary>
    /// Takes perk counts from the first _iPerksDetails entry only and resets each special ammo to
    /// 3. Flare, aircraft and howitzer texts are written later by CallPerksData.
    /// </summary>
    public void setPlayerPerksCount(PerksData perksDataDetail)
    {
        flareCount = perksDataDetail._iPerksDetails[0].flareCount;
        fireHowitzerCount = perksDataDetail._iPerksDetails[0].fireHowitzerCount;
        airCraftBtnCount = perksDataDetail._iPerksDetails[0].airStrikeCount;

        tracerCount = 3;
        ammoPiercerCount = 3;
        explosiveCount = 3;

        tracerCountTxt.text = tracerCount.ToString();
        ammoPiercerCountTxt.text = ammoPiercerCount.ToString();
        explosiveCountTxt.text = explosiveCount.ToString();
    }
    /// <summary>
    /// Closes any open panel by sending the 100 toggle to each one that is open.
    /// </summary>
    public void hideAllSeclectedUI()
    {
        if (amoViewStatus)
        {
            AmoSelection(100);
        }
        if (orderViewStatus)
        {
            OrderAction(100);
        }
        if (perksViewStatus)
        {
            PerksSlection(100);
        }
    }
    public void HealtHLoseEffect()
    {
        HealthLoseEffct.SetActive(true);
    }
    /// <summary>
    /// true disables fire, aim and reload, unless a reload is pending and they are already off.
    /// false re-enables them only when warning object 1 is hidden and no reload is pending.
    /// </summary>
    public void ShootBtnHide(bool option)
    {
        if (option && reloaded == 1)
        {
            InputBtn[0].interactable = false;
            InputBtn[1].interactable = false;
            reloadBtn.interactable = false;
        }
        else if (!otherObjs[1].activeSelf && reloaded == 1)
        {
            InputBtn[0].interactable = true;
            InputBtn[1].interactable = true;
            reloadBtn.interactable = true;
        }
    }
    /// <summary>
    /// In the tutorial, fire stays disabled until DeactivePopup turns it on. Otherwise fire and
    /// reload are enabled, and the ammo blink starts if the ammo tutorial is not done.
    /// </summary>
    public void ShootBtnActivate()
    {
        if (PlayerPrefs.GetInt("GamePlayTut") == 0)
        {
            InputBtn[0].interactable = false;
        }
        else
        {
            InputBtn[0].interactable = true;
            reloadBtn.interactable = true;
            if (PlayerPrefs.GetInt("AmmoTutBtn") == 0)
            {
                TutAmmoBlink(0);
            }
        }
    }
    /// <summary>
    /// Type 0 places the ammo and total texts at gun-mounted positions turned -90° on X. Any other
    /// type puts them flat, side by side.
    /// </summary>
    public void GunUISet(int type)
    {

        RectTransform ammoTxt = textInUI[0].GetComponent<RectTransform>();
        RectTransform slashTxt = textInUI[1].GetComponent<RectTransform>();

        if (type == 0)
        {
            ammoTxt.localPosition = new Vector3(0.327f, 0.51f, 0.2715f);
            ammoTxt.localEulerAngles = new Vector3(-90, 0, 0);
            slashTxt.localPosition = new Vector3(0.441f, 0.515f, 0.2715f);
            slashTxt.localEulerAngles = new Vector3(-90, 0, 0);
        }
        else
        {
            ammoTxt.localPosition = new Vector3(-0.0466f, -0.00254f, 0.00f);
            ammoTxt.localEulerAngles = new Vector3(0, 0, 0);
            slashTxt.localPosition = new Vector3(0.0670f, 0.0020f, 0.00f);
            slashTxt.localEulerAngles = new Vector3(0, 0, 0);
        }


    }
    /// <summary>
    /// Fills the revive boxes in two passes over GameCtrl's squad list: active members with no
    /// health first, then the rest, so dead ones take the lowest boxes. Box and image indices
    /// advance together, and sMIndexArray records which squad each box shows. A list [0, 3, 5] with
    /// only 3 at 0 health gives boxes 3, 0, 5. Also starts CallRevive.
    /// </summary>
    void updateSquadDetailsNewUpdate()
    {
        tempSquadIndex = new int[8];
        List<int> SMIndex = new List<int>();
        SMIndex = ctrlScript.getSMIndexList();
        StartCoroutine("CallRevive");
        float HealthValue = 0;
        float currentHealth = 0;
        int imageIndex = 0;
        int darkenBoxIndex = 0;
        for (int i = 0; i < SMIndex.Count; i++)
        {
            // Status 1 marks a member in play. Health at or below 0 means the member needs a
            // revive.
            if (ctrlScript.SquadStatusDetails(SMIndex[i]) == 1 && ctrlScript.SquadHealthDetails(SMIndex[i]) <= 0)
            {
                squadName[darkenBoxIndex].text = squadNames[SMIndex[i]];
                sMDetailBox[darkenBoxIndex].SetActive(true);
                squadImage[imageIndex].sprite = squadSprite[SMIndex[i]];
                XpLevelNo[darkenBoxIndex].text = "XP : " + ctrlScript.SquadXpLevel(SMIndex[i]).ToString();
                sMIndexArray[imageIndex] = SMIndex[i];
                imageIndex++;
                squadKillCount[darkenBoxIndex].text = ctrlScript.SquadKillDetails(SMIndex[i]).ToString();
                // The gun id picks both the sprite and the display name. Ids 0–13 have names; any
                // other id leaves the text unchanged.
                squadGunImage[darkenBoxIndex].sprite = gunSprite[(int)ctrlScript.SquadGunDetails(SMIndex[i])];
                switch ((int)ctrlScript.SquadGunDetails(SMIndex[i]))
                {
                    case 0:

                        squadGunName[darkenBoxIndex].text = "LEE-ENFIELD";

                        break;
                    case 1:

                        squadGunName[darkenBoxIndex].text = "MP-18";

                        break;
                    case 2:

                        squadGunName[darkenBoxIndex].text = "FARQUHAR HILL";

                        break;
                    case 3:

                        squadGunName[darkenBoxIndex].text = "MAUSER 13MM AT";

                        break;
                    case 4:

                        squadGunName[darkenBoxIndex].text = "WINCHESTER 1897 (SG)";

                        break;
                    case 5:

                        squadGunName[darkenBoxIndex].text = "HOWELL AUTOMATIC";

                        break;
                    case 6:

                        squadGunName[darkenBoxIndex].text = "HOUT ROSS";

                        break;
                    case 7:

                        squadGunName[darkenBoxIndex].text = "MOSIN-NAGANT 1891";

                        break;
                    case 8:

                        squadGunName[darkenBoxIndex].text = "HELGRIEGAL";

                        break;
                    case 9:

                        squadGunName[darkenBoxIndex].text = "CHAUCHAT 1915 CSRG";

                        break;
                    case 10:

                        squadGunName[darkenBoxIndex].text = "BURTON";

                        break;
                    case 11:

                        squadGunName[darkenBoxIndex].text = "BERETTA MOD 1918";

                        break;
                    case 12:

                        squadGunName[darkenBoxIndex].text = "REMMINGTION PUMP";

                        break;
                    case 13:

                        squadGunName[darkenBoxIndex].text = "SPRINGFIELD 1903";

                        break;
                }
                int armour = (int)ctrlScript.SquadArmourDetails(SMIndex[i]);
                int helmet = (int)ctrlScript.SquadHelmetDetails(SMIndex[i]);
                int mask = (int)ctrlScript.SquadMaskDetails(SMIndex[i]);
                // Equipment icons are only brightened to white. Slots without an item keep
                // whatever colour they already have.
                if (mask > 0)
                {
                    squadMaskImage[darkenBoxIndex].color = Color.white;
                }
                if (helmet > 0)
                {
                    squadHelmetImage[darkenBoxIndex].color = Color.white;
                }
                if (armour > 0)
                {
                    squadArmourImage[darkenBoxIndex].color = Color.white;
                }
                currentHealth = ctrlScript.SquadHealthDetails(SMIndex[i]);
                if (currentHealth <= 0)
                {
                    // Dead: the health slider is swapped for the revive slider, label and blink,
                    // and the box is flagged in tempSquadIndex.
                    XpCount[darkenBoxIndex].text = "NILL";
                    HealthText[darkenBoxIndex].gameObject.SetActive(true);
                    squadHealthSlider[darkenBoxIndex].gameObject.SetActive(false);
                    reviveBoxSlider[darkenBoxIndex].gameObject.SetActive(true);
                    CriticalText[darkenBoxIndex].gameObject.SetActive(true);
                    WoondedText[darkenBoxIndex].text = "CRITICAL";
                    tempSquadIndex[darkenBoxIndex] = 1;
                    reviveBoxLabel[darkenBoxIndex].gameObject.SetActive(true);
                    blinkObj[darkenBoxIndex].SetActive(true);
                }
                else
                {
                    squadImage[darkenBoxIndex].color = Color.white;
                    XpCount[darkenBoxIndex].text = (ctrlScript.SquadKillDetails(SMIndex[i]) * StoreJson.Instance.GameDB[0].XpPerkill).ToString();
                }


                // Health is shown in tenths of squadHealthValue. 35 of 100 gives 3.5, shown as 3.
                // 5 of 100 gives 0.5, raised to 1 so a living member never shows empty. Negative
                // results clamp to 0.
                HealthValue = (currentHealth / ctrlScript.squadHealthValue) * 10f;
                squadHealthSlider[darkenBoxIndex].value = (int)HealthValue;
                if (HealthValue < 1 && HealthValue > 0)
                {
                    squadHealthSlider[darkenBoxIndex].value = 1;

                }
                if (squadHealthSlider[darkenBoxIndex].value < 0)
                {
                    squadHealthSlider[darkenBoxIndex].value = 0;
                }
                darkenBoxIndex++;
            }
        }
        for (int i = 0; i < SMIndex.Count; i++)
        {
            if (ctrlScript.SquadStatusDetails(SMIndex[i]) == 1 && ctrlScript.SquadHealthDetails(SMIndex[i]) > 0)
            {
                squadName[darkenBoxIndex].text = squadNames[SMIndex[i]];
                sMDetailBox[darkenBoxIndex].SetActive(true);
                squadImage[imageIndex].sprite = squadSprite[SMIndex[i]];
                XpLevelNo[darkenBoxIndex].text = "XP : " + ctrlScript.SquadXpLevel(SMIndex[i]).ToString();
                sMIndexArray[imageIndex] = SMIndex[i];
                imageIndex++;
                squadKillCount[darkenBoxIndex].text = ctrlScript.SquadKillDetails(SMIndex[i]).ToString();

                // Below hospitalHealthValue the member is marked wounded and greyed. Others count
                // toward activeSMCount, saved below as ActiveSquadCount.
                if (ctrlScript.SquadHealthDetails(SMIndex[i]) < ctrlScript.hospitalHealthValue)
                {
                    CriticalText[darkenBoxIndex].gameObject.SetActive(true);
                    WoondedText[darkenBoxIndex].text = "WOUNDED";
                    squadImage[darkenBoxIndex].color = new Color32(100, 100, 100, 255);
                }
                else
                {
                    activeSMCount++;
                }
                squadGunImage[darkenBoxIndex].sprite = gunSprite[(int)ctrlScript.SquadGunDetails(SMIndex[i])];
                switch ((int)ctrlScript.SquadGunDetails(SMIndex[i]))
                {
                    case 0:

                        squadGunName[darkenBoxIndex].text = "LEE-ENFIELD";

                        break;
                    case 1:

                        squadGunName[darkenBoxIndex].text = "MP-18";

                        break;
                    case 2:

                        squadGunName[darkenBoxIndex].text = "FARQUHAR HILL";

                        break;
                    case 3:

                        squadGunName[darkenBoxIndex].text = "MAUSER 13MM AT";

                        break;
                    case 4:

                        squadGunName[darkenBoxIndex].text = "WINCHESTER 1897 (SG)";

                        break;
                    case 5:

                        squadGunName[darkenBoxIndex].text = "HOWELL AUTOMATIC";

                        break;
                    case 6:

                        squadGunName[darkenBoxIndex].text = "HOUT ROSS";

                        break;
                    case 7:

                        squadGunName[darkenBoxIndex].text = "MOSIN-NAGANT 1891";

                        break;
                    case 8:

                        squadGunName[darkenBoxIndex].text = "HELGRIEGAL";

                        break;
                    case 9:

                        squadGunName[darkenBoxIndex].text = "CHAUCHAT 1915 CSRG";

                        break;
                    case 10:

                        squadGunName[darkenBoxIndex].text = "BURTON";

                        break;
                    case 11:

                        squadGunName[darkenBoxIndex].text = "BERETTA MOD 1918";

                        break;
                    case 12:

                        squadGunName[darkenBoxIndex].text = "REMMINGTION PUMP";

                        break;
                    case 13:

                        squadGunName[darkenBoxIndex].text = "SPRINGFIELD 1903";

                        break;
                }
                int armour = (int)ctrlScript.SquadArmourDetails(SMIndex[i]);
                int helmet = (int)ctrlScript.SquadHelmetDetails(SMIndex[i]);
                int mask = (int)ctrlScript.SquadMaskDetails(SMIndex[i]);
                if (mask > 0)
                {
                    squadMaskImage[darkenBoxIndex].color = Color.white;
                }
                if (helmet > 0)
                {
                    squadHelmetImage[darkenBoxIndex].color = Color.white;
                }
                if (armour > 0)
                {
                    squadArmourImage[darkenBoxIndex].color = Color.white;
                }
                currentHealth = ctrlScript.SquadHealthDetails(SMIndex[i]);
                if (currentHealth <= 0)
                {
                    XpCount[darkenBoxIndex].text = "NILL";
                    HealthText[darkenBoxIndex].gameObject.SetActive(true);
                    squadHealthSlider[darkenBoxIndex].gameObject.SetActive(false);
                    reviveBoxSlider[darkenBoxIndex].gameObject.SetActive(true);
                    CriticalText[darkenBoxIndex].gameObject.SetActive(true);
                    WoondedText[darkenBoxIndex].text = "CRITICAL";
                    tempSquadIndex[darkenBoxIndex] = 1;
                    reviveBoxLabel[darkenBoxIndex].gameObject.SetActive(true);
                    blinkObj[darkenBoxIndex].SetActive(true);
                }
                else
                {
                    squadImage[darkenBoxIndex].color = Color.white;
                    XpCount[darkenBoxIndex].text = (ctrlScript.SquadKillDetails(SMIndex[i]) * StoreJson.Instance.GameDB[0].XpPerkill).ToString();
                }


                HealthValue = (currentHealth / ctrlScript.squadHealthValue) * 10f;
                squadHealthSlider[darkenBoxIndex].value = (int)HealthValue;
                if (HealthValue < 1 && HealthValue > 0)
                {
                    squadHealthSlider[darkenBoxIndex].value = 1;

                }
                if (squadHealthSlider[darkenBoxIndex].value < 0)
                {
                    squadHealthSlider[darkenBoxIndex].value = 0;
                }
                darkenBoxIndex++;
            }
        }
        PlayerPrefs.SetInt("ActiveSquadCount", activeSMCount);
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
    }
    /// <summary>
    /// Single-pass layout over squad indices 0–7 in order. Boxes are filled for status-1 members,
    /// dead ones are greyed, names are set to fixed text, and CallRevive is started.
    /// </summary>
    void updateSquadDetailsNew()
    {
        StartCoroutine("CallRevive");
        squadName[0].text = "Private Robinson";
        squadName[1].text = "Private Smith";
        squadName[2].text = "Private Jones";
        squadName[3].text = "Private Owen";
        squadName[4].text = "Private Laurie";
        squadName[5].text = "Private Atkinson";
        squadName[6].text = "Private Owen";
        squadName[7].text = "Private Robinson";
        float HealthValue = 0;
        float currentHealth = 0;
        int imageIndex = 0;
        int darkenBoxIndex = 0;
        for (int i = 0; i < 8; i++)
        {
            if (ctrlScript.SquadStatusDetails(i) == 1)
            {

                sMDetailBox[darkenBoxIndex].SetActive(true);
                squadImage[imageIndex].sprite = squadSprite[i];
                XpLevelNo[darkenBoxIndex].text = "XP : " + ctrlScript.SquadXpLevel(i).ToString();
                sMIndexArray[imageIndex] = i;
                imageIndex++;
                squadKillCount[darkenBoxIndex].text = ctrlScript.SquadKillDetails(i).ToString();
                currentHealth = ctrlScript.SquadHealthDetails(i);
                if (currentHealth <= 0)
                {
                    XpCount[darkenBoxIndex].text = "NILL";
                    squadImage[darkenBoxIndex].color = new Color32(100, 100, 100, 255);
                    HealthText[darkenBoxIndex].gameObject.SetActive(true);
                    squadHealthSlider[darkenBoxIndex].gameObject.SetActive(false);
                }
                else
                {
                    squadImage[darkenBoxIndex].color = Color.white;
                    XpCount[darkenBoxIndex].text = (ctrlScript.SquadKillDetails(i) * StoreJson.Instance.GameDB[0].XpPerkill).ToString();
                }


                HealthValue = (currentHealth / ctrlScript.squadHealthValue) * 10f;
                squadHealthSlider[darkenBoxIndex].value = (int)HealthValue;
                if (HealthValue < 1 && HealthValue > 0)
                {
                    squadHealthSlider[darkenBoxIndex].value = 1;

                }
                if (squadHealthSlider[darkenBoxIndex].value < 0)
                {
                    squadHealthSlider[darkenBoxIndex].value = 0;
                }
                darkenBoxIndex++;
            }
        }
    }
    /// <summary>
    /// Fixed eight-slot layout where box i shows squad i. Dead members get Dicon, DEAD text and a
    /// revive box, and the revive box stays hidden for members with status 0.
    /// </summary>
    void updateSquadDetails()
    {
        squadName[0].text = "Private Robinson";
        squadName[1].text = "Private Smith";
        squadName[2].text = "Private Jones";
        squadName[3].text = "Private Owen";
        squadName[4].text = "Private Laurie";
        squadName[5].text = "Private Atkinson";
        squadName[6].text = "Private Owen";
        squadName[7].text = "Private Robinson";
        float HealthValue = 0;
        float currentHealth = 0;
        for (int i = 0; i < 8; i++)
        {
            currentHealth = ctrlScript.SquadHealthDetails(i);
            if (currentHealth <= 0)
            {
                XpCount[i].text = "NILL";
                Dicon[i].SetActive(true);
                reviveBox[i].SetActive(true);
                HealthText[i].text = "DEAD";
                squadHealthSlider[i].gameObject.SetActive(false);
            }
            else
            {
                XpCount[i].text = "20";
                Dicon[i].SetActive(false);
                reviveBox[i].SetActive(false);
            }
            if (ctrlScript.SquadStatusDetails(i) == 0)
            {
                reviveBox[i].SetActive(false);
            }
            HealthValue = (currentHealth / ctrlScript.squadHealthValue) * 10f;
            squadHealthSlider[i].value = (int)HealthValue;
            if (HealthValue < 1 && HealthValue > 0)
            {
                squadHealthSlider[i].value = 1;

            }
            if (squadHealthSlider[i].value < 0)
            {
                squadHealthSlider[i].value = 0;
            }
        }
    }
    /// <summary>
    /// Revives squad index in box index without any charge, giving health through
    /// updateSMHealth(index, 50, 500). isSquadRevive limits it to one revive per panel.
    /// </summary>
    public void SquadReviveBtnAction(int index)
    {
        if (!isSquadRevive)
        {
            isSquadRevive = true;
            float HealthValue = 0;
            float currentHealth = 0;
            ctrlScript.updateSMHealth(index, 50.00f, 500);
            HealthText[index].text = "HEALTH:";
            reviveBoxSlider[index].gameObject.SetActive(false);
            blinkObj[index].SetActive(false);
            CriticalText[index].gameObject.SetActive(false);
            reviveBoxLabel[index].gameObject.SetActive(false);
            squadHealthSlider[index].gameObject.SetActive(true);
            currentHealth = ctrlScript.SquadHealthDetails(index);
            Dicon[index].SetActive(false);
            reviveBox[index].SetActive(false);
            HealthValue = (currentHealth / ctrlScript.squadHealthValue) * 10f;
            squadHealthSlider[index].value = (int)HealthValue;

        }
    }
    /// <summary>
    /// Revives the squad index shown in box boxNo when no revive has happened yet and warBonds
    /// cover InstantData[2]; otherwise it shows the insufficient popup. It restores the health
    /// slider, counts the member active if health now exceeds hospitalHealthValue, swaps revive for
    /// retry, charges the price, and sends a Gameover_Revive event with the gun name.
    /// </summary>
    void SquadReviveBtnActionNew(int index, int boxNo)
    {
        if (!isSquadRevive && PlayerPrefs.GetInt("warBonds") >= StoreJson.Instance.InstantData[2].CurrencyAmount)
        {
            isSquadRevive = true;
            float HealthValue = 0;
            float currentHealth = 0;

            reviveBoxSlider[boxNo].gameObject.SetActive(false);
            blinkObj[boxNo].SetActive(false);
            CriticalText[boxNo].gameObject.SetActive(false);
            reviveBoxLabel[boxNo].gameObject.SetActive(false);
            ctrlScript.updateSMHealth(index, 50.00f, 500);
            HealthText[boxNo].gameObject.SetActive(false);
            squadHealthSlider[boxNo].gameObject.SetActive(true);
            currentHealth = ctrlScript.SquadHealthDetails(index);
            squadImage[boxNo].color = Color.white;
            if (currentHealth > ctrlScript.hospitalHealthValue)
            {
                // Uses the count taken while the panel was built, plus this member.
                PlayerPrefs.SetInt("ActiveSquadCount", activeSMCount + 1);
                SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
            }
            HealthValue = (currentHealth / ctrlScript.squadHealthValue) * 10f;
            squadHealthSlider[boxNo].value = (int)HealthValue;
            sMRetryeBtn.SetActive(true);
            sMReviveBtn.SetActive(false);
            squadReviveBtns.SetTrigger("reviveOut");
            PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") - StoreJson.Instance.InstantData[2].CurrencyAmount);
            string gunName = null;
            switch ((int)ctrlScript.SquadGunDetails(index))
            {
                case 0:

                    gunName = "LEE-ENFIELD";

                    break;
                case 1:

                    gunName = "MP-18";

                    break;
                case 2:

                    gunName = "FARQUHAR HILL";

                    break;
                case 3:

                    gunName = "MAUSER 13MM AT";

                    break;
                case 4:

                    gunName = "WINCHESTER 1897 (SG)";

                    break;
                case 5:

                    gunName = "HOWELL AUTOMATIC";

                    break;
                case 6:

                    gunName = "HOUT ROSS";

                    break;
                case 7:

                    gunName = "MOSIN-NAGANT 1891";

                    break;
                case 8:

                    gunName = "HELGRIEGAL";

                    break;
                case 9:

                    gunName = "CHAUCHAT 1915 CSRG";

                    break;
                case 10:

                    gunName = "BURTON";

                    break;
                case 11:

                    gunName = "BERETTA MOD 1918";

                    break;
                case 12:

                    gunName = "REMMINGTION PUMP";

                    break;
                case 13:

                    gunName = "SPRINGFIELD 1903";

                    break;
            }
            PlayFabEvent.playfabEventScript.OnEventGameOverRevive("Gameover_Revive", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), PlayerPrefs.GetString("LevelNameEvent"), (int)ctrlScript.SquadXpLevel(index), gunName);
            UpdateHeaderValues();
        }
        else
        {
            insuffientPopUp.SetActive(true);
        }
    }
    /// <summary>
    /// Revive panel buttons: 0 cancels; 1–8 select box index − 1 and show revive only while the
    /// countdown runs, that member has no health and no revive was done, otherwise retry. 9 and 10
    /// revive the selection; 11 closes the insufficient popup; 12–14 add 100, 200 or 300 soverigns
    /// and close it 0.5 s later; 15 and 16 open and close the video popup.
    /// </summary>
    public void sMBtnActions(int index)
    {
        soundFn(0);
        if (index == 0)
        {
            sMRetryeBtn.SetActive(true);
            sMReviveBtn.SetActive(false);
            squadReviveBtns.SetTrigger("reviveOut");
        }
        else if (index == 1)
        {
            // Pressing 1 reads sMIndexArray[0], so selection follows the box order set by
            // updateSquadDetailsNewUpdate, not squad order.
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[0]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[0];
                currentSelectBox = 0;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(0);
        }
        else if (index == 2)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[1]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[1];
                currentSelectBox = 1;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(1);
        }
        else if (index == 3)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[2]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[2];
                currentSelectBox = 2;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(2);
        }
        else if (index == 4)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[3]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[3];
                currentSelectBox = 3;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(3);
        }
        else if (index == 5)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[4]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[4];
                currentSelectBox = 4;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(4);
        }
        else if (index == 6)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[5]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[5];
                currentSelectBox = 5;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(5);
        }
        else if (index == 7)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[6]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[6];
                currentSelectBox = 6;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(6);
        }
        else if (index == 8)
        {
            if (!isSMReviveActive && ctrlScript.SquadHealthDetails(sMIndexArray[7]) <= 0 && !isSquadRevive)
            {
                sMRetryeBtn.SetActive(false);
                sMReviveBtn.SetActive(true);
                currentSelectSquad = sMIndexArray[7];
                currentSelectBox = 7;
                squadReviveBtns.SetTrigger("reviveIn");
            }
            else
            {
                sMRetryeBtn.SetActive(true);
                sMReviveBtn.SetActive(false);
                squadReviveBtns.SetTrigger("reviveOut");
            }
            boxOutlineEffect(7);
        }
        else if (index == 9)
        {
            // currentSelectSquad and currentSelectBox keep their last values, which are 0 if
            // nothing was picked yet.
            SquadReviveBtnActionNew(currentSelectSquad, currentSelectBox);
        }
        else if (index == 10)
        {
            SquadReviveBtnActionNew(currentSelectSquad, currentSelectBox);
        }
        else if (index == 11)
        {
            insuffientPopUp.gameObject.SetActive(false);
        }
        else if (index == 12)
        {
            PlayerPrefs.SetInt("soverigns",PlayerPrefs.GetInt("soverigns")+100);
            Invoke("HidePopUp", 0.5f);
        }
        else if (index == 13)
        {
            PlayerPrefs.SetInt("soverigns", PlayerPrefs.GetInt("soverigns") + 200);
            Invoke("HidePopUp", 0.5f);
        }
        else if (index == 14)
        {
            PlayerPrefs.SetInt("soverigns", PlayerPrefs.GetInt("soverigns") + 300);
            Invoke("HidePopUp", 0.5f);
        }
        else if (index == 15)
        {
            videoAddPopup.SetActive(true);
        }
        else if (index == 16)
        {
            videoAddPopup.SetActive(false);
        }
    }

    public void HidePopUp()
    {
        insuffientPopUp.gameObject.SetActive(false);
    }
    /// <summary>
    /// Keeps exactly one of the eight outlines on, the one for index.
    /// </summary>
    void boxOutlineEffect(int index)
    {
        for (int i = 0; i < 8; i++)
        {
            boxOutLine[i].SetActive(false);
        }
        boxOutLine[index].SetActive(true);
    }
    /// <summary>
    /// Sets time scale to 0.001. It then fills the revive box sliders from 0 to 1 and empties both
    /// button sliders from 1 to 0 in 60 steps of 1/60, waiting 0.2 s per step. WaitForSeconds
    /// counts scaled time. Steps pause while the insufficient or video popup is open.
    /// </summary>
    private IEnumerator ReviveSliderChange()
    {
        Time.timeScale = 0.001f;
        reviveBtnSlider.value = 1f;
        reviveBoxSlider[0].value = 0f;
        reviveBoxSlider[1].value = 0f;
        reviveBoxSlider[2].value = 0f;
        reviveBoxSlider[3].value = 0f;
        reviveBoxSlider[4].value = 0f;
        reviveBoxSlider[5].value = 0f;
        reviveBoxSlider[6].value = 0f;
        reviveBoxSlider[7].value = 0f;
        videoBtnSlider.value = 1f;
        for (int i = 0; i < 60; i++)
        {
            reviveBtnSlider.value -= 0.01666667f;
            reviveBoxSlider[0].value += 0.01666667f;
            reviveBoxSlider[1].value += 0.01666667f;
            reviveBoxSlider[2].value += 0.01666667f;
            reviveBoxSlider[3].value += 0.01666667f;
            reviveBoxSlider[4].value += 0.01666667f;
            reviveBoxSlider[5].value += 0.01666667f;
            reviveBoxSlider[6].value += 0.01666667f;
            reviveBoxSlider[7].value += 0.01666667f;
            videoBtnSlider.value -= 0.01666667f;
            while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
            {
                yield return new WaitForFixedUpdate();
            }
            yield return ReviveSliderTime;
        }

    }
    /// <summary>
    /// Countdown for the revive window: labels go from 06 down to 00 with a 2 s wait between steps,
    /// pausing while a popup is open. At 00, unrevived boxes are marked dead, isSMReviveActive
    /// blocks further selection, and retry replaces revive.
    /// </summary>
    public IEnumerator CallRevive()
    {
        StartCoroutine("ReviveSliderChange");
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        // One chained assignment writes the same label to both buttons and all eight boxes.
        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "06";

        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return ReviveTime;

        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "05";
        while (insuffientPopUp.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return ReviveTime;

        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "04";
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return ReviveTime;
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "03";
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return ReviveTime;
        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "02";
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return ReviveTime;
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "01";
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return ReviveTime;
        while (insuffientPopUp.gameObject.activeSelf || videoAddPopup.gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
        }
        reviveBtnLabel.text = videoBtnLabel.text = reviveBoxLabel[0].text = reviveBoxLabel[3].text = reviveBoxLabel[2].text = reviveBoxLabel[1].text = reviveBoxLabel[4].text = reviveBoxLabel[7].text = reviveBoxLabel[6].text = reviveBoxLabel[5].text = "00";
        yield return ReviveTime;
        ChangeReviveBoxText();
        isSMReviveActive = true;
        sMRetryeBtn.SetActive(true);
        sMReviveBtn.SetActive(false);
        squadReviveBtns.SetTrigger("reviveOut");

    }
    /// <summary>
    /// Boxes whose revive slider is still active were not revived. They are relabelled Dead, stop
    /// blinking and are greyed.
    /// </summary>
    void ChangeReviveBoxText()
    {
        List<int> SMIndex = new List<int>();
        SMIndex = ctrlScript.getSMIndexList();

        for (int i = 0; i < 8; ++i)
        {
            if (reviveBoxSlider[i].gameObject.activeSelf)
            {
                WoondedText[i].text = "Dead";
                blinkObj[i].SetActive(false);
                squadImage[i].color = new Color32(100, 100, 100, 255);
            }
        }
    }
    /// <summary>
    /// For every box still showing a revive slider, marks it critical, greys it and sends a
    /// Lost_SMs event with that member's xp level, gun name and kills. sMIndexArray maps each box
    /// to its squad index.
    /// </summary>
    void CallLostSMDetails()
    {
        List<int> SMIndex = new List<int>();
        SMIndex = ctrlScript.getSMIndexList();

        for (int i = 0; i < 8; ++i)
        {
            if (reviveBoxSlider[i].gameObject.activeSelf)
            {
                WoondedText[i].text = "CRITICAL";
                blinkObj[i].SetActive(false);
                squadImage[i].color = new Color32(100, 100, 100, 255);
                string gunName = null;
                switch ((int)ctrlScript.SquadGunDetails(sMIndexArray[i]))
                {
                    case 0:

                        gunName = "LEE-ENFIELD";

                        break;
                    case 1:

                        gunName = "MP-18";

                        break;
                    case 2:

                        gunName = "FARQUHAR HILL";

                        break;
                    case 3:

                        gunName = "MAUSER 13MM AT";

                        break;
                    case 4:

                        gunName = "WINCHESTER 1897 (SG)";

                        break;
                    case 5:

                        gunName = "HOWELL AUTOMATIC";

                        break;
                    case 6:

                        gunName = "HOUT ROSS";

                        break;
                    case 7:

                        gunName = "MOSIN-NAGANT 1891";

                        break;
                    case 8:

                        gunName = "HELGRIEGAL";

                        break;
                    case 9:

                        gunName = "CHAUCHAT 1915 CSRG";

                        break;
                    case 10:

                        gunName = "BURTON";

                        break;
                    case 11:

                        gunName = "BERETTA MOD 1918";

                        break;
                    case 12:

                        gunName = "REMMINGTION PUMP";

                        break;
                    case 13:

                        gunName = "SPRINGFIELD 1903";

                        break;
                }
                PlayFabEvent.playfabEventScript.OnEventGameOverSMLose("Lost_SMs", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), (int)ctrlScript.SquadXpLevel(sMIndexArray[i]), gunName, (int)ctrlScript.SquadKillDetails(sMIndexArray[i]));
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        // Caches ShootCtrl, RotateCamera and GameEndPage from otherObjs 2, 4 and 7 and GameCtrl
        // from this object, then shows page 0. Other methods rely on these references, so this
        // must run before gameplay input arrives.
        gameStatus = true;
        Time.timeScale = 1.00f;
        PlayerPrefs.SetInt("GameOver", 0);
        shootScript = otherObjs[2].GetComponent<ShootCtrl>();
        cameraScript = otherObjs[4].GetComponent<RotateCamera>();
        endPageScript = otherObjs[7].GetComponent<GameEndPage>();

        ctrlScript = gameObject.GetComponent<GameCtrl>();
        showPage(0);
        // -100 marks no special ammo selected.
        currentAmo = -100;
        PlayerPrefs.SetInt("ttFinished", 1);
        flareCountTxt.text = flareCount.ToString();
        airCraftCountTxt.text = airCraftBtnCount.ToString();
        howitzerCountTxt.text = fireHowitzerCount.ToString();
        OrderGrenadeCountText.text = orderGrenadeCount.ToString();

        // These waits must exist before updateSquadDetailsNewUpdate starts CallRevive.
        ReviveSliderTime = new WaitForSeconds(0.2f);
        ReviveTime = new WaitForSeconds(2f);
        sMIndexArray = new int[8];

        squadNames = new string[36] { "PRIVATE HARRY",
                                      "PRIVATE SMITH",
                                      "PRIVATE JONES",
                                      "PRIVATE OWEN",
                                      "PRIVATE LAURIE",
                                      "PRIVATE ATKINSON",
                                      "PRIVATE HARRY 1",
                                      "PRIVATE SMITH 1",
                                      "PRIVATE JONES 1",
                                      "PRIVATE OWEN 1",
                                      "PRIVATE LAURIE 1",
                                      "PRIVATE ATKINSON 1",
                                      "PRIVATE HARRY 2",
                                      "PRIVATE SMITH 2",
                                      "PRIVATE JONES 2",
                                      "PRIVATE OWEN 2 ",
                                      "PRIVATE LAURIE 2",
                                      "PRIVATE ATKINSON 2",
                                      "PRIVATE HARRY 3",
                                      "PRIVATE SMITH 3",
                                      "PRIVATE JONES 3",
                                      "PRIVATE OWEN 3",
                                      "PRIVATE LAURIE 3",
                                      "PRIVATE ATKINSON 3",
                                      "PRIVATE HARRY 4",
                                      "PRIVATE SMITH 4",
                                      "PRIVATE JONES 4",
                                      "PRIVATE OWEN 4",
                                      "PRIVATE LAURIE 4",
                                      "PRIVATE ATKINSON 4",
                                      "PRIVATE HARRY 5",
                                      "PRIVATE SMITH 5",
                                      "PRIVATE JONES 5",
                                      "PRIVATE OWEN 5",
                                      "PRIVATE LAURIE 5",
                                      "PRIVATE ATKINSON 5"};

        // The mask order is greyed when GameCtrl.isMaskActiveSM returns false. The grenade order
        // is greyed and shows 0 when isGrenadeActiveSM returns false, but only after the tutorial.
        if (!ctrlScript.isMaskActiveSM())
        {
            orderText[4].color = new Color32(104, 104, 104, 255);
            orderIcon[4].color = new Color32(104, 104, 104, 255);
        }
        if (!ctrlScript.isGrenadeActiveSM())
        {
            if (PlayerPrefs.GetInt("GamePlayTut") == 1)
            {
                orderText[3].color = new Color32(104, 104, 104, 255);
                orderIcon[3].color = new Color32(104, 104, 104, 255);
                grenadeOrderCount.text = 0.ToString();
            }
        }
        tracerCount = 3;
        ammoPiercerCount = 3;
        explosiveCount = 3;

        tracerCountTxt.text = tracerCount.ToString();
        ammoPiercerCountTxt.text = ammoPiercerCount.ToString();
        explosiveCountTxt.text = explosiveCount.ToString();
    }
    void CallTutorualDellayCall()
    {
        // Invoked 1 s after setPlayerGun during the tutorial to show the first hint.
        TutorialActions(0);
    }
    public void EnemyKillCount()
    {
        // Each kill is worth 10 xp when buttonAction 200 commits them.
        enemyKillCount++;
    }
    /// <summary>
    /// Applies at most one level-up per call. When xp reaches the XpData threshold for the current
    /// level, the threshold is subtracted, xpLevel rises, and GameCtrl unlocks squad indices 6 + 2n
    /// and 7 + 2n for new level n from 1 to 12. xp 250 with threshold 200 at level 0 gives xp 50 at
    /// level 1, unlocking 8 and 9.
    /// </summary>
    void playerXpCalculation()
    {
        float HealthValue = 0;
        float xp = 0;
        float maxXp = 0;

        if (PlayerPrefs.GetInt("xp") >= EnmyJsonValue.instance.XpData[PlayerPrefs.GetInt("xpLevel")].XpCount)
        {
            PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - EnmyJsonValue.instance.XpData[PlayerPrefs.GetInt("xpLevel")].XpCount);
            PlayerPrefs.SetInt("xpLevel", PlayerPrefs.GetInt("xpLevel") + 1);
            switch (PlayerPrefs.GetInt("xpLevel"))
            {
                case 1:
                    ctrlScript.newSMActivate(8, 9);
                    break;
                case 2:
                    ctrlScript.newSMActivate(10, 11);
                    break;
                case 3:
                    ctrlScript.newSMActivate(12, 13);
                    break;
                case 4:
                    ctrlScript.newSMActivate(14, 15);
                    break;
                case 5:
                    ctrlScript.newSMActivate(16, 17);
                    break;
                case 6:
                    ctrlScript.newSMActivate(18, 19);
                    break;
                case 7:
                    ctrlScript.newSMActivate(20, 21);
                    break;
                case 8:
                    ctrlScript.newSMActivate(22, 23);
                    break;
                case 9:
                    ctrlScript.newSMActivate(24, 25);
                    break;
                case 10:
                    ctrlScript.newSMActivate(26, 27);
                    break;
                case 11:
                    ctrlScript.newSMActivate(28, 29);
                    break;
                case 12:
                    ctrlScript.newSMActivate(30, 31);
                    break;
                default:
                    break;

            }
        }
        xp = PlayerPrefs.GetInt("xp");
        maxXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        // The bar shows xp in tenths of the playerXP entry: 300 xp at level 1 gives 300 / 600 × 10
        // = 5.
        HealthValue = (xp / maxXp) * 10f;
        playerXPSlider.value = (int)HealthValue;
        playerXpLevel.text = "XP LEVEL " + PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValue.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();
        UpdateHeaderValues();
    }
    public void soundFn(int type)
    {
        // type is ignored, so every call plays the first AudioSource collected in Awake.
        soundSourceList[0].Play();
    }

    /// <summary>
    /// Unlike waringMessage, re-enabling here ignores pending reloads and shown warnings.
    /// </summary>
    public void SpecialAmoSelection(string value)
    {
        if (value == "0")
        {
            InputBtn[0].interactable = false;
            InputBtn[1].interactable = false;
            reloadBtn.interactable = false;
        }
        else
        {
            InputBtn[0].interactable = true;
            InputBtn[1].interactable = true;
            reloadBtn.interactable = true;
        }
    }
    /// <summary>
    /// Advances the tutorial one step: hint 0 to 1 (with a swipe event), 1 to 2 with fire enabled,
    /// or closes 5. Hint 6 is hidden on every call.
    /// </summary>
    void DeactivePopup()
    {
        if (gameplayTut[0].activeSelf)
        {
            gameplayTut[0].SetActive(false);
            gameplayTut[1].SetActive(true);
            PlayFabEvent.playfabEventScript.OnEventTut("FTUE_Gameplayswipe", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), string.Empty, string.Empty, string.Empty);
        }
        else if (gameplayTut[1].activeSelf)
        {
            gameplayTut[1].SetActive(false);
            gameplayTut[2].SetActive(true);
            InputBtn[0].interactable = true;
        }
        else if (gameplayTut[5].activeSelf)
        {
            gameplayTut[5].SetActive(false);
        }
        gameplayTut[6].SetActive(false);
    }
    void AmoTutorial()
    {
        gameplayTut[6].SetActive(false);
    }
    /// <summary>
    /// Last tutorial step: shows hint 5 and saves GamePlayTut 1, which unlocks the ammo and perks
    /// panels. DeactivePopup hides hint 5 again 2 s later.
    /// </summary>
    void CallreadyToFight()
    {
        gameplayTut[5].SetActive(true);
        gameplayTut[6].SetActive(false);
        gameplayTut[7].SetActive(false);
        PlayerPrefs.SetInt("GamePlayTut", 1);
        Invoke("DeactivePopup", 2.00f);
    }
    public void CallGrenadeTut()
    {
        gameplayTut[3].SetActive(true);
        gameplayTut[9].SetActive(false);
    }
    /// <summary>
    /// Tutorial order: 0 shows the swipe hint, and DeactivePopup steps through hints 1 and 2.
    /// Firing on hint 2 gives step 1 (hint 7). TutorialWaveCall and CallGrenadeTut bring hints 6
    /// and 3. An order on hint 3 gives 4, and one on hint 4 gives 5, scheduling CallreadyToFight 5
    /// s later. Steps 2 and 3 only show hint 6.
    /// </summary>
    void TutorialActions(int type)
    {
        switch (type)
        {
            case 0:
                {
                    gameplayTut[0].SetActive(true);
                    gameplayTut[6].SetActive(false);
                    break;
                }
            case 1:
                {
                    gameplayTut[2].SetActive(false);
                    gameplayTut[7].SetActive(true);
                    break;
                }
            case 2:
                {
                    gameplayTut[6].SetActive(true);
                    break;
                }
            case 3:
                {
                    gameplayTut[6].SetActive(true);
                    break;
                }
            case 4:
                {
                    gameplayTut[3].SetActive(false);
                    gameplayTut[4].SetActive(true);
                    break;
                }
            case 5:
                {
                    Invoke("CallreadyToFight", 5.00f);
                    gameplayTut[6].SetActive(true);
                    gameplayTut[4].SetActive(false);
                    PlayFabEvent.playfabEventScript.OnEventTut("FTUE_OrderGrenade", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), string.Empty, string.Empty, string.Empty);
                    break;
                }

        }
    }
    public void TutBtnAction(int type)
    {
        // Types 0–3 advance through DeactivePopup; 4 closes hints 5 and 6; 5 and 6 show and hide
        // hint 8.
        switch (type)
        {
            case 0:
                {
                    DeactivePopup();
                    break;
                }
            case 1:
                {
                    DeactivePopup();
                    break;
                }
            case 2:
                {
                    DeactivePopup();
                    break;
                }
            case 3:
                {
                    DeactivePopup();
                    break;
                }
            case 4:
                {
                    gameplayTut[6].SetActive(false);
                    gameplayTut[5].SetActive(false);
                    break;
                }
            case 5:
                {
                    gameplayTut[8].SetActive(true);
                    break;
                }
            case 6:
                {
                    gameplayTut[8].SetActive(false);
                    break;
                }
        }
    }
    public void TutorialWaveCall()
    {
        gameplayTut[7].SetActive(false);
        gameplayTut[6].SetActive(true);
    }
    public void PlayerShootHitEffect()
    {
        // Named restart, so repeated hits push the hiding of shootHitEffct to 1 s after the latest
        // call.
        StopCoroutine("ShootHitEffectFn");
        StartCoroutine("ShootHitEffectFn");
    }
    IEnumerator ShootHitEffectFn()
    {
        yield return new WaitForSeconds(1.00f);
        shootHitEffct.SetActive(false);
    }
    /// <summary>
    /// Refreshes currencies, squad count and both XP bars from PlayerPrefs with the same tenths
    /// formula. Pref changes made elsewhere show only after this runs.
    /// </summary>
    void UpdateHeaderValues()
    {
        golldCount.text = PlayerPrefs.GetInt("soverigns").ToString();
        cashCount.text = PlayerPrefs.GetInt("warBonds").ToString();
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
        float HealthValue = 0;
        float xp = 0;
        float maxXp = 0;
        xp = PlayerPrefs.GetInt("xp");
        maxXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        HealthValue = (xp / maxXp) * 10f;
        playerXPSliderTopBar.value = (int)HealthValue;
        playerXPSlider.value = (int)HealthValue;
        playerXpLevel.text = "XP LEVEL " + PlayerPrefs.GetInt("xpLevel").ToString();
        playerXpLevelTopBar.text = PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValueTopBar.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();
        playerCurrentXpValue.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();
    }

    public void SetGamePlayLayout()
    {
        // Only screens wider than 2400 px move the ammo and order areas outward to ±185; narrower
        // screens keep the editor layout.
        if (Screen.width>2400)
        {
            ammoObject.transform.localPosition = new Vector3(185, 0, 0);
            orderAreaObject.transform.localPosition = new Vector3(-185f, 0f, 0f);
        }
    }
    /// <summary>
    /// Shows zero grenades and disables the grenade order button. orderGrenadeCount itself is left
    /// unchanged.
    /// </summary>
    public void GrenadeBtnActionDisable()
    {
        OrderGrenadeCountText.text = 0.ToString();
        orderGrenadeBtn.interactable = false;
    }

    /// <summary>
    /// 0 blinks the ammo button. Any other value blinks the explosive entry and shows the ammo
    /// hint.
    /// </summary>
    void TutAmmoBlink(int type)
    {
        if (type == 0)
        {
            btnTutBlink.SetTrigger("AmmoBlink");
        }
        else
        {
            btnTutBlink.SetTrigger("AmmoExplosiveBlink");
            ammoTut.SetActive(true);
        }
    }
    /// <summary>
    /// 0 blinks the perks button and arms the later howitzer blink. Any other value disables
    /// uiAnimators[8] so the blink can drive it, shows the perks hint, and relies on
    /// fireHowitzerBtn to re-enable the animator.
    /// </summary>
    public void TutPerksBlink(int type)
    {
        if (type == 0)
        {
            isCallPerksTut = true;
            btnTutBlink.SetTrigger("PerksBlink");
        }
        else
        {
            uiAnimators[8].enabled = (false);
            btnTutBlink.SetTrigger("HowisitzerBlink");
            perksTut.SetActive(true);
        }
    }

    public void AndroidBackBtnAction(int type)
    {
        // 0 shows the back popup, 1 hides it, 2 quits the application.
        switch (type)
        {
            case 0:
                andriodBackuppopUp.SetActive(true);
                break;
            case 1:
                andriodBackuppopUp.SetActive(false);
                break;
            case 2:
                Application.Quit();
                break;
        }
    }
    public void relodBtnClick()
    {
        // Reload only starts while fire is enabled. The reload button stays off until
        // waringMessage or ShootBtnHide enables it again.
        if (InputBtn[0].interactable)
        {
            if (!shootScript)
            {
                shootScript = otherObjs[2].GetComponent<ShootCtrl>();
            }
            reloadBtn.interactable = false;
            shootScript.ReloadBtnFn(); 
        }
    }
}
