/*
 * Coordinates one gameplay scene by finding the squad, enemy, input, grid, effect, sound and XML
 * components and subscribing its own methods to the squad and enemy controllers' delegate fields,
 * then forwarding their requests to whichever component can answer them. Startup runs once, from
 * the first FixedUpdate: it reads health values from StoreJson, heals saved squadmates for the
 * time spent away, and loads the selected level into the XML, enemy, data and grid components.
 * During play it routes numbered messages to InPutCtrl and updates persisted squadmate records
 * (health, kills, XP level) through GameData, reloading and saving the whole data set each time.
 * When a level ends through message option 2 or 102, it saves the outcome, deducts placed defence
 * items from the stored stock and sends an analytics event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

public class GameCtrl : ZWarAnalytics
{
    /// <summary>
    /// Set on the first FixedUpdate so that StartUpdate runs only once for this instance.
    /// </summary>
    bool isGameLoad = false;
    [HideInInspector]
    public DateTime HealthUpdateTime;
    [HideInInspector]
    public DateTime EndTime;
    [HideInInspector]
    public TimeSpan LifeSpanDiffence;
    /// <summary>
    /// Component references filled in by StartUpdate, InitSM and InitEN; most forwarding methods
    /// below assume these are already set.
    /// </summary>
    EnemyCtrl enemyScript;
    SquadCtrl squadScript;
    InPutCtrl inPutScript;
    CallXML xmlDB;
    GameData gameInData;
    EffectCtrl vfxScript;
    GridCtrl gridScript;
    SoundCtrlScript soundScript;
    [HideInInspector]
    public float hospitalHealthValue = 140;//70% of squadHealthValue 
    [HideInInspector]
    public float squadHealthValue = 200;
    /// <summary>
    /// Set in StartUpdate from the scene name; when true, both getMyEnemyIfActive methods use the
    /// French enemy lookup.
    /// </summary>
    bool isFrenchTown = false;
    /// <summary>
    /// Counts of defence items placed in this level, raised by DefenceItemCountSavaed and
    /// subtracted from the saved stock by SaveDefenceItemData.
    /// </summary>
    int barbareCount = 0;
    int tankBlockerCont = 0;
    int mineCount = 0;


    //XP curve for 20lvls
    float[] sMXP = new float[20] {
            100, 250, 500, 900, 1500, 2300, 3300, 3300, 3300, 3300,
            3300, 3300, 3300, 3300, 3300, 3300, 3300, 3300, 3300, 3300
    };
    /// <summary>
    /// Squad index list passed in by SquadCtrl through smDelegate4. updateSMIndex stores the
    /// caller's list itself, so later changes the caller makes to it show through getSMIndexList.
    /// </summary>
    List<int> smIndex = new List<int>();
    /// <summary>
    /// When false and SMCtrlObj is assigned, SquadCtrl is taken from SMCtrlObj; otherwise it is
    /// taken from this GameObject.
    /// </summary>
    public bool oldStruture = true;
    /// <summary>
    /// dataObj must carry the GameData component through which every load and save in this class
    /// goes.
    /// </summary>
    public GameObject dataObj, SMCtrlObj;
    /// <summary>
    /// Subscribed to EnemyCtrl as enDelegate4; returns the point GridCtrl reports for the given
    /// column.
    /// </summary>
    public Vector3 checkForObstacle(int position)
    {
        return gridScript.checkObstaclesOnColumn(position);
    }
    public GameObject getMyEnemyIfActive(int squadPoistion, int typeOfSquad)
    {
        if (!isFrenchTown)
        {
            return enemyScript.enemyAtSquadPoistion(squadPoistion, typeOfSquad);
        }
        else
        {
            return enemyScript.enemyAtSquadPoistionFrench(squadPoistion, typeOfSquad);
        }

    }

    /// <summary>
    /// Same as getMyEnemyIfActive, but passes the squad transform to EnemyCtrl. In the French town
    /// scene the transform is not used and the French lookup runs instead.
    /// </summary>
    public GameObject getMyEnemyIfActiveNew(int squadPoistion, int typeOfSquad, Transform squaTransform)
    {
        if (!isFrenchTown)
        {
            return enemyScript.enemyAtSquadPoistionNew(squadPoistion, typeOfSquad, squaTransform);
        }
        else
        {
            return enemyScript.enemyAtSquadPoistionFrench(squadPoistion, typeOfSquad);
        }

    }


    public void SquadHealthSliderFn(int type)
    {
        squadScript.setSquadHealthSlider(type);
    }


    /// <summary>
    /// After a kill, EnemyCtrl updates the target at this squad index. Option 16 is then sent with
    /// an empty value, which sendMessageToInPut forwards to PlayerActions.
    /// </summary>
    public void reSetEnemyOnSquadKill(int indexOfSquad)
    {
        enemyScript.oneTargetKilled(indexOfSquad);
        sendMessageToInPut(16, string.Empty);
    }

    /// <summary>
    /// -100 is a sentinel that asks SquadCtrl to pick targets for all squads; any other value is
    /// passed on as the action, with 3 as the second argument.
    /// </summary>
    public void reSetSquadOnWave(int option)
    {
        if (option == -100)
        {
            squadScript.setTargetForSquads();
        }
        else
        {
            squadScript.actionFromSquad(option, 3);
        }

    }

    /// <summary>
    /// EnemyCtrl reaches this through function0FromEN to read the status that SquadCtrl reports at
    /// a squad index.
    /// </summary>
    public int checkSquadAt(int index)
    {
        return squadScript.checkSquadStatusAt(index);
    }

    public int checkSquadAtTank(int index)
    {
        return squadScript.checkSquadStatusAtTank(index);
    }


    public GameObject giveSquadAt(int index)
    {
        return squadScript.getSquadObj(index);
    }
    public GameObject giveSquadAtMud(int index)
    {
        return squadScript.getSquadObjMud(index);
    }

    public void giveEnObjectToSquads(GameObject[] enObj)
    {
        squadScript.killPlayerSetTarget(enObj);
    }

    public void giveOrderToSquads(int action)
    {
        squadScript.takeOrder(action);
    }

    /// <summary>
    /// Fetches InPutCtrl from this GameObject and reports whether it was found; sendMessageToInPut
    /// uses it for a lazy lookup.
    /// </summary>
    bool getInputScript()
    {
        inPutScript = this.gameObject.GetComponent<InPutCtrl>();
        if (inPutScript != null)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Type 0 sends a fail event, 1 a complete event and 2 a start event, each named by the
    /// LevelNameEvent preference; any other type sends nothing.
    /// </summary>
    void GameplayAnalyticsEvents(int type)
    {
        switch (type)
        {
            case 0:
                LevelFail(PlayerPrefs.GetString("LevelNameEvent"));
                break;
            case 1:
                LevelComplete(PlayerPrefs.GetString("LevelNameEvent"));
                break;
            case 2:
                LevelStart(PlayerPrefs.GetString("LevelNameEvent"));
                break;
        }
    }

    public void CallSoundScript(int type)
    {
        if (squadScript.SquadCount > 0)// To avoid multiple sound or sound wrong time 
        {
            soundScript.CallVoiceOverSound(type);
        }
    }
    /// <summary>
    /// Dispatches a numbered request to InPutCtrl. An option without a branch does nothing, and
    /// every option does nothing if no InPutCtrl can be found.
    /// </summary>
    public void sendMessageToInPut(int option, string value)
    {
        // Looked up lazily, so a message sent before StartUpdate still reaches InPutCtrl if the
        // component exists.
        if (inPutScript == null)
        {
            getInputScript();
        }
        if (inPutScript != null)
        {
            if (option == 11)
            {
                inPutScript.showLoadingBar();
            }
            else if (option == 2)
            {
                // Option 2 ends the level with status 0. The status and the defence item deduction
                // are saved first, then enemies and squads are stopped, the UI reacts, and a fail
                // event is sent. Option 102 below does the same with status 1 and a complete
                // event.
                updateGameLevel(0);
                enemyScript.endOfGame();
                squadScript.endOfGameInSM();
                inPutScript.buttonAction(option);
                GameplayAnalyticsEvents(0);

            }
            else if (option >= 3 && option <= 9 || option >= 14 && option <= 16)
            {
                // && binds tighter than ||, so this branch takes options 3 to 9 and 14 to 16 and
                // passes the value on unchanged.
                inPutScript.PlayerActions(option, value);
            }
            else if (option == 0)
            {
                inPutScript.buttonAction(option);
            }
            else if (option == 1)
            {
                inPutScript.whileShotAction(value);
            }
            else if (option == 101)
            {
                inPutScript.buttonAction(option);
            }
            else if (option == 102)
            {
                updateGameLevel(1);
                enemyScript.endOfGame();
                squadScript.endOfGameInSM();
                inPutScript.buttonAction(option);
                GameplayAnalyticsEvents(1);
            }
            else if (option == 50)
            {
                inPutScript.setValueInUI(0, value);
            }
            else if (option == 60)
            {
                inPutScript.GunUISet(0);
            }
            else if (option == 61)
            {
                inPutScript.GunUISet(1);
            }
            else if (option == 62)
            {
                inPutScript.EnemyKillCount();
            }
            else if (option == 63)
            {
                inPutScript.SpecialAmoSelection(value);
            }
            else if (option == 64)
            {
                inPutScript.TutorialWaveCall();
            }
            else if (option == 65)
            {
                inPutScript.breachCounterAnim(value);
            }
            else if (option == 66)
            {
                inPutScript.CallGrenadeTut();
            }
            else if (option == 67)
            {
                inPutScript.ShootBtnActivate();
            }
            else if (option == 68)
            {
                inPutScript.TutPerksBlink(0);
            }
        }
    }


    /****************VFX Method******************/
    public void poolVfxIfInLevel(int option)
    {
        vfxScript.createAndPool(option);
    }

    /// <summary>
    /// Subscribed to EnemyCtrl as enDelegate2; callVfxSquad makes the same EffectCtrl call for the
    /// squad side through smDelegate9.
    /// </summary>
    public void callVfx(Vector3 pointToShow, string tagName, Transform parent, int caliberType)
    {
        vfxScript.shootEffectsAt(pointToShow, tagName, parent, caliberType);
    }

    public void callVfxSquad(Vector3 pointToShow, string tagName, Transform parent, int caliberType)
    {
        vfxScript.shootEffectsAt(pointToShow, tagName, parent, caliberType);
    }

    public void showRagdollVfx(Vector3 pointToShow, string tagName, Transform parent, AnimatorStateInfo AnimState, Vector3 dir, int typeOfKill)
    {
        // for RAGDOLL
        vfxScript.showRagDolls(pointToShow, tagName, parent, AnimState, dir, typeOfKill);
    }


    // predefined particles like dust, flashes etc...
    public void callOtherEffects(int option)
    {
        vfxScript.otherEffects(option);
    }

    /// <summary>
    /// xmlDB is assigned in StartUpdate, so these two lookups need StartUpdate to have run first.
    /// </summary>
    public int[] getGameDetails(int options)
    {
        return xmlDB.getDetails(options);
    }

    public List<string[]> getAllDetails(int detailsOption, int option)
    {
        return xmlDB.otherDetails(detailsOption, option);
    }

    public void callInputCtrlOrder()
    {
        inPutScript.GrenadeBtnActionDisable();
    }
    #region DELEGATES
    /*******************   DELEGATES   **********************/
    GameObject function0FromSM(int function, int para0, int para1)
    {

        // Delegate entry for SquadCtrl. Function 0 returns the enemy at squad position para0 for
        // squad type para1. Function 1 resets the enemy for squad index para0 and, like any other
        // code, returns null.
        if (function == 0)
        {

            return getMyEnemyIfActive(para0, para1);
        }
        else if (function == 1)
        {
            reSetEnemyOnSquadKill(para0);
        }
        return null;
    }

    GameObject function0FromSMNew(int function, int para0, int para1, Transform SquadTransform)
    {

        // Same dispatch as function0FromSM, with the squad transform passed through to the newer
        // enemy lookup.
        if (function == 0)
        {

            return getMyEnemyIfActiveNew(para0, para1, SquadTransform);
        }
        else if (function == 1)
        {
            reSetEnemyOnSquadKill(para0);
        }
        return null;
    }

    int function0FromEN(int function, int para0, string str)
    {

        // Delegate entry for EnemyCtrl. Code 0 returns the squad status at para0, code 1 sends
        // para0 as a message option with str as its value, and code 2 passes para0 to
        // reSetSquadOnWave. Every code other than 0 returns 0.
        if (function == 0)
        {

            return checkSquadAt(para0);
        }
        else if (function == 1)
        {
            sendMessageToInPut(para0, str);
        }
        else if (function == 2)
        {
            reSetSquadOnWave(para0);
        }
        return 0;//sample return statement do nothing
    }

    SquadData returnSmData()
    {
        // GameData is fetched lazily, so each data loader works no matter which startup step set
        // gameInData first.
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }

        return gameInData.LoadSquad();
    }

    SubWaveData returnSubWaveData()
    {
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }

        return gameInData.LoadSubWave();
    }

    EnData returnEnData()
    {
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }

        return gameInData.LoadEn();
    }

    WaveData returnWaveData()
    {
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }
        return gameInData.LoadWave();
    }
	
	
	 /// <summary>
	 /// Saves the level outcome (0 after option 2, 1 after option 102) and deducts this level's
	 /// placed defence items from the stored stock.
	 /// </summary>
	 void updateGameLevel(int status)
    {
        PlayerPrefs.SetInt("lastLvlStatus", status);// Save game progress
        SaveDefenceItemData();
    }
	
	
    public void enemyCrossFogLayer()
    {
    }

    public void updateSMIndex(List<int> indexArray)
    {
        smIndex = indexArray;
    }

    /// <summary>
    /// Index layout used throughout: 4 health, 5 status, 6 XP inside the current level, 7 total
    /// kills, 8 kills this level, 9 XP level. A KillCount of 500 is a sentinel meaning a revive: it
    /// adds no kills and no XP and keeps the stored kills of this level.
    /// </summary>
    public void updateSMHealth(int index, float health, int KillCount)
    {
        float KillValue = 0;
        int currentXPLevel = 0;
        float currentXPCount = 0;
        // The whole squad data set is loaded, one record is changed, and the whole set is saved
        // back.
        SquadData localData = gameInData.LoadSquad();
        // For a revive, KillCount 500 gives KillValue 0, so XP and total kills stay as stored, and
        // index 8 keeps its stored value instead of becoming 500.
        if (KillCount == 500)
        {
            KillValue = 0;

        }
        else
        {
            KillValue = KillCount;
        }

        // sMXP holds 20 entries, so the level stops at 19, the last one (the loadout reads
        // sMXP at the stored level).
        currentXPLevel = System.Convert.ToInt32(localData._iSmDetails[index].otherValues[9]);

        // Each kill is worth 10 XP, and at most one level is gained per call. Example: at level 0
        // with XP 80 and KillCount 3, 80 + 30 = 110 reaches sMXP[0] = 100, so XP becomes 10 and
        // the level becomes 1.
        if (currentXPLevel + 1 < sMXP.Length && localData._iSmDetails[index].otherValues[6] + 10 * KillValue >= sMXP[currentXPLevel])
        {
            currentXPCount = localData._iSmDetails[index].otherValues[6] + 10 * KillValue - sMXP[currentXPLevel];
            currentXPLevel++;
        }
        else
        {
            currentXPCount = localData._iSmDetails[index].otherValues[6] + 10 * KillValue;
        }
        localData._iSmDetails[index].currentGunIndex = localData._iSmDetails[index].currentGunIndex;
        // Primary and secondary indices are set to 0 every time this record is saved.
        localData._iSmDetails[index].primaryIndex = 0;
        localData._iSmDetails[index].secondaryIndex = 0;
        // A wounded but living squadmate schedules a local notification whose first argument is
        // the missing health as an int; for example, health 150 out of 200 passes 50.
        if (health < squadHealthValue && health > 0)
        {
            PlayFabLogin.playfabScript.LocalNotificationCall((int)(squadHealthValue - health), "Your Squad has RECOVERED from his wounds and returned to the Squad.");
        }

        // Stored health is clamped to the range 0 to squadHealthValue.
        if (health< 0) health = 0;

        if (health > squadHealthValue) health = squadHealthValue;

        // The record is rebuilt as 12 values, and only health (4), XP (6), total kills (7), level
        // kills (8) and level (9) change. For a normal kill count, index 8 is overwritten by this
        // call's kills rather than added to.
        float[] smValue = {
            localData._iSmDetails[index].otherValues[0],
            localData._iSmDetails[index].otherValues[1],
            localData._iSmDetails[index].otherValues[2],
            localData._iSmDetails[index].otherValues[3],
            health,
            localData._iSmDetails[index].otherValues[5],
            currentXPCount,
            localData._iSmDetails[index].otherValues[7] + KillValue,
            KillCount == 500 ? localData._iSmDetails[index].otherValues[8] : KillValue,
            currentXPLevel,
            localData._iSmDetails[index].otherValues[10],
            localData._iSmDetails[index].otherValues[11]


        };
        localData._iSmDetails[index].otherValues = smValue;
        // TimeValue records when health was saved; ResetSMHalth heals from this time on the next
        // startup.
        localData._iSmDetails[index].TimeValue = UnbiasedTime.Instance.Now().ToString();
        localData._iSmDetails[index].equipItemValues = localData._iSmDetails[index].equipItemValues;


        // gameInData must already be set, because this method does not fetch it; InitSM sets it
        // through ResetSMHalth.
        gameInData.saveSMDetails(1, localData);
    }

    /// <summary>
    /// Gives every in-squad, living squadmate xp times its kills this level (index 8). Example: at
    /// level 0 with XP 200, 4 kills and xp 15, 200 + 60 = 260 reaches sMXP[1] = 250, so XP becomes
    /// 10 and the level becomes 1. At most one level is gained per call.
    /// </summary>
    public void updateSMXp(float xp)
    {

        SquadData localData = gameInData.LoadSquad();
        int currentXPLevel = 0;
        float currentXPCount = 0;
        // The loop covers exactly 32 records, so the squad data must hold at least 32 entries.
        // ResetSMHalth, isMaskActiveSM, isGrenadeActiveSM and newSMActivate use the same bound.
        for (int i = 0; i < 32; i++)
        {
            // Only records with status 1 and health above zero are updated.
            if (System.Convert.ToInt32(localData._iSmDetails[i].otherValues[5]) == 1 && localData._iSmDetails[i].otherValues[4] > 0)
            {
                currentXPLevel = System.Convert.ToInt32(localData._iSmDetails[i].otherValues[9]);
                // Reading currentXPLevel + 1 is only done while the stored level is at most 18,
                // because sMXP has only 20 entries.
                if (currentXPLevel + 1 < sMXP.Length && localData._iSmDetails[i].otherValues[6] + xp * localData._iSmDetails[i].otherValues[8] >= sMXP[currentXPLevel + 1])
                {
                    currentXPCount = localData._iSmDetails[i].otherValues[6] + xp * localData._iSmDetails[i].otherValues[8] - sMXP[currentXPLevel + 1];
                    currentXPLevel++;
                }
                else
                {
                    currentXPCount = localData._iSmDetails[i].otherValues[6] + xp * localData._iSmDetails[i].otherValues[8];
                }
                localData._iSmDetails[i].currentGunIndex = localData._iSmDetails[i].currentGunIndex;
                localData._iSmDetails[i].primaryIndex = 0;
                localData._iSmDetails[i].secondaryIndex = 0;
                float[] smValue = {
                    localData._iSmDetails[i].otherValues[0],
                    localData._iSmDetails[i].otherValues[1],
                    localData._iSmDetails[i].otherValues[2],
                    localData._iSmDetails[i].otherValues[3],
                    localData._iSmDetails[i].otherValues[4],
                    localData._iSmDetails[i].otherValues[5],
                    currentXPCount,
                    localData._iSmDetails[i].otherValues[7],
                    localData._iSmDetails[i].otherValues[8],
                    currentXPLevel,
                    localData._iSmDetails[i].otherValues[10],
                    localData._iSmDetails[i].otherValues[11]
            };
                localData._iSmDetails[i].otherValues = smValue;
                localData._iSmDetails[i].equipItemValues = localData._iSmDetails[i].equipItemValues;
                localData._iSmDetails[i].TimeValue = UnbiasedTime.Instance.Now().ToString();
                // The save runs inside the loop, once per updated squadmate. Because the same
                // loaded data is reused, each save also includes the earlier changes.
                gameInData.saveSMDetails(1, localData);
            }
        }
    }

    /// <summary>
    /// Heals saved squadmates first, then picks SquadCtrl according to oldStruture, subscribes this
    /// class's handlers to its delegates, and starts it with the object indices GridCtrl creates at
    /// its spawn point. gridScript must be assigned before this runs.
    /// </summary>
    void InitSM()
    {
        ResetSMHalth();
        if (!oldStruture && SMCtrlObj != null)
        {
            squadScript = SMCtrlObj.GetComponent<SquadCtrl>();
        }
        else
        {
            squadScript = this.gameObject.GetComponent<SquadCtrl>();
        }
        squadScript.smDelegate0 += new SquadCtrl.SMDelegate0(function0FromSM);
        squadScript.smDelegate5 += new SquadCtrl.SMDelegate5(function0FromSMNew);
        squadScript.smDelegate1 += new SquadCtrl.SMDelegate1(showRagdollVfx);
        squadScript.smDelegate2 += new SquadCtrl.SMDelegate2(returnSmData);
        squadScript.smDelegate3 += new SquadCtrl.SMDelegate3(updateSMHealth);
        squadScript.smDelegate4 += new SquadCtrl.SMDelegate4(updateSMIndex);
        squadScript.smDelegate8 += new SquadCtrl.SMDelegate8(CallSoundScript);
        squadScript.smDelegate9 += new SquadCtrl.SMDelegate9(callVfxSquad);
        squadScript.smDelegate10 += new SquadCtrl.SMDelegate10(callInputCtrlOrder);
        List<int> arrayIndexObj = gridScript.initObjects(squadScript.spawnPoint);
        squadScript.initSM(arrayIndexObj);
    }

    /// <summary>
    /// Takes EnemyCtrl from this GameObject and subscribes handlers for squad queries, messages,
    /// effects, grid obstacles, XML details, and enemy and wave data. Because the subscriptions use
    /// +=, a second call would register each handler twice.
    /// </summary>
    void InitEN()
    {
        enemyScript = this.gameObject.GetComponent<EnemyCtrl>();
        enemyScript.enDelegate0 += new EnemyCtrl.ENDelegate0(function0FromEN);
        enemyScript.enDelegate1 += new EnemyCtrl.ENDelegate1(showRagdollVfx);
        enemyScript.enDelegate2 += new EnemyCtrl.ENDelegate2(callVfx);
        enemyScript.enDelegate3 += new EnemyCtrl.ENDelegate3(giveSquadAt);
        enemyScript.enDelegate4 += new EnemyCtrl.ENDelegate4(checkForObstacle);
        enemyScript.enDelegate5 += new EnemyCtrl.ENDelegate5(getGameDetails);
        enemyScript.enDelegate6 += new EnemyCtrl.ENDelegate6(callOtherEffects);
        enemyScript.enDelegate7 += new EnemyCtrl.ENDelegate7(poolVfxIfInLevel);
        enemyScript.enDelegate8 += new EnemyCtrl.ENDelegate8(returnEnData);
        enemyScript.enDelegate9 += new EnemyCtrl.ENDelegate9(returnWaveData);
    }

    /// <summary>
    /// Gives InPutCtrl the player's gun data from GameData's first XML file, along with the perks
    /// data. It is skipped when dataObj is unassigned, and inPutScript must be set first.
    /// </summary>
    void InitData(int showLevel)
    {
        int testNoGunDetails = 0;
        if (dataObj != null && testNoGunDetails == 0)
        {
            gameInData = dataObj.GetComponent<GameData>();
            UserData localData = gameInData.LoadXMLFile(0);
            inPutScript.setPlayerGun(localData, showLevel);
            PerksData pd = gameInData.Loadperks();
            inPutScript.setPlayerPerksCount(pd);
        }
    }
    /// <summary>
    /// Maps the level chosen on the map to the level number used for loading: 11 to 9, 7 to 8, 3 to
    /// 7, 1 to 4, 9 to 3 and 5 to 5. Any other value, including 0 from an unset preference, maps to
    /// 2.
    /// </summary>
    int showLevelWithMapClicked(int levelNo)
    {
        int lvlCount = 2;
        if (levelNo == 11)
            lvlCount = 9;
        else if (levelNo == 7)
            lvlCount = 8;
        else if (levelNo == 3)// lvl 3 and 7 id change
            lvlCount = 7;
        else if (levelNo == 1)
            lvlCount = 4;
        else if (levelNo == 9)
            lvlCount = 3;
        else if (levelNo == 5)
            lvlCount = levelNo;

        return lvlCount;
    }


    /// <summary>
    /// Writes fixed sample stats into the first enemy entry and saves; the loop runs once, with i =
    /// 0.
    /// </summary>
    void createNewEn()
    {
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }
        for (int i = 0; i < 1; i++)
        {
            EnData localData = gameInData.LoadEn();

            localData._iEnDetails[i].damage = 5f;//sample level
            localData._iEnDetails[i].clipSize = 4;
            localData._iEnDetails[i].health = 10;
            localData._iEnDetails[i].type = 0;//type "0" is chef enemy


            gameInData.saveEnDetails(1, localData);
        }
    }

    /// <summary>
    /// Writes fixed sample values into wave entry 1 and the Wave, GWave and SWave counts of entries
    /// 0 and 1, then saves; the loop runs once, with i = 1.
    /// </summary>
    void createNewWave()
    {
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }


        float[] smValue = {
            10,
            4,
            5,
            0
        };
        //Save all other wave details 
        for (int i = 1; i < 2; i++)
        {
            WaveData localData = gameInData.LoadWave();
            localData._iWaveDetails[i].waveNo = new float[]{
            4,30,3,0,50

        };
            localData._iWaveDetails[i].waveNo = new float[]{
            4,30,3,0,50

        };
            localData._iWaveDetails[i].Shambler = 0;
            localData._iWaveDetails[i].Creeper = 0;
            localData._iWaveDetails[0].Wave = 6;
            localData._iWaveDetails[1].Wave = 8;
            localData._iWaveDetails[0].GWave = 4;
            localData._iWaveDetails[1].GWave = 4;
            localData._iWaveDetails[0].SWave = 0;
            localData._iWaveDetails[1].SWave = 3;

            localData._iWaveDetails[i].Heavy = 0;
            localData._iWaveDetails[i].Rider = 0;
            localData._iWaveDetails[i].FireMan = 0;
            localData._iWaveDetails[i].Golem = 0;
            localData._iWaveDetails[i].Leech = 0;
            localData._iWaveDetails[i].Tank = 0;
            localData._iWaveDetails[i].Rats = 0;


            gameInData.saveWaveDetails(1, localData);
        }
    }

    #endregion

    void Start()
    {
    }

    /// <summary>
    /// Startup is deferred to the first FixedUpdate. The flag is set before StartUpdate runs, so
    /// startup is not retried if StartUpdate throws.
    /// </summary>
    void FixedUpdate()
    {
        if (!isGameLoad)
        {
            isGameLoad = true;
            StartUpdate();
        }
    }

    /// <summary>
    /// Order matters here. squadHealthValue and hospitalHealthValue must be set before InitSM,
    /// because its ResetSMHalth clamps and compares against them. gridScript must be set before
    /// InitSM, inPutScript before InitData, xmlDB before LoadXmlDetails, and InitEN must run before
    /// setEnemyInGame.
    /// </summary>
    void StartUpdate()
    {
        // Keeps the screen awake during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


        StoreJson.Instance.ProcessSquadmateNew();
        squadHealthValue = StoreJson.Instance.SquadmateData[0].Health;
        StoreJson.Instance.ProcessGameDBList();
        setPlayerHealth(StoreJson.Instance.GameDB[0].playerHealth);
        hospitalHealthValue = (squadHealthValue * 70) / 100;

        if (Application.loadedLevelName == "Special_FrenchTown")
        {
            isFrenchTown = true;
        }

        // Counts plays and flips TrenchDayMode on every fourth one. Example: a count of 3 becomes
        // 4, which is above 3, so the mode flips and the count returns to 0.
        PlayerPrefs.SetInt("GamePlayCount", PlayerPrefs.GetInt("GamePlayCount") + 1);

        if (PlayerPrefs.GetInt("GamePlayCount") > 3)
        {
            if (PlayerPrefs.GetInt("TrenchDayMode") == 0)
                PlayerPrefs.SetInt("TrenchDayMode", 1);
            else
                PlayerPrefs.SetInt("TrenchDayMode", 0);
            PlayerPrefs.SetInt("GamePlayCount", 0);
        }

        gridScript = GetComponent<GridCtrl>();
        StoreJson.Instance.AllGunDetailsFetch();
        EnmyJsonValue.instance.GetAllData();
        inPutScript = this.gameObject.GetComponent<InPutCtrl>();
        InitSM();
        InitEN();
        inPutScript.SetGamePlayLayout();
        xmlDB = this.gameObject.GetComponent<CallXML>();
        // The effect and sound components are assigned after the controllers are wired, so
        // delegate calls that reach them need StartUpdate to have finished.
        vfxScript = GetComponent<EffectCtrl>();
        soundScript = GetComponent<SoundCtrlScript>();



        /* getting level selected */
        int tempLvl = PlayerPrefs.GetInt("levelSelected");
        // levelSelected reads as 0 if it was never set, which maps to level 2.
        int showLevel = showLevelWithMapClicked(tempLvl);


        xmlDB.LoadXmlDetails(showLevel);
        enemyScript.setEnemyInGame(showLevel);
        InitData(showLevel);
        gridScript.setGridObjsWithLevel(showLevel);
        // The start event is sent last, after every component has loaded the level.
        GameplayAnalyticsEvents(2);
    }

    public void PlayerShootHitReaction(int HitType)
    {
        inPutScript.callHitOnPlayer(HitType);
    }

    public void setPlayerHealth(float Health)
    {
        PlayerPrefs.SetFloat("PlayerHealth", Health);
    }
    public void PlayerHealthLowEffect()
    {
        inPutScript.HealtHLoseEffect();
    }

    public void PlayerShootEffect()
    {
        inPutScript.PlayerShootHitEffect();
    }

    public void ShootBtnHidefn(bool option)
    {
        inPutScript.ShootBtnHide(option);
    }

    /// <summary>
    /// If SquadCtrl is not yet set, it is resolved the same way InitSM does it, and then asked to
    /// generate enemies.
    /// </summary>
    public void SubWaveEnemyGenerate()
    {
        if (!oldStruture && SMCtrlObj != null)
        {
            if (squadScript == null)
            {
                squadScript = SMCtrlObj.GetComponent<SquadCtrl>();
            }
        }
        else
        {
            if (squadScript == null)
            {
                squadScript = this.gameObject.GetComponent<SquadCtrl>();
            }
        }
        squadScript.CallEnemyGenerateFn();
    }

    /// <summary>
    /// Resolves SquadCtrl as SubWaveEnemyGenerate does, then starts the close-combat call with last
    /// argument 0. CQCEnemyDead makes the same call with a null target, type 0 and last argument 1.
    /// </summary>
    public void CqcFunctionCall(int index, GameObject targetObj, int type)
    {
        if (!oldStruture && SMCtrlObj != null)
        {
            if (squadScript == null)
            {
                squadScript = SMCtrlObj.GetComponent<SquadCtrl>();
            }
        }
        else
        {
            if (squadScript == null)
            {
                squadScript = this.gameObject.GetComponent<SquadCtrl>();
            }
        }
        squadScript.CallEnemyBayanetAttackFn(index, targetObj, type, 0);
    }
    /// <summary>
    /// Unlike CqcFunctionCall, this does not look up SquadCtrl, so squadScript must already be set.
    /// </summary>
    public void CQCEnemyDead(int index)
    {
        squadScript.CallEnemyBayanetAttackFn(index, null, 0, 1);
    }

    /*********Game data store and retrive*******/
    /**********Reseting health For Squadmates********/
    public void ResetSMHalth()
    {
        // Heals each stored squadmate for the time since its TimeValue at 0.2 health per second,
        // capped at squadHealthValue, and saves the whole data set after each record it touches.
        if (gameInData == null) gameInData = dataObj.GetComponent<GameData>();

        SquadData localData = gameInData.LoadSquad();

        for (int SquadCount = 0; SquadCount < 32; SquadCount++)
        {
            // Status 1: a living squadmate heals, and if the healed health is still below
            // hospitalHealthValue it moves to status 2. Example with max 200 and hospital 140:
            // health 100 after 250 s heals to 150 and stays; after 150 s it reaches 130 and moves
            // to status 2.
            if (System.Convert.ToInt32(localData._iSmDetails[SquadCount].otherValues[5]) == 1)
            {
                float Health = localData._iSmDetails[SquadCount].otherValues[4];
                localData._iSmDetails[SquadCount].currentGunIndex = localData._iSmDetails[SquadCount].currentGunIndex;
                localData._iSmDetails[SquadCount].primaryIndex = 0;
                localData._iSmDetails[SquadCount].secondaryIndex = 0;
                // Health of 0 or less goes to the else branch below, which resets the record to
                // starting values.
                if (localData._iSmDetails[SquadCount].otherValues[4] > 0)
                {
                    if (localData._iSmDetails[SquadCount].otherValues[4] < squadHealthValue)
                    {
                        EndTime = UnbiasedTime.Instance.Now();
                        LifeSpanDiffence = EndTime.Subtract(Convert.ToDateTime(localData._iSmDetails[SquadCount].TimeValue));
                        Health = Health + ((float)LifeSpanDiffence.TotalSeconds) * 0.2f;// In live 0.2f/sec


                        if (Health > squadHealthValue)
                        {
                            Health = squadHealthValue;
                        }
                        if (Health >= hospitalHealthValue)
                        {
                            float[] smValue = {
                                localData._iSmDetails[SquadCount].otherValues[0],
                                localData._iSmDetails[SquadCount].otherValues[1],
                                localData._iSmDetails[SquadCount].otherValues[2],
                                localData._iSmDetails[SquadCount].otherValues[3],
                                Health,
                                localData._iSmDetails[SquadCount].otherValues[5],
                                localData._iSmDetails[SquadCount].otherValues[6],
                                localData._iSmDetails[SquadCount].otherValues[7],
                                localData._iSmDetails[SquadCount].otherValues[8],
                                localData._iSmDetails[SquadCount].otherValues[9],
                                localData._iSmDetails[SquadCount].otherValues[10],
                                localData._iSmDetails[SquadCount].otherValues[11]
                            };
                            localData._iSmDetails[SquadCount].otherValues = smValue;
                        }
                        else
                        {
                            float[] smValue = {
                                localData._iSmDetails[SquadCount].otherValues[0],
                                localData._iSmDetails[SquadCount].otherValues[1],
                                localData._iSmDetails[SquadCount].otherValues[2],
                                localData._iSmDetails[SquadCount].otherValues[3],
                                Health,
                                2,//OUT OF SQUAD
                                localData._iSmDetails[SquadCount].otherValues[6],
                                localData._iSmDetails[SquadCount].otherValues[7],
                                localData._iSmDetails[SquadCount].otherValues[8],
                                localData._iSmDetails[SquadCount].otherValues[9],
                                localData._iSmDetails[SquadCount].otherValues[10],
                                localData._iSmDetails[SquadCount].otherValues[11]
                            };
                            localData._iSmDetails[SquadCount].otherValues = smValue;

                        }
                    }
                    else
                    {
                        // At or above full health, the values are copied unchanged and only
                        // TimeValue is refreshed.
                        float[] smValue = {
                            localData._iSmDetails[SquadCount].otherValues[0],
                            localData._iSmDetails[SquadCount].otherValues[1],
                            localData._iSmDetails[SquadCount].otherValues[2],
                            localData._iSmDetails[SquadCount].otherValues[3],
                            localData._iSmDetails[SquadCount].otherValues[4],
                            localData._iSmDetails[SquadCount].otherValues[5],
                            localData._iSmDetails[SquadCount].otherValues[6],
                            localData._iSmDetails[SquadCount].otherValues[7],
                            localData._iSmDetails[SquadCount].otherValues[8],
                            localData._iSmDetails[SquadCount].otherValues[9],
                            localData._iSmDetails[SquadCount].otherValues[10],
                            localData._iSmDetails[SquadCount].otherValues[11]
                        };
                        localData._iSmDetails[SquadCount].otherValues = smValue;

                    }
                    localData._iSmDetails[SquadCount].equipItemValues = localData._iSmDetails[SquadCount].equipItemValues;
                    localData._iSmDetails[SquadCount].TimeValue = UnbiasedTime.Instance.Now().ToString();
                    gameInData.saveSMDetails(1, localData);
                }
                else
                {
                    localData._iSmDetails[SquadCount].currentGunIndex = localData._iSmDetails[SquadCount].currentGunIndex;
                    localData._iSmDetails[SquadCount].primaryIndex = 0;
                    localData._iSmDetails[SquadCount].secondaryIndex = 0;
                    localData._iSmDetails[SquadCount].TimeValue = string.Empty;
                    // Starting values for a fallen squadmate: full health, status 4, XP, kills and
                    // level at zero, and an empty TimeValue.
                    localData._iSmDetails[SquadCount].otherValues = new float[12] {
                        10,
                        3,
                        40,
                        5,
                        squadHealthValue,
                        4,
                        0,
                        0,
                        0,
                        0,
                        1.68f,
                        1.08f
                    };
                    localData._iSmDetails[SquadCount].equipItemValues = localData._iSmDetails[SquadCount].equipItemValues;
                    gameInData.saveSMDetails(1, localData);

                }
            }
            else if (System.Convert.ToInt32(localData._iSmDetails[SquadCount].otherValues[5]) == 2)//OUT OF SQUAD
            {
                // Status 2: health heals and is capped in the same way, but the status is not
                // changed here, even at full health.
                float Health = localData._iSmDetails[SquadCount].otherValues[4];
                localData._iSmDetails[SquadCount].currentGunIndex = localData._iSmDetails[SquadCount].currentGunIndex;
                localData._iSmDetails[SquadCount].primaryIndex = 0;
                localData._iSmDetails[SquadCount].secondaryIndex = 0;
                if (localData._iSmDetails[SquadCount].otherValues[4] < squadHealthValue)
                {
                    EndTime = UnbiasedTime.Instance.Now();
                    LifeSpanDiffence = EndTime.Subtract(Convert.ToDateTime(localData._iSmDetails[SquadCount].TimeValue));
                    Health = Health + ((float)LifeSpanDiffence.TotalSeconds) * 0.2f;// In live 0.2f/sec
                    if (Health > squadHealthValue)
                    {
                        Health = squadHealthValue;
                    }
                    float[] smValue = {
                        localData._iSmDetails[SquadCount].otherValues[0],
                        localData._iSmDetails[SquadCount].otherValues[1],
                        localData._iSmDetails[SquadCount].otherValues[2],
                        localData._iSmDetails[SquadCount].otherValues[3],
                        Health,
                        localData._iSmDetails[SquadCount].otherValues[5],
                        localData._iSmDetails[SquadCount].otherValues[6],
                        localData._iSmDetails[SquadCount].otherValues[7],
                        localData._iSmDetails[SquadCount].otherValues[8],
                        localData._iSmDetails[SquadCount].otherValues[9],
                        localData._iSmDetails[SquadCount].otherValues[10],
                        localData._iSmDetails[SquadCount].otherValues[11]
                    };
                    localData._iSmDetails[SquadCount].otherValues = smValue;

                }
                else
                {
                    float[] smValue = {
                        localData._iSmDetails[SquadCount].otherValues[0],
                        localData._iSmDetails[SquadCount].otherValues[1],
                        localData._iSmDetails[SquadCount].otherValues[2],
                        localData._iSmDetails[SquadCount].otherValues[3],
                        localData._iSmDetails[SquadCount].otherValues[4],
                        localData._iSmDetails[SquadCount].otherValues[5],
                        localData._iSmDetails[SquadCount].otherValues[6],
                        localData._iSmDetails[SquadCount].otherValues[7],
                        localData._iSmDetails[SquadCount].otherValues[8],
                        localData._iSmDetails[SquadCount].otherValues[9],
                        localData._iSmDetails[SquadCount].otherValues[10],
                        localData._iSmDetails[SquadCount].otherValues[11]
                    };
                    localData._iSmDetails[SquadCount].otherValues = smValue;

                }
                localData._iSmDetails[SquadCount].equipItemValues = localData._iSmDetails[SquadCount].equipItemValues;
                localData._iSmDetails[SquadCount].TimeValue = UnbiasedTime.Instance.Now().ToString();
                gameInData.saveSMDetails(1, localData);

            }
        }
    }
    /* SQUAD DETAILS */
    public float SquadHealthDetails(int index)
    {
        // Each getter reloads the squad data and reads one slot: 4 health, 5 status, 8 kills this
        // level and 9 XP level. The equipment getters read equipItemValues 2, 3 and 4.
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].otherValues[4];
    }

    public float SquadStatusDetails(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].otherValues[5];
    }

    public float SquadKillDetails(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].otherValues[8];
    }

    public float SquadXpLevel(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].otherValues[9];
    }

    public float SquadGunDetails(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].currentGunIndex;
    }

    public float SquadArmourDetails(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].equipItemValues[2];
    }

    public float SquadHelmetDetails(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].equipItemValues[3];
    }

    public float SquadMaskDetails(int index)
    {
        SquadData localData = gameInData.LoadSquad();
        return localData._iSmDetails[index].equipItemValues[4];
    }
    public List<int> getSMIndexList()
    {
        return smIndex;
    }

    /// <summary>
    /// Overwrites, rather than adds to, the three perk counts in the first perks entry, then saves.
    /// </summary>
    public void updatePerksDetails(int airCraftCount, int HowitzerCount, int flareCount)
    {
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }
        PerksData localData = gameInData.Loadperks();
        localData._iPerksDetails[0].airStrikeCount = airCraftCount;
        localData._iPerksDetails[0].fireHowitzerCount = HowitzerCount;
        localData._iPerksDetails[0].flareCount = flareCount;
        gameInData.savePerksDetails(1, localData);

    }

    /// <summary>
    /// Returns true when any status 1 squadmate has a nonzero equipItemValues[4]; the loop does not
    /// stop at the first match.
    /// </summary>
    public bool isMaskActiveSM()
    {
        bool isCalled = false;
        if (gameInData == null)
        {
            gameInData = dataObj.GetComponent<GameData>();
        }
        SquadData localData = gameInData.LoadSquad();

        for (int SquadCount = 0; SquadCount < 32; SquadCount++)
        {
            if (System.Convert.ToInt32(localData._iSmDetails[SquadCount].otherValues[5]) == 1)
            {
                if (localData._iSmDetails[SquadCount].equipItemValues[4] != 0)
                {
                    isCalled = true;
                }
            }
        }
        return isCalled;
    }

    /// <summary>
    /// Same check on equipItemValues[5], but unlike isMaskActiveSM it needs gameInData to be set
    /// already.
    /// </summary>
    public bool isGrenadeActiveSM()
    {
        bool isCalled = false;
        SquadData localData = gameInData.LoadSquad();
        for (int SquadCount = 0; SquadCount < 32; SquadCount++)
        {
            if (System.Convert.ToInt32(localData._iSmDetails[SquadCount].otherValues[5]) == 1)
            {
                if (localData._iSmDetails[SquadCount].equipItemValues[5] != 0)
                {
                    isCalled = true;
                }
            }
        }
        return isCalled;
    }

    /// <summary>
    /// Activates, in index order, at most two records whose status is 3 and whose TimeValue is
    /// empty, giving them full health and starting stats. Setting TimeValue to the current time
    /// keeps them from being picked again on a later call.
    /// </summary>
    public void newSMActivate(int firstSM, int SecondSM)
    {
        int SMActivateCount = 0;
        SquadData localData = gameInData.LoadSquad();
        for (int i = 0; i < 32; i++)
        {
            if (SMActivateCount < 2 && Convert.ToInt32(localData._iSmDetails[i].otherValues[5]) == 3 && localData._iSmDetails[i].TimeValue == string.Empty)
            {
                localData._iSmDetails[i].currentGunIndex = localData._iSmDetails[i].currentGunIndex;
                localData._iSmDetails[i].primaryIndex = localData._iSmDetails[i].primaryIndex;
                localData._iSmDetails[i].secondaryIndex = localData._iSmDetails[i].secondaryIndex;
                localData._iSmDetails[i].TimeValue = UnbiasedTime.Instance.Now().ToString();
                localData._iSmDetails[i].otherValues = new float[12]{
                        4,
                        30,
                        3,
                        0,
                        squadHealthValue,
                        3,
                        0,
                        0,
                        0,
                        0,
                        1,
                        1
                    };
                localData._iSmDetails[i].equipItemValues = localData._iSmDetails[i].equipItemValues;
                SMActivateCount++;
            }
        }

        // One save covers every record changed in the loop, and it runs even when no record
        // matched.
        gameInData.saveSMDetails(1, localData);
    }

    /// <summary>
    /// Asks SquadCtrl to generate enemies, like SubWaveEnemyGenerate but without looking up
    /// SquadCtrl first.
    /// </summary>
    public void crossFogLayer()
    {
        squadScript.CallEnemyGenerateFn();
    }

    /// <summary>
    /// Counts one placed defence item: 0 raises mineCount, 1 raises tankBlockerCont and 2 raises
    /// barbareCount; other types are ignored.
    /// </summary>
    public void DefenceItemCountSavaed(int type)
    {
        switch (type)
        {
            case 0:
                mineCount++;
                break;
            case 1:
                tankBlockerCont++;
                break;
            case 2:
                barbareCount++;
                break;
        }
    }
    /// <summary>
    /// Subtracts this level's placed items from the first three stored counts, floors each at zero,
    /// and stores a new 10-element array copied from the first ten counts. Example: a stock of 5
    /// mines with 7 placed gives -2, which is stored as 0.
    /// </summary>
    void SaveDefenceItemData()
    {
        DefenceItemData DefenceitemData = gameInData.LoadDefenceItem();
        DefenceitemData._defenceItemDetails[0].defenceItemCount[0] = DefenceitemData._defenceItemDetails[0].defenceItemCount[0] - mineCount;
        DefenceitemData._defenceItemDetails[0].defenceItemCount[1] = DefenceitemData._defenceItemDetails[0].defenceItemCount[1] - tankBlockerCont;
        DefenceitemData._defenceItemDetails[0].defenceItemCount[2] = DefenceitemData._defenceItemDetails[0].defenceItemCount[2] - barbareCount;
        if (DefenceitemData._defenceItemDetails[0].defenceItemCount[0] < 0)
            DefenceitemData._defenceItemDetails[0].defenceItemCount[0] = 0;
        if (DefenceitemData._defenceItemDetails[0].defenceItemCount[1] < 0)
            DefenceitemData._defenceItemDetails[0].defenceItemCount[1] = 0;
        if (DefenceitemData._defenceItemDetails[0].defenceItemCount[2] < 0)
            DefenceitemData._defenceItemDetails[0].defenceItemCount[2] = 0;
        DefenceitemData._defenceItemDetails[0].defenceItemCount = new int[10] {
                DefenceitemData._defenceItemDetails[0].defenceItemCount[0],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[1],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[2],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[3],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[4],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[5],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[6],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[7],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[8],
                DefenceitemData._defenceItemDetails[0].defenceItemCount[9]
            };


        gameInData.savedefenceItemDetails(1, DefenceitemData);
    }
}
