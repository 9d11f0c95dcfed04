/*
 * Runs a turn-based campaign map in Unity, where each level's status, resource points, capture
 * order and adjacency live in mapDataStructList._mapDetails, with status 1 for player-held levels
 * and 2 for enemy-held ones. Data is loaded and saved through the GameData component, while turn
 * state (pending result, whose turn it is, where the enemy moved from) persists in PlayerPrefs
 * keys. getMapDetails loads the data, rebuilds it on first run through mapInit, and restarts the
 * setLevelByStatus coroutine. That coroutine applies the pending battle result with updatePlayer,
 * lets the enemy act through enAiCalled and the playForEnAsAI strategy chain, saves, and redraws
 * the map. Enemy moves are planned with a breadth-first search over the adjacency lists, mostly
 * measured against level 0, and arrows and highlights are pooled objects reused after
 * resetMapImages zeroes their counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// levelImages, btns, lvlBtnMasks, levelTrans, territoryImgs and rPoints are all indexed by level
/// number, so they must follow the same order as mapDataStructList._mapDetails.
/// </summary>
public class MapLevels : MonoBehaviour {
    /// <summary>
    /// deleteAfterBool forces mapInit on every getMapDetails call by re-arming the first-run flag;
    /// openAllLevels skips the refresh coroutine and just enables every level button.
    /// </summary>
    public bool deleteAfterBool, openAllLevels;
    /// <summary>
    /// Slots used by index: 0 carries the GameData component, 1 is the campaign-end panel, 2 is
    /// shown for a defence fight, 3 during the enemy base effect, 4 and 6 are the arrow and
    /// highlight prefabs, 5 and 7 their parents.
    /// </summary>
    public GameObject[] objectsForLvl;
    List<GameObject> iconList = new List<GameObject>();
    /// <summary>
    /// enBaseLevel is the enemy level whose capture by the player ends the campaign as won;
    /// enAICurrent tracks the enemy's latest level during one refresh and is reloaded from
    /// "enemyLastWon" at its start.
    /// </summary>
    private int enBaseLevel = 17, enAICurrent = 17;
    /// <summary>
    /// The three enemy starting levels; setEnBases gives each 50 resource points, and enMove maps
    /// each one to its own "EnemeBaseLevel" value.
    /// </summary>
    int[] enBases = new int[] { 17, 6, 21 }; 
    /// <summary>
    /// Pools for player arrows and playable-level highlights; playerArrowsLastCount and
    /// playableEffectCount count the entries in use this refresh, and the pools only grow.
    /// </summary>
    List<RectTransform> playerArrowRect = new List<RectTransform>();
    List<RectTransform> playerPlayableEffects = new List<RectTransform>();
    public Text[] textsInMap = null;
    public Button[] btns;
    public Image[] levelImages;
    public Text[] rPoints;
    public RectTransform[] levelTrans, enArrows;
    SquadData allSMs;
    int activeSquadCount = 0;
    public Transform[] lvlBtnMasks;
    public GameObject[] enIconPrefab;
    public Animator[] territoryImgs;
    public Image selectedImg, imageOne;
    int playerArrowsLastCount = 0, playableEffectCount = 0;
    GameData mapDataScript;
    MapData mapDataStructList;

    /// <summary>
    /// Cached waits of 2 and 1 seconds, reused by the coroutines so that no new wait objects are
    /// allocated per refresh.
    /// </summary>
    WaitForSeconds waitTime0 = new WaitForSeconds(2),
    waitTime1 = new WaitForSeconds(1);

    /// <summary>
    /// Points an arrow from one level toward another, using a single enemy arrow slot or the next
    /// pooled player arrow. For the enemy, the lastLvl argument is replaced by the stored
    /// "enMovingFrom" level.
    /// </summary>
    void setArrowsToPlayableLvls(int isEnemy, int lastLvl, int nextLvl, int index) {
        if (isEnemy == 1) {
            lastLvl = PlayerPrefs.GetInt("enMovingFrom");
            // Every second enemy arrow resets the route state: a stored count of 0 becomes 1 and
            // is saved, and the next call reaches 2, calls resetEnStatusOnChangeRoute and saves 0.
            int progressCount = PlayerPrefs.GetInt("enProgressCount");
            progressCount++;
            if (progressCount >= 2) {
                resetEnStatusOnChangeRoute(lastLvl, true);
                progressCount = 0;
            }
            PlayerPrefs.SetInt("enProgressCount", progressCount);
            enArrows[index].gameObject.SetActive(true);
            enArrows[index].position = levelTrans[lastLvl].position;
            Vector3 dir = levelTrans[nextLvl].position - enArrows[index].position;
            // The offset is expressed in the target level's local frame, so the angle is relative
            // to that level's rotation; an offset straight up, (0,1), gives 90 degrees about z.
            dir = levelTrans[nextLvl].InverseTransformDirection(dir);
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            enArrows[index].localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
        } else {
            // The pool grows by one only when every existing arrow is already in use this refresh,
            // so after this block the next check holds and the slot at playerArrowsLastCount
            // exists.
            if (playerArrowsLastCount >= playerArrowRect.Count) {
                GameObject lvlJoiningArrow = Instantiate(objectsForLvl[4]);
                playerArrowRect.Add(lvlJoiningArrow.GetComponent<RectTransform>());
                lvlJoiningArrow.GetComponent<RectTransform>().parent = objectsForLvl[5].GetComponent<RectTransform>();
            }
            if (playerArrowsLastCount < playerArrowRect.Count) {
                playerArrowRect[playerArrowsLastCount].gameObject.SetActive(true);
                playerArrowRect[playerArrowsLastCount].position = levelTrans[lastLvl].position;
                Vector3 dir = levelTrans[nextLvl].position - playerArrowRect[playerArrowsLastCount].position;
                dir = levelTrans[nextLvl].InverseTransformDirection(dir);
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                playerArrowRect[playerArrowsLastCount].localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
                playerArrowsLastCount++;
            }
        }
    }

    /// <summary>
    /// Makes a level selectable and puts the next pooled highlight under its button mask, growing
    /// the pool the same way as the player arrows.
    /// </summary>
    void playableLevels(int lvlStatus, int btnIndex, int effectIndex) {
        if (playableEffectCount >= playerPlayableEffects.Count) {
            GameObject lvlPlayablesEfct = Instantiate(objectsForLvl[6]);
            playerPlayableEffects.Add(lvlPlayablesEfct.GetComponent<RectTransform>());
            lvlPlayablesEfct.GetComponent<RectTransform>().parent = objectsForLvl[7].GetComponent<RectTransform>();
        }
        if (playableEffectCount < playerPlayableEffects.Count) {
            // Levels held by neither side get white with an alpha byte of 1, so they are nearly
            // transparent instead of the fully transparent reset colour.
            if (lvlStatus != 2 && lvlStatus != 1)
                levelImages[btnIndex].color = new Color32(255, 255, 255, 1);
            btns[btnIndex].interactable = true;
            playerPlayableEffects[playableEffectCount].parent = lvlBtnMasks[btnIndex];
            playerPlayableEffects[playableEffectCount].localPosition = new Vector2(0f, 0f);
            // Highlights sit centred in the mask and are turned 180 degrees about z.
            playerPlayableEffects[playableEffectCount].localEulerAngles = new Vector3(0f, 0f, 180f);
            playerPlayableEffects[playableEffectCount].gameObject.SetActive(true);
            playableEffectCount++;
        }
        // While "MapTut" is 0 every highlight is hidden again, though the buttons stay
        // interactable; ActivateActiveLevelEffct turns them back on.
        if (PlayerPrefs.GetInt("MapTut") == 0) {
            for (int z = 0; z < playerPlayableEffects.Count; z++)
                playerPlayableEffects[z].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-shows every pooled highlight, including ones not placed during the latest refresh.
    /// </summary>
    public void ActivateActiveLevelEffct() {
        for (int z = 0; z < playerPlayableEffects.Count; z++)
            playerPlayableEffects[z].gameObject.SetActive(true);
    }

    /// <summary>
    /// Flashes the enemy base for waitTime0 (2 seconds): marker 3 on, base coloured opaque red,
    /// territory animator enabled, then both switched off again.
    /// </summary>
    IEnumerator showEffects() {
        objectsForLvl[3].SetActive(true);
        levelImages[enBaseLevel].color = new Color32(255, 0, 0, 255);
        territoryImgs[enBaseLevel].enabled = true;
        yield return waitTime0;
        territoryImgs[enBaseLevel].enabled = false;
        objectsForLvl[3].SetActive(false);
    }

    /// <summary>
    /// Shows resource point labels on the enemy base and on enemy-held levels, and hides the rest.
    /// </summary>
    void showEnRPoints() {
        for (int z = 0; z < rPoints.Length; z++) {
            if (z == enBaseLevel)
            {
                rPoints[z].gameObject.SetActive(true);
                // The base label is compared as text, so the flash effect only starts when its
                // point value differs from what the label already shows.
                if (rPoints[z].text != string.Empty+mapDataStructList._mapDetails[z].resourcePoint) {
                    rPoints[z].text = string.Empty + mapDataStructList._mapDetails[z].resourcePoint;
                    StartCoroutine("showEffects");
                }
            }
            else if (z < mapDataStructList._mapDetails.Length && mapDataStructList._mapDetails[z].status == 2)
            {
                rPoints[z].gameObject.SetActive(true);
                rPoints[z].text = string.Empty + mapDataStructList._mapDetails[z].resourcePoint;
            }
            else
                rPoints[z].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears everything a refresh draws. Zeroing the two counters first lets the pools be reused
    /// from index 0 instead of growing.
    /// </summary>
    void resetMapImages() {
        playerArrowsLastCount = 0;
        playableEffectCount = 0;

        for (int i = 0; i < playerArrowRect.Count; i++) /// for player next lvl effect
            playerArrowRect[i].gameObject.SetActive(false);

        for (int i = 0; i < btns.Length; i++)
            btns[i].interactable = false;

        // Alpha 0 makes every level image invisible until setLevelByStatus or playableLevels
        // colours it.
        for (int i = 0; i < levelImages.Length; i++)
            levelImages[i].color = new Color32(186, 0, 0, 0);

        for (int i = 0; i < playerPlayableEffects.Count; i++) {
            playerPlayableEffects[i].gameObject.SetActive(false);
        }

        // Enemy icons are not pooled: a refresh destroys them and showEnIconAtIndex instantiates
        // new ones, so iconList is emptied on each refresh.
        for (int i = 0; i < iconList.Count; i++)
        {
            iconList[i].SetActive(false);
            Destroy(iconList[i]);
        }
        iconList.Clear();

        for (int i = 0; i < territoryImgs.Length; i++)
        {
            territoryImgs[i].enabled = false;
        }
        // Index 0 with false only hides the pulse image.
        changePulses(0, false);
        objectsForLvl[2].SetActive(false);
    }

    /// <summary>
    /// Adds an enemy icon to a level's button mask, except on levels with a nonzero isBose and on
    /// level 17; type picks the prefab.
    /// </summary>
    void showEnIconAtIndex(int index, int type)
    {
        if (mapDataStructList._mapDetails[index].isBose == 0 && index != 17)
        {
            GameObject iconParent = Instantiate(enIconPrefab[type]);
            iconList.Add(iconParent);
            iconParent.transform.parent = lvlBtnMasks[index];
            // Icons sit at the mask centre, offset 0.105 in local z and turned (90, -180, 0).
            iconParent.transform.localPosition = new Vector3(0f, 0f, 0.105f);
            iconParent.transform.localRotation = Quaternion.Euler(90,-180,0);
        }
    }

    /// <summary>
    /// Marks which levels the player may pick next. With fight 2 only the attacked level is
    /// offered, for a defence battle; otherwise every non-player neighbour of any player level is
    /// offered.
    /// </summary>
    int showNextLevelNeedToPlay(int lastLvlWon, int fight)
    {
        bool aimatchFound = false;
        if (fight == 2)
        {
            playableLevels(mapDataStructList._mapDetails[lastLvlWon].status, lastLvlWon, 0);
            territoryImgs[lastLvlWon].enabled = true;
            // The "Color" trigger plays on the attacked level's territory animator, and marker 2
            // is shown alongside it.
            territoryImgs[lastLvlWon].SetTrigger("Color");
            objectsForLvl[2].SetActive(true);
        }
        else
        {
            List<int> tempLvlAdded = new List<int>();
            for (int index = 0; index < mapDataStructList._mapDetails.Length; index++)
            {
                if (mapDataStructList._mapDetails[index].status == 1)
                {
                    for (int i = 0; i < mapDataStructList._mapDetails[index].adjacent.Count; i++)
                    {
                        int adjacentIndex = mapDataStructList._mapDetails[index].adjacent[i];
                        if (mapDataStructList._mapDetails[adjacentIndex].status != 1)
                        {
                            // An arrow is drawn for every edge from a player level to a non-player
                            // level, so a target next to two player levels gets two arrows but,
                            // through tempLvlAdded, only one highlight.
                            setArrowsToPlayableLvls(0, index, adjacentIndex, i);
                            if (!tempLvlAdded.Contains(adjacentIndex))
                            {
                                playableLevels(mapDataStructList._mapDetails[adjacentIndex].status, adjacentIndex, i);
                                tempLvlAdded.Add(adjacentIndex);
                            }
                        }
                    }
                }
            }
        }
        // The argument is returned unchanged.
        return lastLvlWon;
    }

    /// <summary>
    /// True when any frontier list produced so far by the search contains target.
    /// </summary>
    bool checkTargetFind(List<List<int>> allPossible, int target)
    {
        for (int i = 0; i < allPossible.Count; i++)
        {
            if (allPossible[i].Contains(target))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Same membership test as checkTargetFind, used to keep a level from entering the search
    /// twice.
    /// </summary>
    bool checkLevelAlreadyAdded(int levelNo, List<List<int>> allPossible)
    {
        for (int i = 0; i < allPossible.Count; i++)
        {
            if (allPossible[i].Contains(levelNo))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the neighbours of enCurrent that are not yet in any frontier list. With charType 2
    /// any level qualifies; with charType 1, levels whose status is 1 are skipped; other charType
    /// values yield an empty list.
    /// </summary>
    List<int> getAllPosible(int enCurrent, List<List<int>> allPossible, int charType)
    {
        List<int> newResult = new List<int>();
        for (int i = 0; i < mapDataStructList._mapDetails[enCurrent].adjacent.Count; i++)
        {
            int levelNo = mapDataStructList._mapDetails[enCurrent].adjacent[i];
            if (charType == 2 && !checkLevelAlreadyAdded(levelNo, allPossible))
                newResult.Add(levelNo);
            else if (charType == 1 && mapDataStructList._mapDetails[levelNo].status != charType && !checkLevelAlreadyAdded(levelNo, allPossible))
                newResult.Add(levelNo);
        }
        return newResult;
    }

    /// <summary>
    /// Builds a list parallel to listWithLevels that records, for each entry, the first step taken
    /// from the search origin. With addCurrent false each level is its own first step; with true
    /// every entry inherits enCurrent, for example enCurrent 3 and levels {4, 9} give {3, 3}.
    /// </summary>
    List<int> setStartLevel(int enCurrent, List<int> listWithLevels, bool addCurrent)
    {
        List<int> startLvlesList = new List<int>();
        for (int i = 0; i < listWithLevels.Count; i++)
        {
            if (addCurrent)
                startLvlesList.Add(enCurrent);
            else
                startLvlesList.Add(listWithLevels[i]);
        }
        return startLvlesList;
    }

    /// <summary>
    /// Returns the first step from currentLevel toward targetLevel, using a breadth-first search.
    /// allPossible holds one frontier list per expanded level, and startLvlesList runs parallel to
    /// it, holding the first step by which each entry was reached.
    /// </summary>
    int enNextMove(int currentLevel, int targetLevel, int charType)
    {
        int result = currentLevel;
        List<List<int>> allPossible = new List<List<int>>();
        allPossible.Add(getAllPosible(currentLevel, allPossible, charType));
        List<List<int>> startLvlesList = new List<List<int>>();
        // Example: from 5 with neighbours {3, 8}, the first lists are {3, 8} and {3, 8}. Expanding
        // 3 adds {12}; if 12 is the target, the result is startLvlesList[0][0], which is 3.
        startLvlesList.Add(setStartLevel(currentLevel, allPossible[allPossible.Count - 1], false));
        if (!checkTargetFind(allPossible, targetLevel))
        {
            int tIndex = 0, tValue = 0, leap = 0;
            // The cursor (tIndex, tValue) walks every entry of every list in order, and each
            // expansion appends a list. The search stops after 100 steps even if the target is
            // never found.
            while (leap < 100)
            {
                // When the current list is used up, the cursor moves to the start of the next one.
                if (tIndex < allPossible.Count && allPossible[tIndex].Count <= tValue)
                {
                    tIndex++;
                    tValue = 0;
                }
                if (tIndex < allPossible.Count && allPossible[tIndex].Count > tValue)
                {
                    allPossible.Add(getAllPosible(allPossible[tIndex][tValue], allPossible, charType));
                    if (tIndex < startLvlesList.Count && startLvlesList[tIndex].Count > tValue)
                    {
                        startLvlesList.Add(setStartLevel(startLvlesList[tIndex][tValue], allPossible[allPossible.Count - 1], true));
                    }
                    // The target has just appeared among the new entry's neighbours, so the first
                    // step of the entry being expanded is the answer; leap is set to 100 to leave
                    // the loop.
                    if (checkTargetFind(allPossible, targetLevel))
                    {
                        leap = 100;
                        if (tIndex < startLvlesList.Count && startLvlesList[tIndex].Count > tValue)
                        {
                            result = startLvlesList[tIndex][tValue];
                        }
                    }
                }
                leap++;
                tValue++;
            }
        }
        else
        {
            result = targetLevel;
        }
        // When no path was found, the search falls back to the first neighbour whose status
        // differs from charType, so the mover still takes a step if one exists.
        if (result == currentLevel && currentLevel >= 0 && mapDataStructList._mapDetails.Length > currentLevel)
        {
            for (int i = 0; i < mapDataStructList._mapDetails[currentLevel].adjacent.Count; i++)
            {
                if (mapDataStructList._mapDetails[mapDataStructList._mapDetails[currentLevel].adjacent[i]].status != charType)
                {
                    result = mapDataStructList._mapDetails[currentLevel].adjacent[i];
                    break;
                }
            }
        }
        startLvlesList.Clear(); ;
        allPossible.Clear();
        startLvlesList = null; ;
        allPossible = null;

        return result;
    }

    /// <summary>
    /// Counts the moves needed to walk from currentEnLevel to target by chaining enNextMove. It
    /// gives 0 when both are the same, and 100 when the target is not reached within the cap; for
    /// example, a path 5→3→12 gives 2.
    /// </summary>
    int checkNumberOfMoveNeeds(int target, int currentEnLevel, int charType)
    {
        int steps = 0;
        for(int xCurrent = currentEnLevel; steps < 100 && target != xCurrent; steps++)
            xCurrent = enNextMove(xCurrent, target, charType);
        return steps;
    }

    /// <summary>
    /// Picks a level with isBose 1 or 2 that the enemy does not hold, reachable in no more steps
    /// than the best so far. A candidate is kept when the first move toward it leaves level 0 no
    /// farther away, or closer than the player's distance to the enemy base. It returns 0 when none
    /// qualifies.
    /// </summary>
    int checkEnTarget(int currentEnLevel, int playerCurrent)
    {
        int enTarget = 0;
        // The player's distance to the enemy base is measured with charType 1, so that path never
        // steps onto a level whose status is 1.
        int nSteps = checkNumberOfMoveNeeds(enBaseLevel, playerCurrent, 1);
        int tempEn = 0;
        int tempSteps = checkNumberOfMoveNeeds(tempEn, currentEnLevel, 2);
        for (int i = 0; i < mapDataStructList._mapDetails.Length; i++){
            if (mapDataStructList._mapDetails[i].isBose == 1 || mapDataStructList._mapDetails[i].isBose == 2) {
                if (mapDataStructList._mapDetails[i].status != 2){
                    int thisBasePanned = checkNumberOfMoveNeeds(i, currentEnLevel, 2);
                    if(thisBasePanned <= tempSteps){
                        int enNextMv = enNextMove(currentEnLevel, i, 2);
                        int NextToTarget = checkNumberOfMoveNeeds(tempEn, enNextMv, 2);
                        if (tempSteps >= NextToTarget || NextToTarget < nSteps){
                            enTarget = i; tempSteps = thisBasePanned;
                        }                        
                    }
                }
            }
        }        
        return enTarget;
    }
    /// <summary>
    /// At game start, puts the enemy on the base that has at least 2 resource points and the fewest
    /// steps to level 0. Ties keep the earlier base in enBases, and if none qualifies the result
    /// stays enBaseLevel. The choice is written to both "enemyLastWon" and "enMovingFrom".
    /// </summary>
    void setEnLastWonOnFirst(){
        int playerUnderAttack = 0;
        int minSteps = 100, tNEn = enBaseLevel;
        
        for (int i = 0; i < enBases.Length; i++)
        {
            if (mapDataStructList._mapDetails[enBases[i]].resourcePoint >= 2 && checkNumberOfMoveNeeds(playerUnderAttack, enBases[i], 2) < minSteps)
            {
                minSteps = checkNumberOfMoveNeeds(playerUnderAttack, enBases[i], 2);
                tNEn = enBases[i];
            }
        }
        PlayerPrefs.SetInt("enemyLastWon", tNEn);
        PlayerPrefs.SetInt("enMovingFrom", tNEn);
    }
    /// <summary>
    /// When the enemy's move starts from one of its bases, the stored lost level is set to 100, the
    /// value mapInit uses, and every lastIsFight flag is cleared, so enAlreadyPlayedThisLevel stops
    /// excluding those levels.
    /// </summary>
    void resetEnStatusOnChangeRoute(int movedFrom, bool mustRefresh) {
        int enMovedFrom = PlayerPrefs.GetInt("enMovingFrom");
        for (int i = 0; i < enBases.Length; i++)
        {
            if (movedFrom == enBases[i])
            {
                PlayerPrefs.SetInt("enLostLevel", 100);
                for (int z = 0; z < mapDataStructList._mapDetails.Length; z++)
                    mapDataStructList._mapDetails[z].lastIsFight = 0;
            }
        }
    }
    /// <summary>
    /// Returns false for a level the enemy just lost, the player's last level, or a level flagged
    /// lastIsFight. pBaseHQ (level 0 in every caller) is exempt from all three rules and is never
    /// excluded.
    /// </summary>
    bool enAlreadyPlayedThisLevel(int adjacentIndex, int pBaseHQ, int playerLast)
    {
        if (PlayerPrefs.GetInt("enLostLevel") == adjacentIndex && adjacentIndex != pBaseHQ)
            return false;
        if (adjacentIndex == playerLast && adjacentIndex != pBaseHQ)
            return false;
        if (mapDataStructList._mapDetails[adjacentIndex].lastIsFight == 1 && adjacentIndex != pBaseHQ)
            return false;

        return true;
    }
    /// <summary>
    /// True when checkIndex holds more resource points than lastGet and checkStep is at most two
    /// more than lastSteps; for example, lastSteps 3 accepts a checkStep of up to 5.
    /// </summary>
    bool moveFromHighResourcePoint(int lastGet, int checkIndex, int lastSteps, int checkStep)
    {
        if (mapDataStructList._mapDetails.Length > lastGet && mapDataStructList._mapDetails.Length > checkIndex && mapDataStructList._mapDetails[lastGet].resourcePoint < mapDataStructList._mapDetails[checkIndex].resourcePoint && lastSteps + 2 >= checkStep)
            return true;
        return false;
    }
    /// <summary>
    /// Defence rule: when the player is within 2 steps of the enemy base and the base has at least
    /// 2 points, the enemy moves out of the base to a neighbour it does not hold. Otherwise the
    /// unchanged {enCurrent, enMovingFrom} pair signals no move.
    /// </summary>
    int[] whenPlayerReachingEnBase(int enCurrent, int playerCurrent)
    {
        int enNextMoveTo = enCurrent;
        int pBaseHQ = 0;
        int nSteps = checkNumberOfMoveNeeds(enBaseLevel, playerCurrent, 1);
        int[] result = new int[] { enCurrent, PlayerPrefs.GetInt("enMovingFrom") };
        if (nSteps <= 2 && mapDataStructList._mapDetails[enBaseLevel].resourcePoint >= 2){
            // Pass 0 only accepts neighbours that enAlreadyPlayedThisLevel allows; pass 1 takes
            // the first neighbour not held by the enemy regardless, so a move is found whenever
            // the base has such a neighbour.
            for (int c = 0; c < 2; c++){
                for (int i = 0; i < mapDataStructList._mapDetails[enBaseLevel].adjacent.Count; i++){
                    int adjacentIndex = mapDataStructList._mapDetails[enBaseLevel].adjacent[i];
                    if (mapDataStructList._mapDetails[adjacentIndex].status != 2) {
                        if (c == 0 && enAlreadyPlayedThisLevel(adjacentIndex, pBaseHQ, playerCurrent))
                        {
                            enNextMoveTo = adjacentIndex; result[0] = enNextMoveTo; result[1] = enBaseLevel;
                            return result;
                        }
                        else if (c == 1){
                            enNextMoveTo = adjacentIndex; result[0] = enNextMoveTo; result[1] = enBaseLevel;
                            return result;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Scans enemy levels with at least 10 points and attacks from them toward a neighbour within 4
    /// steps of level 0, keeping the closest. The result is returned only when the chosen source
    /// differs from the stored "enMovingFrom".
    /// </summary>
    int[] moveFromAnyHighResourcePoint(int enCurrent, int playerCurrent)
    {
        int pBaseHQ = 0;
        int enMovedFrom = PlayerPrefs.GetInt("enMovingFrom"); int leastHighPNeeds = 10, tempHighPIndex = enCurrent, minSteps = 100;
        int[] result = new int[] { tempHighPIndex, PlayerPrefs.GetInt("enMovingFrom") };
        for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
        {
            // The threshold rises to each qualifying level's points, so later levels must match or
            // beat it: points 12, 11, 15 in index order accept 12, skip 11 and accept 15.
            if (mapDataStructList._mapDetails[i].status == 2 && leastHighPNeeds <= mapDataStructList._mapDetails[i].resourcePoint)
            {
                leastHighPNeeds = mapDataStructList._mapDetails[i].resourcePoint;
                for (int j = 0; j < mapDataStructList._mapDetails[i].adjacent.Count; j++)
                {
                    int adjacentIndex = mapDataStructList._mapDetails[i].adjacent[j];
                    if (mapDataStructList._mapDetails[adjacentIndex].status != 2 && enAlreadyPlayedThisLevel(adjacentIndex, pBaseHQ, playerCurrent))
                    {
                        int nsteps = checkNumberOfMoveNeeds(pBaseHQ, adjacentIndex, 2);
                        if (minSteps > nsteps && nsteps <= 4){
                            tempHighPIndex = adjacentIndex; minSteps = nsteps; enMovedFrom = i;
                        }
                    }
                }
            }
        }
        if (tempHighPIndex != enCurrent && enMovedFrom != PlayerPrefs.GetInt("enMovingFrom"))
        {
            result[0] = tempHighPIndex; result[1] = enMovedFrom;
        }
        return result;
    }

    /// <summary>
    /// Records the source of the enemy's move, which updateEn later reads to transfer points, and
    /// maps each of the three base levels to its stored "EnemeBaseLevel" value.
    /// </summary>
    void enMove(int old)
    {
        PlayerPrefs.SetInt("enMovingFrom", old);
        if (old == 6)
            PlayerPrefs.SetInt("EnemeBaseLevel", 1);
        if (old == 21)
            PlayerPrefs.SetInt("EnemeBaseLevel", 0);
        if (old == 17)
            PlayerPrefs.SetInt("EnemeBaseLevel", 2);
    }

    /// <summary>
    /// Attacks from any enemy level holding at least minRePoints toward a neighbour it does not
    /// hold. A target must be no farther from level 0 than its source, and the candidate with the
    /// fewest steps to level 0 wins, the first one found on ties. result[1] carries the source
    /// level.
    /// </summary>
    int[] enNormalMoveWithMinRePoints(int minRePoints, int enCurrent, int playerCurrent )
    {
        int successfullAttMinSteps = 100;
        int pBaseHQ = 0; // Atk zero base pBaseHQ, free def any where, bcz EN HAving high Resource point
        int tempHighPIndex = enCurrent;
        int[] result = new int[] { tempHighPIndex, PlayerPrefs.GetInt("enMovingFrom") };

        for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
        {
            if (mapDataStructList._mapDetails[i].status == 2 && mapDataStructList._mapDetails[i].resourcePoint >= minRePoints)
            {
                int stepstoPBaseHQ = checkNumberOfMoveNeeds(pBaseHQ, i, 2);                
                for(int j = 0; j < mapDataStructList._mapDetails[i].adjacent.Count; j++)
                {
                    int adjacentIndex = mapDataStructList._mapDetails[i].adjacent[j];
                    if(mapDataStructList._mapDetails[adjacentIndex].status != 2)
                    {
                        int nsteps = checkNumberOfMoveNeeds(pBaseHQ, adjacentIndex, 2);
                        if (nsteps <= stepstoPBaseHQ && successfullAttMinSteps > nsteps && enAlreadyPlayedThisLevel(adjacentIndex, pBaseHQ, playerCurrent)){
                            tempHighPIndex = adjacentIndex; successfullAttMinSteps = nsteps; result[0] = tempHighPIndex; result[1] = i;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Tries the enemy strategies in priority order: base defence, then a strong attack from 10
    /// points, then a high-resource attack, then an attack from 2 points. Each later rule runs only
    /// while the result still equals enCurrent, meaning no move has been chosen yet.
    /// </summary>
    int playForEnAsAI(int enCurrent, int playerCurrent)
    {
        int enMovedFrom = PlayerPrefs.GetInt("enMovingFrom");
        int result = enCurrent;
        int[] isBaseAtt = whenPlayerReachingEnBase(enCurrent, playerCurrent);
        result = isBaseAtt[0];  enMovedFrom = isBaseAtt[1];
        if (result == enCurrent)
        {
            int[] tNextMove = enNormalMoveWithMinRePoints(10, enCurrent, playerCurrent);
            result = tNextMove[0];  enMovedFrom = tNextMove[1];
        }
        if (result == enCurrent)
        {
            int[] destineds = moveFromAnyHighResourcePoint(enCurrent, playerCurrent);
            result = destineds[0]; enMovedFrom = destineds[1];
        }
        if (result == enCurrent)
        {
            int[] tNextMove = enNormalMoveWithMinRePoints(2, enCurrent, playerCurrent);
            result = tNextMove[0]; enMovedFrom = tNextMove[1];
        }
        // The move source is stored only when a move was chosen, so "enMovingFrom" stays valid for
        // updateEn and the fight setup in enAiCalled.
        if (result != enCurrent)
            enMove(enMovedFrom);
        return result;
    }

    int getEnNextMove(int enCurrent, int playerCurrent)
    {
        int enTarget = checkEnTarget(enCurrent, playerCurrent);
        // The destination comes from playForEnAsAI alone.
        int destination = playForEnAsAI(enCurrent, playerCurrent);
        return destination;
    }

    /// <summary>
    /// Keeps the stored "enemyLastWon" and the in-memory enAICurrent in step.
    /// </summary>
    void setEnLastPlayerPrefs(int newValue)
    {
        PlayerPrefs.SetInt("enemyLastWon", newValue);
        enAICurrent = newValue;
    }

    /// <summary>
    /// On the enemy's first arrival at a level, that level is flagged enReached and the played
    /// count is incremented. With a stored count of 0, every first arrival adds one point to the
    /// enemy base and saves 0 again.
    /// </summary>
    void reinforcement(int newLast)
    {
        if (mapDataStructList._mapDetails[newLast].enReached == 0)
        {
            mapDataStructList._mapDetails[newLast].enReached = 1;
            int enPlayed = PlayerPrefs.GetInt("enPlayed");
                enPlayed++;
            if(enPlayed >=1 && enBaseLevel < mapDataStructList._mapDetails.Length) {
                int currentP = mapDataStructList._mapDetails[enBaseLevel].resourcePoint;
                mapDataStructList._mapDetails[enBaseLevel].resourcePoint = currentP + 1;
                enPlayed = 0;
            }
            PlayerPrefs.SetInt("enPlayed", enPlayed);
        }
    }

    /// <summary>
    /// Moves reduseBy percent of oldLast's points to newLast, truncated to whole points: 50 points
    /// at 60% moves 30, leaving 20. With justReduse, newLast is set to 0 instead, but oldLast still
    /// loses the same amount.
    /// </summary>
    void transferPoints(int newLast, int oldLast, float reduseBy, bool justReduse)
    {
        float thisCurrentRPs = mapDataStructList._mapDetails[oldLast].resourcePoint;
        float transferThis = (reduseBy / 100f) * thisCurrentRPs;
        if (justReduse)
        {
            mapDataStructList._mapDetails[newLast].resourcePoint = 0; //***  Reseting current enemy levels resource points on losing this battle
        }
        else
        {
            mapDataStructList._mapDetails[newLast].resourcePoint = mapDataStructList._mapDetails[newLast].resourcePoint + (int)transferThis;
        }
        mapDataStructList._mapDetails[oldLast].resourcePoint = mapDataStructList._mapDetails[oldLast].resourcePoint - (int)transferThis;        
    }
    /// <summary>
    /// Gives tempEnMove to the enemy. Its enWonAt becomes the source's value plus one, which
    /// continues the enemy's capture order, and 60% of the source's points move with it.
    /// </summary>
    void updateEn(int tempEnMove){
        if (tempEnMove < mapDataStructList._mapDetails.Length)
        {
            int oldLast = PlayerPrefs.GetInt("enMovingFrom");
            int eleComingFrom = mapDataStructList._mapDetails[oldLast].enWonAt;
            mapDataStructList._mapDetails[tempEnMove].enWonAt = eleComingFrom + 1;
            setEnLastPlayerPrefs(tempEnMove);
            transferPoints(tempEnMove, oldLast, 60f, false);
            mapDataStructList._mapDetails[tempEnMove].status = 2;
        }
    }
    /// <summary>
    /// Runs one enemy turn and returns {code, level}. Code 0 means either no move or an uncontested
    /// capture, in which case level is the new position. Code 1 means the enemy attacks a player
    /// level, which sets up a fight for the player to defend.
    /// </summary>
    int[] enAiCalled(int enCurrent, int playerCurrent)
    {
        int[] returnResult = new int[] { 0, enCurrent };
        int tempEnMove = getEnNextMove(enCurrent, playerCurrent);
        if(enCurrent == tempEnMove) {

        }
        else if (playerCurrent == tempEnMove || (tempEnMove < mapDataStructList._mapDetails.Length && mapDataStructList._mapDetails[tempEnMove].status == 1))
        {
            returnResult[0] = 1; returnResult[1] = tempEnMove;
            PlayerPrefs.SetInt("fightLvl", tempEnMove);
            PlayerPrefs.SetInt("turnOfPlay", 1);
            PlayerPrefs.SetInt("FightPlay", 1);
            // The defence fight's point value is 60% of the source level's points, rounded by
            // Convert.ToInt32: 25 points gives 15.
            int oldLast = PlayerPrefs.GetInt("enMovingFrom");
            float remianPoints = 60f;
            float mCurrentP = mapDataStructList._mapDetails[oldLast].resourcePoint;
            float justRPs = (remianPoints / 100f) * mCurrentP;
            PlayerPrefs.SetInt("LevelResourcePoint", System.Convert.ToInt32(justRPs));            
            // Flagging the level lets enAlreadyPlayedThisLevel skip it on later turns until
            // resetEnStatusOnChangeRoute clears the flag.
            mapDataStructList._mapDetails[tempEnMove].lastIsFight = 1; // ** en is playing on playerbase        
        }
        else if(tempEnMove < mapDataStructList._mapDetails.Length)
        {
            updateEn(tempEnMove);
            enCurrent = tempEnMove;
            returnResult[1] = tempEnMove;            
        }
        return returnResult;
    }
    /// <summary>
    /// Returns the most recent capture. For who 0, it is the player level with the highest wonAt,
    /// with ties keeping the lower index and level 0 as the default. For who 1, it is the enemy
    /// level with the highest enWonAt, with ties going to the higher index and enBaseLevel as the
    /// default. Levels with an order of -1 are never picked.
    /// </summary>
    int getLastLevelPlayed(int who)
    {
        int wonAt = 0, result = 0;
        if (who == 0)
        {
            for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
            {
                if (mapDataStructList._mapDetails[i].status == 1 && wonAt < mapDataStructList._mapDetails[i].wonAt)
                {
                    result = i; wonAt = mapDataStructList._mapDetails[i].wonAt;
                }
            }
        }
        else if (who == 1)
        {
            result = enBaseLevel;
            for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
            {
                if (mapDataStructList._mapDetails[i].status == 2 && wonAt <= mapDataStructList._mapDetails[i].enWonAt)
                {
                    result = i; wonAt = mapDataStructList._mapDetails[i].enWonAt;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Removes a level the player just took from the enemy's capture order and closes the gap.
    /// Enemy orders 0, 1, 2, 3 with the order-1 level lost become 0, 1, 2, and the lost level gets
    /// -1.
    /// </summary>
    void resetEnWithPlayerWon(int playerLastWon)
    {
        if (mapDataStructList._mapDetails[playerLastWon].status == 2)
        {
            int enLostAt = mapDataStructList._mapDetails[playerLastWon].enWonAt;
            for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
            {
                if (playerLastWon == i && mapDataStructList._mapDetails[i].status == 2) {
                    mapDataStructList._mapDetails[playerLastWon].enWonAt = -1;
                }
                else if (playerLastWon != i && mapDataStructList._mapDetails[i].status == 2 && mapDataStructList._mapDetails[i].enWonAt > enLostAt && mapDataStructList._mapDetails[i].enWonAt > 0)
                {                    
                    mapDataStructList._mapDetails[i].enWonAt = mapDataStructList._mapDetails[i].enWonAt - 1;
                }
            }
        }

        // If the enemy's current position was the lost level, it falls back to its latest
        // remaining capture.
        int tempEnMove = enAICurrent;
        if (tempEnMove == playerLastWon) {
            int lstPly = getLastLevelPlayed(1);
            tempEnMove = lstPly;
            setEnLastPlayerPrefs(tempEnMove);
        }
    }

    /// <summary>
    /// Moves the player to a level already owned by swapping wonAt values with the last level won,
    /// so getLastLevelPlayed(0) now returns the selected level. The refresh it triggers runs the
    /// enemy turn as usual.
    /// </summary>
    void moveToAnyAlreadyWon(int lvlSelected)
    {
        int lastWon = PlayerPrefs.GetInt("lastLvlWon");

        if (lvlSelected < mapDataStructList._mapDetails.Length && lastWon < mapDataStructList._mapDetails.Length)
        {
            // moveAction 1 stops the refresh from treating the status-0 result below as a lost
            // battle, and setLevelByStatus sets it back to 0.
            PlayerPrefs.SetInt("moveAction", 1);
            int tempWonAt = mapDataStructList._mapDetails[lastWon].wonAt;
            mapDataStructList._mapDetails[lastWon].wonAt = mapDataStructList._mapDetails[lvlSelected].wonAt;
            mapDataStructList._mapDetails[lvlSelected].wonAt = tempWonAt;
            PlayerPrefs.SetInt("lastLvlWon", lvlSelected);
            PlayerPrefs.SetInt("lastLvlStatus", 0);
        }
        mapDataScript.saveMapDetails(1, mapDataStructList);
        getMapDetails(false);
    }

    /// <summary>
    /// Applies a battle result to the level in levelSelected and returns the player's current
    /// level. A win (status 1) gives the level the next player capture order, takes it from the
    /// enemy and zeroes its points. A loss (status 0) on a held level, when not a move, removes it
    /// from the player's order.
    /// </summary>
    int updatePlayer(int levelSelected, int status, int lastLvlWon) {
        if (levelSelected < mapDataStructList._mapDetails.Length)
        {
            int lstPly = getLastLevelPlayed(0);
            if (status == 1)
            {
                // Level 0 is processed even when already owned, so winning a defence of the
                // starting level still updates the orders.
                if (mapDataStructList._mapDetails[levelSelected].status != 1 || levelSelected == 0)
                {                    
                    // The new order is one past the latest capture: if the latest has wonAt 4,
                    // this level gets 5.
                    int tempWonAt = mapDataStructList._mapDetails[lstPly].wonAt;
                    mapDataStructList._mapDetails[levelSelected].wonAt = tempWonAt + 1;
                    resetEnWithPlayerWon(levelSelected);   // *Resting all enemy Levels as winwon                 
                    mapDataStructList._mapDetails[levelSelected].status = 1;
                    if (rPoints.Length > levelSelected)
                        rPoints[levelSelected].gameObject.SetActive(false);
                    mapDataStructList._mapDetails[levelSelected].resourcePoint = 0; // ***** Reseting current player levels resource points             

                    PlayerPrefs.SetInt("lastLvlWon", levelSelected);
                    lastLvlWon = levelSelected;
                    int turnFight = PlayerPrefs.GetInt("turnOfPlay");

                    // After a successful defence, the enemy is barred from re-targeting this
                    // level: "enLostLevel" and lastIsFight both point at it.
                    if (turnFight == 1) // if EN is playing on player base
                    {
                        PlayerPrefs.SetInt("enLostLevel", lastLvlWon);
                        mapDataStructList._mapDetails[levelSelected].lastIsFight = 1;
                    }
                }
            }
            if (status == 0 && mapDataStructList._mapDetails[levelSelected].status == 1 && PlayerPrefs.GetInt("moveAction") == 0)
            { // lost
                int tempWonAt = mapDataStructList._mapDetails[levelSelected].wonAt;
                // Same gap-closing as resetEnWithPlayerWon: player orders above the lost level
                // drop by one, and the lost level gets -1.
                for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
                {
                    if (levelSelected == i && mapDataStructList._mapDetails[i].status == 1) {
                        mapDataStructList._mapDetails[levelSelected].wonAt = -1;
                    }
                    else if(levelSelected != i && mapDataStructList._mapDetails[i].status == 1 && mapDataStructList._mapDetails[i].wonAt > tempWonAt && mapDataStructList._mapDetails[i].wonAt > 0)
                    {                        
                        mapDataStructList._mapDetails[i].wonAt = mapDataStructList._mapDetails[i].wonAt - 1;
                    }
                }
                int xlstPly = getLastLevelPlayed(0);
                lastLvlWon = xlstPly;
                PlayerPrefs.SetInt("lastLvlWon", lastLvlWon);
                int turnFight = PlayerPrefs.GetInt("turnOfPlay");

                // A lost defence hands the level to the enemy through updateEn, which also sets
                // its status to 2.
                if (turnFight == 1) // if EN is playing on player base
                {
                    mapDataStructList._mapDetails[levelSelected].lastIsFight = 0;
                    updateEn(levelSelected);
                }
            }
        }
        return lastLvlWon;
    }
    
    /// <summary>
    /// Main refresh, started by name so getMapDetails can stop a running one first. A
    /// "lastLvlStatus" of 100 means no pending result: it is written once the result is applied, so
    /// a later refresh does not apply the result twice.
    /// </summary>
    IEnumerator setLevelByStatus()
    {
        resetMapImages();
        int lastLvlWon = PlayerPrefs.GetInt("lastLvlWon");
        int lastLvlStatus = PlayerPrefs.GetInt("lastLvlStatus");        
        int lastPlayed = PlayerPrefs.GetInt("levelSelected"); // which is also the index
        int enLastWon = PlayerPrefs.GetInt("enemyLastWon");
        int turnOfPlay = PlayerPrefs.GetInt("turnOfPlay");
        enAICurrent = enLastWon;        
        // enAction defaults to code 100, meaning no enemy attack, which leads to the normal
        // playable-level display.
        int enProgessed = 0; int lastEnLevel = mapDataStructList._mapDetails.Length - 1; int enCanPlay = 1; int[] enAction = new int[2] { 100, enLastWon };
        if (lastPlayed < mapDataStructList._mapDetails.Length && lastLvlStatus != 100) {                      
            lastLvlWon = updatePlayer(lastPlayed, lastLvlStatus, lastLvlWon);
            enLastWon = enAICurrent;
            lastEnLevel = enLastWon;            
            // After the player's turn the enemy acts. After an enemy attack turn, only the turn
            // flag is reset, so the enemy does not act twice in a row.
            if (turnOfPlay == 0){ ///1. check playable lvls for both (if both could play next lvl) |||| If player win 2.check if playes level and next opponent level is adjacent, oterwise call AI                                                                
                enAction = enAiCalled(enLastWon, lastLvlWon);
                lastLvlWon = PlayerPrefs.GetInt("lastLvlWon");
                if (enAction[0] == 0) {
                    enProgessed = 1; enLastWon = enAction[1];                    
                }
                else if (enAction[0] == 3) { // no path to player          
                }
            }
            else
                PlayerPrefs.SetInt("turnOfPlay", 0);
            mapDataScript.saveMapDetails(1, mapDataStructList);
        }
        else if(lastLvlStatus == 100 && turnOfPlay == 1) {
            enAction[0] = 1;            
            enAction[1] = PlayerPrefs.GetInt("fightLvl");
        }
        
        PlayerPrefs.SetInt("lastLvlStatus", 100);
        PlayerPrefs.SetInt("moveAction", 0);
        for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
        {
            if (mapDataStructList._mapDetails[i].status == 1) {
                levelImages[i].color = new Color32(0, 255, 33, 255);
            }
            else if (mapDataStructList._mapDetails[i].status == 2)
            {
                // The enemy's newly captured level is skipped here, so its colour and icon appear
                // only after the move animation below.
                if ((enProgessed == 1 && enLastWon != i) || enProgessed == 0)
                {
                    levelImages[i].color = new Color32(255, 0, 0, 255);
                    showEnIconAtIndex(i, 0);
                }
            }
        }

        if (enProgessed == 1 && mapDataStructList._mapDetails[enBaseLevel].status != 1) // No need to show if player has won
        {
            // Animation: a 1-second pause, then an arrow whose source comes from "enMovingFrom"
            // inside setArrowsToPlayableLvls, then the level is coloured red and its territory
            // shown for 2 seconds, before the icon appears and the arrow hides.
            yield return waitTime1;
            setArrowsToPlayableLvls(1, lastEnLevel, enLastWon, 0);
            levelImages[enLastWon].color = new Color32(255, 0, 0, 255);
            territoryImgs[enLastWon].enabled = true;           
            yield return waitTime0;
            territoryImgs[enLastWon].enabled = false;
            showEnIconAtIndex(enLastWon, 0);
            enArrows[0].gameObject.SetActive(false);
        }        
        if (enAction[0] == 1)
        {
            showNextLevelNeedToPlay(enAction[1], 2);
        }
        else            
            showNextLevelNeedToPlay(lastLvlWon, enCanPlay);

        showEnRPoints();
        // The campaign ends when the enemy holds level 0 or the player holds the enemy base; the
        // panel text depends on which side holds the base.
        if (lastLvlWon == -1 || mapDataStructList._mapDetails[0].status == 2 || mapDataStructList._mapDetails[enBaseLevel].status == 1)
        {
            objectsForLvl[1].SetActive(true);
            if (mapDataStructList._mapDetails[enBaseLevel].status == 1)
                textsInMap[0].text = "Campaign Won";
            else
                textsInMap[0].text = "Campaign Fails";
        }
    }

    /// <summary>
    /// Makes the three bases enemy-held with 50 points, capture order 0 and the reached flag set,
    /// then marks levels 21 and 6 with isBose 2 and 1; level 17 keeps its stored isBose.
    /// </summary>
    void setEnBases()
    {
        for(int i = 0; i < enBases.Length; i++)
        {
            mapDataStructList._mapDetails[enBases[i]].status = 2;
            mapDataStructList._mapDetails[enBases[i]].enWonAt = 0;
            mapDataStructList._mapDetails[enBases[i]].resourcePoint = 50;
            mapDataStructList._mapDetails[enBases[i]].enReached = 1;
        }
        mapDataStructList._mapDetails[21].isBose = 2;
        mapDataStructList._mapDetails[6].isBose = 1;
    }

    /// <summary>
    /// Resets every level to unowned with no points or capture order and copies its adjacency list,
    /// one array per level from MapLvlAdjacent. The player starts on level 0 with wonAt 0, the
    /// enemy bases are set up, and the result is saved to slot 1.
    /// </summary>
    void mapInit()
    {
        MapLvlAdjacent mla = new MapLvlAdjacent();
        List<int[]> adToLevels = mla.getAdjacentValue();

        for (int i = 0; i < mapDataStructList._mapDetails.Length; i++)
        {
            mapDataStructList._mapDetails[i].status = 0;
            mapDataStructList._mapDetails[i].wonAt = -1;
            mapDataStructList._mapDetails[i].enWonAt = -1;
            mapDataStructList._mapDetails[i].lastIsFight = 0;
            mapDataStructList._mapDetails[i].resourcePoint = 0;
            mapDataStructList._mapDetails[i].enReached = 0;
            List<int> tempadjacent = new List<int>();
            for (int j = 0; j < adToLevels[i].Length; j++) {
                tempadjacent.Add(adToLevels[i][j]);
            }
            mapDataStructList._mapDetails[i].adjacent = tempadjacent;
        }
        mapDataStructList._mapDetails[0].status = 1;
        mapDataStructList._mapDetails[0].wonAt = 0;
        setEnBases();
        // These enemy position values are overwritten by setEnLastWonOnFirst a few lines below.
        PlayerPrefs.SetInt("enemyLastWon", enBaseLevel);
        PlayerPrefs.SetInt("enLostLevel", 100);
        PlayerPrefs.SetInt("enMovingFrom", 17);
        PlayerPrefs.SetInt("enProgressCount", 0);
        setEnLastWonOnFirst();
        // 100 means there is no pending result, so the first refresh only draws the map.
        PlayerPrefs.SetInt("lastLvlStatus", 100);
        PlayerPrefs.SetInt("lastLvlWon", 0);
        PlayerPrefs.SetInt("turnOfPlay", 0);
        PlayerPrefs.SetInt("moveAction", 0);
        mapDataScript.saveMapDetails(1, mapDataStructList);
    }

    /// <summary>
    /// Stores the chosen level's points for the coming fight, but only on the player's turn; during
    /// a defence turn the value set in enAiCalled is kept.
    /// </summary>
    public void getLevelDetails(int levelNo) {
        if (PlayerPrefs.GetInt("turnOfPlay") == 0) { /// Some one elses turn to play
            PlayerPrefs.SetInt("LevelResourcePoint", mapDataStructList._mapDetails[levelNo].resourcePoint);
        }
     }

    /// <summary>
    /// Loads the saved map and reinitialises it on first run, when deleteAfterBool is set, or when
    /// reset is true. It then restarts the refresh coroutine so two refreshes never overlap.
    /// </summary>
    public void getMapDetails(bool reset) {
        if (mapDataScript == null)
            mapDataScript = objectsForLvl[0].GetComponent<GameData>();
        mapDataStructList = mapDataScript.LoadMap();
        if (deleteAfterBool)
            PlayerPrefs.SetInt("isZwarFirstTime", 1);
        if (PlayerPrefs.GetInt("isZwarFirstTime") == 1 || reset)
        {
            // Setting the flag to 2 makes later loads skip mapInit unless reset or deleteAfterBool
            // asks for it again.
            PlayerPrefs.SetInt("isZwarFirstTime", 2);
            mapInit();
            objectsForLvl[1].SetActive(false);
        }
        if (!openAllLevels){
            StopCoroutine("setLevelByStatus");
            StartCoroutine("setLevelByStatus");
        }else{
            for (int i = 0; i < btns.Length; i++)
                btns[i].interactable = true;
        }
    }

    /// <summary>
    /// Records a battle result, with action 0 as a loss and 1 as a win, then refreshes so
    /// setLevelByStatus applies it; other actions do nothing.
    /// </summary>
    public void checkMapByBtn(int action)
    {
        if(action == 0)
        {
            PlayerPrefs.SetInt("lastLvlStatus", 0);
            getMapDetails(false);
        }
        else if(action == 1)
        {
            PlayerPrefs.SetInt("lastLvlStatus", 1);
            getMapDetails(false);
        }
    }

    /// <summary>
    /// Hides the pulse image, and when showOrHide is true and the index is valid, lays it over that
    /// level's image with the same sprite, position and size.
    /// </summary>
    public void changePulses(int index, bool showOrHide)
    {
        imageOne.gameObject.SetActive(false);
        if(levelImages.Length > index && showOrHide == true)
        {
            imageOne.gameObject.SetActive(true);
            imageOne.sprite = levelImages[index].sprite;
            imageOne.rectTransform.position = levelImages[index].rectTransform.position;
            imageOne.rectTransform.sizeDelta = levelImages[index].rectTransform.sizeDelta;
        }
    }

    /// <summary>
    /// Returns the level's status, or 0 for an index past the map. With action 1 on a player-held
    /// level, it also relocates the player there through moveToAnyAlreadyWon.
    /// </summary>
    public int checkSelectedBtnLvlStatus(int action, int index)
    {
        int status = 0;
        if(index < mapDataStructList._mapDetails.Length)
        {
            status = mapDataStructList._mapDetails[index].status;
        }
        if (action == 1 && status == 1)
        {
            moveToAnyAlreadyWon(index);
        }
        return status;
    }
    // Use this for initialization
    void Start() {
        // A stored "ttLevel" of 0 becomes 1; any other value is left unchanged.
        if (PlayerPrefs.GetInt("ttLevel") == 0) {
            PlayerPrefs.SetInt("ttLevel", 1);
        }
    }
}
