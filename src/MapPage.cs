/*
 * Runs a campaign map screen. It reads progress and tutorial state from PlayerPrefs, marks which
 * level buttons can be played, pans the camera from touch or mouse input, and shows a level-select
 * panel when a level is tapped. Scenes are loaded behind a black fade. Almost all state shared
 * with other scenes goes through PlayerPrefs keys such as levelSelected, FightPlay, MapTut,
 * lastScene and LevelNameEvent. A tap goes levelObjTapped, then selectedOption, then
 * whenLvlBtnSelected, which sets the panel label and FightPlay; a panel button then goes through
 * mapButtonActions, which sends an analytics event and may start goToGameMode. The tutorial is a
 * step counter in MapTut: tutBtnAction moves it forward, and TutorialPopUPOn reacts to the new
 * step after an Invoke delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MapPage : ZWarAnalytics
{
    /// <summary>
    /// Camera that moveCameraInMap moves on world x and z; its height is always kept as it is.
    /// </summary>
    public GameObject cameraObj;
    /// <summary>
    /// When true, whenLvlBtnSelected skips the enemy status check, so the panel label stays "SET
    /// DEFENSE".
    /// </summary>
    public bool openAll;
    public Animator charAnimator;
    public Animator BlackScreen;
    public Animator cameraAnimator;
    /// <summary>
    /// Index 0 is shown or hidden by the zoom toggle in mapButtonActions; indices 1 and 2 are
    /// enabled and disabled by doActionFromOther.
    /// </summary>
    public Animator[] uiAnimator;
    /// <summary>
    /// Index 1 is the level-select panel and must carry an Animator, index 2 is the marker moved
    /// onto the current level icon, and index 3 must carry MapLevels.
    /// </summary>
    public GameObject[] objectsInMap;
    /// <summary>
    /// Index 1 is the panel action label, and its text is later compared to "MOVE" and "FIGHT" to
    /// decide what Play does; index 2 is the unlock toggle label.
    /// </summary>
    public Text[] textInMapUI;
    /// <summary>
    /// Tutorial objects at indices 0 to 4, switched by tutorialActionInMap.
    /// </summary>
    public GameObject[] ttObjectsInMap;
    public Button[] lvlBtnsInMap;
    public Image[] btnsImgs;
    public Transform[] iconsInMap;
    public Text[] LevelName;
    /// <summary>
    /// Level index that DealaCall reads one second after a tap.
    /// </summary>
    int selectLevelNo;
    /// <summary>
    /// True uses the fixed button and dot arrays below; false hands level display to the MapLevels
    /// component.
    /// </summary>
    public bool oldMap = true;
    /// <summary>
    /// x and y are pan targets, and tempX and tempY are the smoothed positions actually applied; y
    /// and tempY drive world z.
    /// </summary>
    float x, y, tempX, tempY;
    /// <summary>
    /// Level index parsed from a tapped name; 100 stands for a tap on empty map.
    /// </summary>
    int levelSelected;
    /// <summary>
    /// mltiTouch overwrites this with 0.05 or highSpeedFactor, so the 0.06 start value only applies
    /// to mouse panning and to touch before its first move.
    /// </summary>
    float swipeSpeed = 0.06f;
    float highSpeedFactor = 0.1f;
    bool editorCanMove = true, zoomActive = true;
    /// <summary>
    /// Keeps selectedOption from sending a second Hide trigger to a panel that is already hidden.
    /// </summary>
    bool isLevelSelectHidden = true;
    public AudioSource soundObjList;
    MapLevels levelDesign;
    string startTouchName = string.Empty;
    public GameObject[] tutorialPoups;
    public GameObject[] tutorialIcons;
    public Animator tutorialArrow;
    public Text tutorialHqText;
    public GameObject LoadoutBtn;

    public Text cashCount;
    public Text SquadCount;
    /// <summary>
    /// Cached once and reused by each goToGameMode run, so no new wait object is created per
    /// transition.
    /// </summary>
    private WaitForSeconds oneSec = new WaitForSeconds(1);
    /// <summary>
    /// Sets up the level-select panel for levelSelected and records the choice in PlayerPrefs for
    /// goToGameMode and mapButtonActions.
    /// </summary>
    private void whenLvlBtnSelected()
    {
        textInMapUI[1].text = "Level " + (levelSelected + 1);


        // Default label, which stays in place on the old map or with openAll set.
        textInMapUI[1].text = "SET DEFENSE";
        int eneLvlStatus = 0;
        PlayerPrefs.SetInt("FightPlay", 0);
        if (!oldMap && !openAll)
        {
            eneLvlStatus = levelDesign.checkSelectedBtnLvlStatus(0, levelSelected);

            int turnOfAttack = PlayerPrefs.GetInt("turnOfPlay");


            // Status 2, or a turnOfPlay of 1, means attack; status 1 means move. Any other status
            // keeps "SET DEFENSE" with the FightPlay of 0 written above.
            if (eneLvlStatus == 2 || turnOfAttack == 1)
            {
                textInMapUI[1].text = "FIGHT";
                PlayerPrefs.SetInt("FightPlay", 1);
            }
            else if (eneLvlStatus == 1)
            {
                textInMapUI[1].text = "MOVE";
                PlayerPrefs.SetInt("FightPlay", 0);
            }

        }

        PlayerPrefs.SetInt("levelSelected", levelSelected);
        objectsInMap[1].SetActive(true);
        isLevelSelectHidden = false;
        // Turns on the pulse effect for the selected level; this call also assigns levelDesign on
        // first use.
        levelDesignAction(1);
    }
    /// <summary>
    /// XP needed to finish each xpLevel, indexed directly by xpLevel, so that value must stay
    /// within 0 to 17; from index 7 on, the need stays at 24880.
    /// </summary>
    int[] playerXP = new int[18] { 200, 600, 1800, 3600, 7200, 12960, 20740, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880 };
    private void playerXpCalculation()
    {
        float playerSlider = 0;
        float playerXp = 0;
        float maxXp = 0;
        // The int is stored in a float, so the division below is not integer division.
        playerXp = PlayerPrefs.GetInt("xp");
        maxXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        // Ten slider steps per level: xp 300 at xpLevel 1 gives 300 / 600 * 10 = 5, and the int
        // cast drops any fraction, so 359 / 600 * 10 = 5.98 also shows 5.
        playerSlider = (playerXp / maxXp) * 10.0f;
        playerXPSlider.value = (int)playerSlider;
        playerXpLevel.text = PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValue.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();

    }
    /// <summary>
    /// Play on the panel: any label but "MOVE" starts a transition with sceneNo 1. The panel is
    /// hidden in every case, and FightPlay is set again from the label.
    /// </summary>
    private void whenPlaySelectedForAnyLvl()
    {
        int eneLvlStatus = 0;
        if (textInMapUI[1].text != "MOVE")
        {
            PlayerPrefs.SetInt("levelSelected", levelSelected);

            // The one-second wait in goToGameMode means the prefs written below are in place
            // before any scene load starts.
            StopCoroutine(goToGameMode(1));
            StartCoroutine(goToGameMode(1));
        }
        Animator lvlSelectAnim = objectsInMap[1].GetComponent<Animator>();
        lvlSelectAnim.SetTrigger("Hide");

        if (textInMapUI[1].text == "FIGHT")
        {
            PlayerPrefs.SetInt("FightPlay", 1);
        }
        else
        {
            PlayerPrefs.SetInt("FightPlay", 0);
        }

    }
    /// <summary>
    /// Fetches MapLevels from objectsInMap[3] the first time it is needed. Action 0 refreshes the
    /// whole map, 1 and 2 turn the selected level's pulse on and off, and any other value does
    /// nothing.
    /// </summary>
    private void levelDesignAction(int action)
    {
        if (levelDesign == null)
        {
            levelDesign = objectsInMap[3].GetComponent<MapLevels>();
        }
        if (action == 0)
        {
            levelDesign.getMapDetails(false);
        }
        else if (action == 1)
        {

            levelDesign.changePulses(levelSelected, true);
        }
        else if (action == 2)
        {
            levelDesign.changePulses(levelSelected, false);
        }
    }
    private void showLevelBtnsCanPlay()
    {
        if (oldMap)
        {
            // The cap is written back, so a stored 12 becomes 9 for good; buttons 0 to 9 can then
            // be enabled.
            int levelsCanPlay = PlayerPrefs.GetInt("lvlUnlocked");
            if (levelsCanPlay > 9)
            {
                levelsCanPlay = 9;
                PlayerPrefs.SetInt("lvlUnlocked", 9);
            }
            // Every button and dot is reset first, so a smaller lvlUnlocked (after unLockAll
            // relocks) leaves no stale enabled button.
            for (int lallevel = 0; lallevel < lvlBtnsInMap.Length; lallevel++)
            {
                lvlBtnsInMap[lallevel].interactable = false;
            }
            for (int lallevel = 0; lallevel < iconsInMap.Length; lallevel++)
            {
                iconsInMap[lallevel].gameObject.SetActive(true);
            }
            // Dot 9 gets its own colour, and every other dot gets the shared locked colour.
            for (int lalldot = 0; lalldot < btnsImgs.Length; lalldot++)
            {
                if (lalldot == 9)
                {
                    btnsImgs[lalldot].color = new Color32((byte)255, (byte)0, (byte)0, 255);
                }
                else
                {
                    btnsImgs[lalldot].color = new Color32((byte)186, (byte)0, (byte)0, 255);
                }
            }
            // Inclusive bound: lvlUnlocked 3 enables buttons 0 to 3. The length checks let the
            // arrays be shorter than the unlocked count.
            for (int levelplay = 0; levelplay <= levelsCanPlay; levelplay++)
            {
                if (levelplay < lvlBtnsInMap.Length)
                {
                    lvlBtnsInMap[levelplay].interactable = true;
                }
            }
            for (int leveldot = 0; leveldot <= levelsCanPlay; leveldot++)
            {
                if (leveldot < btnsImgs.Length)
                {
                    // Only the highest unlocked dot turns white and gets the marker; lower dots
                    // get the cleared colour.
                    if (leveldot == levelsCanPlay)
                    {
                        btnsImgs[leveldot].color = new Color32((byte)255, (byte)255, (byte)255, 255);
                        if (iconsInMap.Length > leveldot)
                        {
                            // Setting parent keeps world position, so localPosition is reset to
                            // centre the marker on the icon.
                            objectsInMap[2].transform.parent = iconsInMap[leveldot];
                            RectTransform rect = objectsInMap[2].GetComponent(typeof(RectTransform)) as RectTransform;
                            rect.localPosition = new Vector2(0, 0);
                        }
                    }
                    else
                    {
                        btnsImgs[leveldot].color = new Color32((byte)0, (byte)255, (byte)33, 255);

                    }
                }

            }
        }
        else
        {
            levelDesignAction(0);
        }
    }
    /// <summary>
    /// Toggles between all nine levels unlocked and only level 0. The label shows the next action,
    /// and the buttons are redrawn at once.
    /// </summary>
    public void unLockAll()
    {
        int intialUnlockAll = PlayerPrefs.GetInt("unLockAll");
        if (intialUnlockAll == 0)
        {
            PlayerPrefs.SetInt("unLockAll", 1);
            PlayerPrefs.SetInt("lvlUnlocked", 9);
            textInMapUI[2].text = "Lock";
        }
        else
        {
            PlayerPrefs.SetInt("unLockAll", 0);
            PlayerPrefs.SetInt("lvlUnlocked", 0);
            textInMapUI[2].text = "Unlock";
        }
        showLevelBtnsCanPlay();
    }
    // Tutorial
    bool isTapEnemyHQ;


    /// <summary>
    /// Acts only while ttFinished is not 1. Start sets it to 1 before its own call with 100, so
    /// that call changes nothing. Action 0 hides object 0, 100 leaves it, and any other action
    /// shows it; 1 and 2 pick which of objects 1 and 2 is visible.
    /// </summary>
    private void tutorialActionInMap(int action)
    {
        int intialTruActive = PlayerPrefs.GetInt("ttFinished");
        if (intialTruActive != 1)
        {
            ttObjectsInMap[3].SetActive(false);
            ttObjectsInMap[4].SetActive(false);
            if (action == 0)
            {
                ttObjectsInMap[0].SetActive(false);
            }
            else if (action != 100)
            {
                ttObjectsInMap[0].SetActive(true);
            }
            if (action == 1)
            {
                ttObjectsInMap[1].SetActive(true);
                ttObjectsInMap[2].SetActive(false);
            }
            else if (action == 2)
            {
                ttObjectsInMap[2].SetActive(true);
                ttObjectsInMap[1].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Parses the number after "Level", so "Level7" selects 7; a name with anything else left over
    /// makes int.Parse throw.
    /// </summary>
    private void selectedOption(string option)
    {
        string lvlNumberToString = option.Replace("Level", string.Empty);
        levelSelected = int.Parse(lvlNumberToString);
        Animator lvlSelectAnim = objectsInMap[1].GetComponent<Animator>();
        // A real level opens the panel. 100 only closes it if it is open and turns off the pulse;
        // the levelSelected pref keeps the last real level.
        if (lvlSelectAnim != null && levelSelected != 100)
        {
            whenLvlBtnSelected();

            lvlSelectAnim.SetTrigger("Show");
        }
        else if (lvlSelectAnim != null && levelSelected == 100 && !isLevelSelectHidden)
        {
            lvlSelectAnim.SetTrigger("Hide");
            isLevelSelectHidden = true;
            levelDesignAction(2);
        }
    }
    /// <summary>
    /// Clamps the targets to the map bounds (x from -0.5 to 0.5, y from 0.84 to 1.2), then moves
    /// 48.9% of the remaining gap per call. From 0 toward 0.5 the steps go 0.2445, then about
    /// 0.369. Smoothing advances only when this runs, so it stops when input stops.
    /// </summary>
    private void moveCameraInMap()
    {
        y = ClampAngle(y, 0.84f, 1.2f);
        x = ClampAngle(x, -0.50f, 0.50f);

        tempX = Mathf.Lerp(tempX, x, 0.489f);
        tempY = Mathf.Lerp(tempY, y, 0.489f);

        cameraObj.transform.position = new Vector3(tempX, cameraObj.transform.position.y, tempY);
    }
    /// <summary>
    /// Delta times frame time times speed: a 20-pixel drag at 0.016 s and speed 0.05 moves the
    /// target by 0.016.
    /// </summary>
    private void moveWithTouch(float xValue, float yValue)
    {
        x += xValue * Time.deltaTime * swipeSpeed;
        y += yValue * Time.deltaTime * swipeSpeed;
        moveCameraInMap();
    }
    /// <summary>
    /// Every moving touch adds its own delta, so two fingers dragging together pan by both. Speed
    /// is picked from that touch's pixels per second.
    /// </summary>
    private void mltiTouch()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    float currentPosX = touch.position.x;
                    float currentPosY = touch.position.y;
                    // Below 80 pixels per second uses slow panning; faster swipes use
                    // highSpeedFactor, which doubles the rate.
                    if ((touch.deltaPosition / touch.deltaTime).magnitude < 80)
                    {
                        swipeSpeed = 0.05f;
                    }
                    else
                    {
                        swipeSpeed = highSpeedFactor;
                    }
                    moveWithTouch(touch.deltaPosition.x, touch.deltaPosition.y);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    swipeSpeed = 0.05f;
                }
            }
        }
    }
    /// <summary>
    /// In the raycast branch, a tap selects only if the same object name is hit when the touch
    /// begins and when it ends, so a drag from one object to another selects nothing.
    /// </summary>
    private void TapSelect()
    {
      
        int editorTest = 0;
        if (editorTest == 1)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    Ray raypos = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;
                    if (Physics.Raycast(raypos, out hit))
                    {

                        startTouchName = string.Empty + hit.transform.gameObject.name;

                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {

                    Ray raypos = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;
                    if (Physics.Raycast(raypos, out hit))
                    {

                        if (startTouchName == hit.transform.gameObject.name)
                        {
                            selectedOption(startTouchName);

                        }
                        startTouchName = string.Empty;
                    }
                }
            }
        }

        mltiTouch();
    }
    /// <summary>
    /// Entry point for a tap on a map object. Tutorial step 3 is closed here and jumps to step 5
    /// through tutBtnAction(5). Value 100 is handled only once ttFinished is 1, which Start sets.
    /// </summary>
    public void levelObjTapped(int action)
    {
        if (PlayerPrefs.GetInt("MapTut") == 3)
        {
            tutorialPoups[7].SetActive(false);
            tutBtnAction(5);
        }
        if (action == 100)
        {
            int intialTurAct = PlayerPrefs.GetInt("ttFinished");
            if (intialTurAct == 1)
                selectedOption("Level100");
        }
        else if (action >= 0 && action <= 22)
        {
            selectedOption("Level" + action);
        }

        if (action != 100)
        {
            tutorialActionInMap(2);
        }
        // DealaCall later uses this value as an index into LevelName; a tap on empty map (100)
        // names no level, so it leaves the index and the saved name as they are.
        if (action != 100) selectLevelNo = action;

        // Invoke finds DealaCall by its string name, so renaming the method stops this call
        // without a compile error.
        if (action != 100) Invoke("DealaCall", 1.0f);
        
    }
  
    /// <summary>
    /// Saves the display name of the last tapped level for later scenes.
    /// </summary>
    private void DealaCall()
    {
        PlayerPrefs.SetString("LevelName", LevelName[selectLevelNo].text);
    }
    /// <summary>
    /// Mouse axes are per-frame deltas fed to the same pan path as touch while editorCanMove is
    /// true; the space key toggles it.
    /// </summary>
    private void forEditor()
    {
        int editorTest = 0;

        if (editorCanMove)
        {
            moveWithTouch(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }
        else if (editorTest == 1)
        {
            Ray raypos = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Input.GetMouseButton(0) && Physics.Raycast(raypos, out hit))
            {
                print(hit.collider.name);
                startTouchName = string.Empty + hit.collider.name;
                selectedOption(startTouchName);
            }
        }
        if (Input.GetKeyDown("space"))
        {
            editorCanMove = !editorCanMove;
        }
    }



    public GameObject andriodBackuppopUp;
    /// <summary>
    /// 0 opens the quit popup, 1 closes it, 2 quits the application; any other value does nothing.
    /// </summary>
    public void AndroidBackBtnAction(int type)
    {
        switch(type)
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
    private void Update()
    {
        // Unity reports the Android back button as Escape, so each press opens the popup and never
        // toggles it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidBackBtnAction(0);
        }
    }

    // for limit camera movement
    public float ClampAngle(float angle, float min, float max)
    {

        // Wraps by only one turn before clamping: 400 becomes 40 and -370 becomes -10, then both
        // are clamped to min and max.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }



    /// <summary>
    /// Starts the camera and fade animations and waits one second, then picks a scene. Levels 5, 6,
    /// 17 and 21 go to fixed scenes whatever sceneNo is. Otherwise a nonzero sceneNo loads sceneNo
    /// + 1 (1 gives 2), and 0 picks between scenes 18 and 1 from TrenchDayMode and ttLevel.
    /// </summary>
    private IEnumerator goToGameMode(int sceneNo)
    {
        zoomActive = false;
        cameraAnimator.SetTrigger("GoToGameMode");
        BlackScreen.gameObject.SetActive(true);
        BlackScreen.SetTrigger("FadeIn");
        yield return oneSec;
        // Only sceneNo 0 records lastScene, which Start checks to choose its entry animation.
        if (sceneNo == 0) PlayerPrefs.SetInt("lastScene", 12);

        // Reads the saved selection, not the levelSelected field, so a later tap on empty map
        // (100) does not change the target.
        if (PlayerPrefs.GetInt("levelSelected") == 5)
        {
            SceneManager.LoadSceneAsync(16);
        }
        else if (PlayerPrefs.GetInt("levelSelected") == 6 ||
            PlayerPrefs.GetInt("levelSelected") == 21 || PlayerPrefs.GetInt("levelSelected") == 17)
        {
            SceneManager.LoadSceneAsync(17);
        }
        else if (sceneNo != 0)
        {
            SceneManager.LoadSceneAsync(sceneNo + 1);
        }
        else
        {
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }

    }
    /// <summary>
    /// Does nothing until the tutorial reaches step 5. The home event is sent only on the
    /// non-trench path while ttLevel is 6 or below.
    /// </summary>
    public void HomeBtnAction()
    {
        if (PlayerPrefs.GetInt("MapTut") >= 5)
        {
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                if (PlayerPrefs.GetInt("ttLevel") <= 6)
                {
                    PlayFabEvent.playfabEventScript.OnEventTut("FTUE_Home", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), " ", string.Empty, string.Empty);
                }
                SceneManager.LoadScene(1);
            }
        }
    }
    /// <summary>
    /// levelDesign is assigned only in levelDesignAction, so a map refresh or a level tap must come
    /// first. Each call sends an analytics event, including the zoom toggle.
    /// </summary>
    public void mapButtonActions(int btnIndex)
    {
        string eventCallName = null;
        levelDesign.getLevelDetails(PlayerPrefs.GetInt("levelSelected"));
        // The analytics name is built from the selection and its points, read above. For example,
        // level 4 with resource point 3 and EnemeBaseLevel 0 gives "Level_4_abbayOccupied_3". A
        // resource point of zero or less counts as neutral whatever the base level is.
        if (PlayerPrefs.GetInt("LevelResourcePoint") <= 0)
        {
            // While MapTut is 6 or below, neutral picks are reported under the tutorial event
            // name; after that, under the map name.
            eventCallName = "Level_" + PlayerPrefs.GetInt("levelSelected").ToString() + "_Neutral";
            if (PlayerPrefs.GetInt("MapTut") <= 6)
            {
                PlayFabEvent.playfabEventScript.OnEventTut("FTUE_LevelSelect", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), string.Empty, eventCallName,"Neutral");
            }
            else
            {
                PlayFabEvent.playfabEventScript.OnEventTut("Map_LevelSelect", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), " ", eventCallName,"Neutral");
            }
            CampaignFight(eventCallName, environmentType.neutral, 0);
        }
        else if (PlayerPrefs.GetInt("EnemeBaseLevel") == 0)
        {
            
            eventCallName = "Level_" + PlayerPrefs.GetInt("levelSelected").ToString() + "_abbayOccupied_" + PlayerPrefs.GetInt("LevelResourcePoint").ToString();
        //Abbey Occupied
            PlayFabEvent.playfabEventScript.OnEventTut("Map_LevelSelect", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), " ", eventCallName,"abbayOccupied");
            CampaignFight(eventCallName, environmentType.abbayOccupied,  PlayerPrefs.GetInt("LevelResourcePoint"));
        }
        else if (PlayerPrefs.GetInt("EnemeBaseLevel") == 1)
        {
            eventCallName = "Level_" + PlayerPrefs.GetInt("levelSelected").ToString() + "_warFactoryOccupied_" + PlayerPrefs.GetInt("LevelResourcePoint").ToString();
           
            PlayFabEvent.playfabEventScript.OnEventTut("Map_LevelSelect", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), " ", eventCallName, "warFactoryOccupied");
            CampaignFight(eventCallName, environmentType.warFactoryOccupied,  PlayerPrefs.GetInt("LevelResourcePoint"));
        }
        else
        {
            // Enemy HQ picks send the event only; no CampaignFight call is made for them.
            eventCallName = "Level_" + PlayerPrefs.GetInt("levelSelected").ToString() + "_EnemyHQ_" + PlayerPrefs.GetInt("LevelResourcePoint").ToString();
           
            PlayFabEvent.playfabEventScript.OnEventTut("Map_LevelSelect", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), " ", eventCallName, "EnemyHQ");
        }
       
        // Stored so later scenes can report under the same name.
        PlayerPrefs.SetString("LevelNameEvent", eventCallName);
        // A panel action during step 5 ends the map tutorial by jumping straight to step 8.
        if (PlayerPrefs.GetInt("MapTut") == 5)
        {
            PlayerPrefs.SetInt("MapTut", 8);
            tutorialPoups[8].SetActive(false);
        }

        soundObjList.Play();
        // 100 toggles zoom and shows the UI when zoom turns off; 0 is Play; 1 starts the
        // transition with sceneNo 0, but only when MapTut is 8.
        if (btnIndex == 100)
        {
            zoomActive = !zoomActive;
            if (zoomActive)
            {
                uiAnimator[0].SetTrigger("Hide");
            }
            else
            {
                uiAnimator[0].SetTrigger("Show");
            }
        }
        else if (btnIndex == 0)
        {
            whenPlaySelectedForAnyLvl();
        }
        else if (btnIndex == 1 && PlayerPrefs.GetInt("MapTut") == 8)
        {
            StopCoroutine(goToGameMode(0));
            StartCoroutine(goToGameMode(0));
        }
        tutorialActionInMap(0);
        if (tutorialPoups[11].activeSelf)
        {
            tutorialPoups[11].SetActive(false);

        }
    }
    /// <summary>
    /// Opens the loadout after the tutorial reaches step 5. lastScene 22 is recorded, and the load
    /// runs at once with no wait, unlike goToGameMode.
    /// </summary>
    public void LoadOutBtnAction()
    {
        if (PlayerPrefs.GetInt("MapTut") >= 5)
        {
            soundObjList.Play();

            int action = 0;
            zoomActive = false;
            cameraAnimator.SetTrigger("GoToGameMode");
            BlackScreen.gameObject.SetActive(true);
            BlackScreen.SetTrigger("FadeIn");
            if (action == 0) PlayerPrefs.SetInt("lastScene", 22);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
    }
    /// <summary>
    /// Same as the loadout path, but also sets StoreType 0 and records lastScene 25.
    /// </summary>
    public void StoreBtnAction()
    {
        if (PlayerPrefs.GetInt("MapTut") >= 5)
        {
            soundObjList.Play();
            PlayerPrefs.SetInt("StoreType", 0);

            int action = 0;
            zoomActive = false;
            cameraAnimator.SetTrigger("GoToGameMode");
            BlackScreen.gameObject.SetActive(true);
            BlackScreen.SetTrigger("FadeIn");
            if (action == 0) PlayerPrefs.SetInt("lastScene", 25);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
    }


    /// <summary>
    /// Action 1 re-enters the map. Steps below 5 restart at 0, steps 6 and 7 fall back to 5, and
    /// the matching popups and icons are shown. Pan targets are seeded from the camera's current
    /// position so the first drag does not jump. Action 2 only turns zoom off.
    /// </summary>
    public void doActionFromOther(int action)
    {
        if (action == 1)
        {
            if (PlayerPrefs.GetInt("MapTut") < 5)
            {
                PlayerPrefs.SetInt("MapTut", 0);
            }
            else if (PlayerPrefs.GetInt("MapTut") > 5 && PlayerPrefs.GetInt("MapTut") < 8)
            {
                PlayerPrefs.SetInt("MapTut", 5);
                tutorialPoups[6].SetActive(false);
            }
            if (PlayerPrefs.GetInt("MapTut") == 0 )
            {
                tutorialPoups[6].SetActive(true);
                tutorialPoups[0].SetActive(true);

                PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "note1", string.Empty, string.Empty);
                Invoke("TapBtnActive", 0.5f);
            }
            else if(PlayerPrefs.GetInt("MapTut") == 5)
            {
                for (int i = 0; i < 2; i++)
                {
                    tutorialIcons[i].SetActive(true);
                }
            }else if (PlayerPrefs.GetInt("MapTut") == 8)
            {
                for (int i = 0; i < 4; i++)
                {
                    tutorialIcons[i].SetActive(true);
                }
                if(PlayerPrefs.GetInt("ttLevel")<6)
                {
                    tutorialPoups[6].SetActive(false);
                    tutorialPoups[11].SetActive(true);
                }
            }

            tutorialActionInMap(1);
            tempX = cameraObj.transform.position.x;
            tempY = cameraObj.transform.position.z;
            x = tempX;
            y = tempY;
            zoomActive = true;
            uiAnimator[2].enabled = false;
            uiAnimator[1].enabled = true;
        }
        else if (action == 2)
        {
            zoomActive = false;
        }
    }
    private void characterAction(int action)
    {
        if (charAnimator != null)
        {
            if (action == 0)
            {
                charAnimator.SetTrigger("Pose2");
            }
        }
    }
     
    /// <summary>
    /// Keeps the screen awake, normalizes the tutorial step, seeds the pan targets, marks
    /// ttFinished, and draws unlocks, labels and XP. A lastScene of 100 is consumed here and skips
    /// the fade-out.
    /// </summary>
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
       
        if (PlayerPrefs.GetInt("MapTut") < 5)
        {
            PlayFabEvent.playfabEventScript.OnEventTut("FTUE_CampaignEntry", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), string.Empty, string.Empty, string.Empty);

            tutorialPoups[6].SetActive(true);
            PlayerPrefs.SetInt("MapTut", 0);
        }
        else if (PlayerPrefs.GetInt("MapTut") < 8)
        {
            tutorialPoups[6].SetActive(true);
        }
        else
        {
            tutorialPoups[6].SetActive(false);
        }
        // Zoom starts off and the targets equal the current position, so the first moveCameraInMap
        // call does not snap the camera.
        zoomActive = false;
        tempX = cameraObj.transform.position.x;
        tempY = cameraObj.transform.position.z;
        x = tempX;
        y = tempY;

        characterAction(0);
        PlayerPrefs.SetInt("ttFinished", 1);
        tutorialActionInMap(100);
        showLevelBtnsCanPlay();

        int lastScene = PlayerPrefs.GetInt("lastScene");

        if (lastScene == 100)
        {
            PlayerPrefs.SetInt("lastScene", 0);
            cameraAnimator.SetTrigger("Zoomed");
            BlackScreen.gameObject.SetActive(false);
        }
        else
        {
            cameraAnimator.SetTrigger("MoveNear");
            BlackScreen.gameObject.SetActive(true);
            BlackScreen.SetTrigger("FadeOut");
        }

        int unlockAll = PlayerPrefs.GetInt("unLockAll");
        if (unlockAll == 0)
        {
            textInMapUI[2].text = "Unlock";
        }
        else
        {
            textInMapUI[2].text = "Lock";
        }

        golldCount.text = PlayerPrefs.GetInt("soverigns").ToString(); /// store shop coins count
        cashCount.text = PlayerPrefs.GetInt("warBonds").ToString(); /// store shop cash count
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString(); ////squad count
        playerXpCalculation();
    }

    public Text golldCount;
    public Slider playerXPSlider;
    public Text playerXpLevel, playerCurrentXpValue;

    /// <summary>
    /// Shows popup 1, plus popup 10 when popup 5 is already up.
    /// </summary>
    private void TapBtnActive()
    {
        tutorialPoups[1].SetActive(true);
        if (tutorialPoups[5].activeSelf)
        {
            tutorialPoups[10].SetActive(true);
        }
    }
    /// <summary>
    /// Runs after the delay set by tutBtnAction and reacts to the step just stored. Step 2 advances
    /// to 3 itself, step 3 needs isTapEnemyHQ (set by tutBtnAction(2)), and step 7 finishes at 8.
    /// </summary>
    private void TutorialPopUPOn()
    {
        if (PlayerPrefs.GetInt("MapTut") == 1)
        {
            tutorialPoups[14].SetActive(true);
            Invoke("TapBtnActive", 0.5f);
        }
        else if (PlayerPrefs.GetInt("MapTut") == 2)
        {
            tutorialPoups[14].SetActive(false);
            tutorialPoups[7].SetActive(true);
            tutorialPoups[6].SetActive(false);
            PlayerPrefs.SetInt("MapTut", 3);
        }
        else if (PlayerPrefs.GetInt("MapTut") == 3)
        {
            if (isTapEnemyHQ)
            {
                tutorialPoups[7].SetActive(true);
                tutorialPoups[12].SetActive(true);

                PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "Tap Here", string.Empty, string.Empty);
                levelDesign.ActivateActiveLevelEffct();
                tutorialPoups[9].SetActive(true);

                tutorialPoups[6].SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("MapTut") == 4)
        {
            tutorialPoups[8].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("MapTut") == 5)
        {
            tutorialPoups[8].SetActive(true);
            PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "note3", string.Empty, string.Empty);
            tutorialPoups[5].SetActive(true);
            tutorialPoups[9].SetActive(true);
            Invoke("TapBtnActive", 0.5f);
        }
        else if (PlayerPrefs.GetInt("MapTut") == 6)
        {
            tutorialArrow.gameObject.SetActive(true);
            tutorialArrow.SetTrigger("warfactoryHQ");
            tutorialIcons[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("MapTut") == 7)
        {
            PlayerPrefs.SetInt("MapTut", 8);
            tutorialPoups[6].SetActive(false);
        }
    }
    /// <summary>
    /// Case 0 moves MapTut forward one step per press, from 0 up to 8, and always closes popup 1.
    /// From step 1, one press writes 2, and TutorialPopUPOn then writes 3 after 0.2 s. Cases 1 to 3
    /// open an info popup only at their own step or at 8, case 4 at any step, case 5 forces step 5,
    /// and case 6 only changes popups.
    /// </summary>
    public void tutBtnAction(int type)
    {
        switch (type)
        {
            case 0:
                if (PlayerPrefs.GetInt("MapTut") == 0)
                {
                    tutorialPoups[0].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 1);
                    Invoke("TutorialPopUPOn", 0.2f);
                }
                else if (PlayerPrefs.GetInt("MapTut") == 1)
                {
                    tutorialPoups[2].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 2);
                    Invoke("TutorialPopUPOn", 0.2f);
                }
                else if (PlayerPrefs.GetInt("MapTut") == 2)
                {
                    tutorialPoups[2].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 3);
                    Invoke("TutorialPopUPOn", 0.2f);
                }
                else if (PlayerPrefs.GetInt("MapTut") == 3)
                {
                    tutorialPoups[3].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 4);
                    Invoke("TutorialPopUPOn", 1.0f);
                }
                else if (PlayerPrefs.GetInt("MapTut") == 4)
                {
                    tutorialPoups[4].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 5);
                    tutorialPoups[7].SetActive(false);
                    Invoke("TutorialPopUPOn", 1.0f);



                }
                else if (PlayerPrefs.GetInt("MapTut") == 5)
                {
                    tutorialPoups[2].SetActive(false);
                    
                    PlayerPrefs.SetInt("MapTut", 6);
                    Invoke("TutorialPopUPOn", 1.0f);
                }
                else if (PlayerPrefs.GetInt("MapTut") == 6)
                {
                    tutorialPoups[2].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 7);
                    Invoke("TutorialPopUPOn", 1.0f);
                }
                else if (PlayerPrefs.GetInt("MapTut") == 7)
                {
                    tutorialPoups[5].SetActive(false);
                    PlayerPrefs.SetInt("MapTut", 8);
                    tutorialPoups[6].SetActive(false);

                }
                else if (PlayerPrefs.GetInt("MapTut") == 8)
                {
                    tutorialPoups[2].SetActive(false);
                }
                tutorialPoups[1].SetActive(false);
                break;
            case 1:
                // Single | evaluates both reads, and either match opens the info popup.
                if (PlayerPrefs.GetInt("MapTut") == 1 | PlayerPrefs.GetInt("MapTut") == 8)
                {
                    tutorialPoups[2].SetActive(true);

                    PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "info1", string.Empty, string.Empty);
                    tutorialHqText.text = "This is your HQ. Protect it from enemy attack. If you lose the HQ, the campaign will be lost. ";
                    tutorialArrow.gameObject.SetActive(false);
                    Invoke("TapBtnActive", 0.5f);
                }

                break;
            case 2:
                if (PlayerPrefs.GetInt("MapTut") == 2 | PlayerPrefs.GetInt("MapTut") == 8)
                {
                    isTapEnemyHQ = true;
                    tutorialPoups[2].SetActive(true);
                    if (PlayerPrefs.GetInt("MapTut") < 5) {
                        PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "info2", string.Empty, string.Empty);
                    }
                    tutorialHqText.text = "Enemy HQ: This is the enemy base. To win the campaign, capture this territory. \nThe enemy HQ generates troops & resources that are distributed into the surrounding territories.\n";
                    tutorialArrow.gameObject.SetActive(false);
                    Invoke("TapBtnActive", 0.5f);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("MapTut") == 5 | PlayerPrefs.GetInt("MapTut") == 8)
                {
                    tutorialPoups[2].SetActive(true);
                    if (PlayerPrefs.GetInt("MapTut") < 5)
                    {
                        PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "info3", string.Empty, string.Empty);
                    }
                    tutorialHqText.text = "The Abbey Ruins: A special territory. The ancient ruins conceal portals and rifts; once open, incursions from Star Spawn Cthulhu Star Vampires and worse will appear more frequently. Close the portal to stop incursions.";
                    tutorialArrow.gameObject.SetActive(false);
                    Invoke("TapBtnActive", 0.5f);
                }
                break;
            case 4:
                tutorialPoups[2].SetActive(true);
                if (PlayerPrefs.GetInt("MapTut") < 5)
                {
                    PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "info4", string.Empty, string.Empty);
                }
                tutorialHqText.text = "War Factory: This is a special enemy occupied territory. It produces war machines, and weaponised dead. You will encounter more heavy machine gunners, shield troopers, flame throwers and tanks in the territories around the factory.";
                tutorialArrow.gameObject.SetActive(false);
                Invoke("TapBtnActive", 0.5f);
                break;
            case 5:
                if (PlayerPrefs.GetInt("MapTut") < 5)
                {
                    PlayFabEvent.playfabEventScript.OnEventTut("FTUE_MapTap", PlayerPrefs.GetInt("warBonds"), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), "note2", string.Empty, string.Empty);
                }
                PlayerPrefs.SetInt("MapTut", 5);
                tutorialPoups[8].SetActive(true);
                tutorialPoups[13].SetActive(true);
                tutorialPoups[6].SetActive(true);
                break;
            case 6:
                tutorialPoups[1].SetActive(false);
                tutorialPoups[5].SetActive(false);
                tutorialPoups[8].SetActive(true);
                tutorialPoups[9].SetActive(false);
                break;
        }

    }
    /// <summary>
    /// Points the tutorial arrow at the abbey and shows its icon.
    /// </summary>
    private void AbbeyTutActive()
    {
        tutorialArrow.gameObject.SetActive(true);

        tutorialArrow.SetTrigger("abbeyHQ");
        tutorialIcons[2].SetActive(true);

    }
}
