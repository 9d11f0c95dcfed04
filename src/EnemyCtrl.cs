using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Ixleria_enemy.AI;

/// <summary>
/// Sits on the object tagged "EnemyCtrl" beside GameCtrl and InitialMovement: spawns the level's
/// waves from CallXML's per-wave counts, gives each enemy its behaviour inside its context and acts
/// them every frame, listens to the enemies' own events, counts kills and tells GameCtrl through
/// enDelegate0 when the level is won (102) or lost (2). Enemy types follow CallXML's options: 0
/// rifleman, 1 grenadier, 2 shield, 3 heavy, 4 trench rider, 5 mud golem, 6 fire man, 7 rat, 8
/// tank, 9 shambler, 10 creeper, 11 leech, 20 pillbox heavy.
/// </summary>
public class EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// function 0 asks whether a squad member holds a slot, 1 sends an option to the input
    /// controller (sendMessageToInPut), 2 re-targets the squad.
    /// </summary>
    public delegate int ENDelegate0(int function, int para0, string str);
    public event ENDelegate0 enDelegate0;
    public delegate void ENDelegate1(Vector3 pointToShow, string tagName, Transform parent, AnimatorStateInfo AnimState, Vector3 dir, int typeOfKill);
    public event ENDelegate1 enDelegate1;
    public delegate void ENDelegate2(Vector3 pointToShow, string tagName, Transform parent, int caliberType);
    public event ENDelegate2 enDelegate2;
    public delegate GameObject ENDelegate3(int index);
    public event ENDelegate3 enDelegate3;
    public delegate Vector3 ENDelegate4(int position);
    public event ENDelegate4 enDelegate4;
    public delegate int[] ENDelegate5(int options);
    public event ENDelegate5 enDelegate5;
    public delegate void ENDelegate6(int option);
    public event ENDelegate6 enDelegate6;
    public delegate void ENDelegate7(int option);
    public event ENDelegate7 enDelegate7;
    public delegate EnData ENDelegate8();
    public event ENDelegate8 enDelegate8;
    public delegate WaveData ENDelegate9();
    public event ENDelegate9 enDelegate9;

    /// <summary>
    /// The nine spawn slots: 0 the centre, 1-4 to the right, 5-8 to the left.
    /// </summary>
    public Transform[] spawnPoint;
    /// <summary>
    /// Where each slot's enemies head for: the trench line in front of the squad.
    /// </summary>
    public Transform[] targetPoint;
    /// <summary>
    /// Indexed by enemy type (CallXML option); index 12 holds the pillbox heavy (option 20).
    /// </summary>
    public GameObject[] enemyPrefab;
    public Transform playerPoint;
    public GameObject starVampirePrefab;
    public GameObject wingedHorrorPrefab;
    public Transform pillarPoint;

    /// <summary>
    /// The wait-for-death flag the bosses read when they wake; no wave names the scene's bosses,
    /// so it stays false.
    /// </summary>
    [HideInInspector]
    public bool isTempWaitValue;
    [HideInInspector]
    public bool IsFindTempPoss;

    private int[] enemyTypes = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 20 };
    private int[] slotOrder = { 0, 1, 5, 2, 6, 3, 7, 4, 8 };
    private List<int[]> countsInWave = new List<int[]>();
    private int totalWaves;
    private int currentWave;
    private int currentLevel;
    private int gameStatus;
    private int killCount;
    private int removedCount;
    private int totalEnemies;
    private int breachCount;
    private int waitCount;
    private bool waveSpawning;
    private int nextSlot;
    private float spawnGap = 1.5f;
    private float waveGap = 3f;
    private Vector3 tempPoss;
    private GameObject emptySquadSlot;
    private InitialMovement initialMovement;

    // One list a kind; an enemy's index in its list is the number in its object name.
    private List<EnemyAIContext> enemyBehaviors = new List<EnemyAIContext>();
    private List<int> enemyKinds = new List<int>();
    private List<int> enemyGrids = new List<int>();
    private List<ZEnAIContext> zEnBehaviors = new List<ZEnAIContext>();
    private List<int> zEnKinds = new List<int>();
    private List<RatAIContext> ratBehaviors = new List<RatAIContext>();
    private List<int> ratGrids = new List<int>();
    private List<BoseAIContext> boseBehaviors = new List<BoseAIContext>();
    private List<GameObject> golemObjs = new List<GameObject>();

    #region Level and waves
    /// <summary>
    /// Reads the level's per-wave counts (CallXML through enDelegate5) and the enemy list, pools
    /// the effects the level needs and starts the first wave.
    /// </summary>
    public void setEnemyInGame(int level)
    {
        currentLevel = level;
        gameStatus = 1;
        currentWave = 0;
        killCount = 0;
        removedCount = 0;
        breachCount = 0;
        waitCount = 0;
        EnmyJsonValue.instance.ProcessEnemyList();
        countsInWave.Clear();
        totalWaves = 0;
        totalEnemies = 0;
        for (int i = 0; i < enemyTypes.Length; i++)
        {
            int[] counts = enDelegate5(enemyTypes[i]);
            if (counts == null)
            {
                counts = new int[0];
            }
            countsInWave.Add(counts);
            if (counts.Length > totalWaves)
            {
                totalWaves = counts.Length;
            }
            for (int w = 0; w < counts.Length; w++)
            {
                totalEnemies += counts[w];
            }
        }
        if (typeInLevel(8))
            enDelegate7(0);
        if (typeInLevel(5))
            enDelegate7(1);
        if (typeInLevel(11))
            enDelegate7(2);
        // The Elder God the scene holds takes the boss values (health, smash damage, speed, range,
        // attack rate); like the bosses made at the pillar, no wave names it, so no wave waits for it.
        ElderGodController elderGod = FindObjectOfType<ElderGodController>();
        if (elderGod != null)
        {
            float[] bossValues = valuesOf(12);
            elderGod.gameValuesSet(new float[] { bossValues[0], bossValues[1], bossValues[3], bossValues[4], bossValues[10] }, false);
        }
        StartCoroutine(spawnWave(0));
    }

    bool typeInLevel(int type)
    {
        int[] counts = countsInWave[System.Array.IndexOf(enemyTypes, type)];
        for (int w = 0; w < counts.Length; w++)
        {
            if (counts[w] > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the wave's enemies one after another, each to the next slot in turn; the wave is over
    /// when every enemy made to be waited for has died or gone through the tunnel.
    /// </summary>
    IEnumerator spawnWave(int wave)
    {
        waveSpawning = true;
        for (int i = 0; i < enemyTypes.Length; i++)
        {
            int count = wave < countsInWave[i].Length ? countsInWave[i][wave] : 0;
            for (int n = 0; n < count && gameStatus == 1; n++)
            {
                int slot = slotOrder[nextSlot % slotOrder.Length];
                nextSlot++;
                spawnEnemy(enemyTypes[i], slot);
                yield return new WaitForSeconds(spawnGap);
            }
        }
        waveSpawning = false;
        checkWaveEnd();
    }

    void checkWaveEnd()
    {
        if (gameStatus != 1 || waveSpawning || waitCount > 0)
            return;
        waveSpawning = true;
        StartCoroutine(nextWave());
    }

    /// <summary>
    /// A pause after the wave's last enemy (his kill is counted meanwhile), then the next wave, or
    /// the level is won after the last one.
    /// </summary>
    IEnumerator nextWave()
    {
        yield return new WaitForSeconds(waveGap);
        if (gameStatus != 1)
            yield break;
        currentWave++;
        if (currentWave >= totalWaves)
        {
            gameStatus = 0;
            enDelegate0(1, 102, string.Empty);
        }
        else
        {
            // The tutorial's grenade-order tip comes with its second wave.
            if (PlayerPrefs.GetInt("GamePlayTut") == 0 && currentWave == 1) enDelegate0(1, 66, string.Empty);
            StartCoroutine(spawnWave(currentWave));
        }
    }

    void levelLost()
    {
        if (gameStatus == 1)
        {
            gameStatus = 0;
            enDelegate0(1, 2, string.Empty);
        }
    }

    /// <summary>
    /// Health, damage, CQC damage, speed, range, clip size, accuracy, grenade range and damages of
    /// the type from the enemy list (EnmyJsonValue).
    /// </summary>
    float[] valuesOf(int type)
    {
        EnmyJsonValue.EnemyDatList data = EnmyJsonValue.instance.enemyData[0];
        for (int i = 0; i < EnmyJsonValue.instance.enemyData.Length; i++)
        {
            if (EnmyJsonValue.instance.enemyData[i].EnemyType == type)
            {
                data = EnmyJsonValue.instance.enemyData[i];
            }
        }
        return new float[] { data.Health, data.Damage, data.CQCDamage, data.Speed, data.Range, data.ClipSize, data.Accuracy,
            data.GrenadeRange, data.GrenadeInnerDamage, data.GrenadeOuterDamage, data.BossAttackRate };
    }

    void setEnemyValues(GameObject obj, float[] values)
    {
        EnemyValues enemyValues = obj.GetComponent<EnemyValues>();
        if (enemyValues != null)
        {
            enemyValues.Health = values[0];
            enemyValues.Damage = values[1];
            enemyValues.MovementSpeed = values[3];
            enemyValues.Range = values[4];
            enemyValues.ClipSize = (int)values[5];
            enemyValues.Accuracy = values[6];
            enemyValues.GrenadeRange = values[7];
            enemyValues.GrenadeDamage = values[8];
            enemyValues.BoseAttackRate = (int)values[10];
        }
    }

    GameObject prefabOf(int type)
    {
        return enemyPrefab[type == 20 ? 12 : type];
    }
    #endregion

    #region Spawning
    void spawnEnemy(int type, int slot)
    {
        float[] values = valuesOf(type);
        if (type == 9 || type == 10)
        {
            spawnZEn(type, slot, values);
        }
        else if (type == 7)
        {
            spawnRat(slot, values);
        }
        else if (type == 8)
        {
            spawnBose(slot, values);
        }
        else if (type == 5 || type == 11)
        {
            spawnGolem(type, slot, values);
        }
        else
        {
            spawnSoldier(type, slot, values);
        }
    }

    /// <summary>
    /// A pooled soldier of the type that is out of play, else a new one; he rides his slot's
    /// carrier (InitialMovement) and walks on when it lets him go.
    /// </summary>
    void spawnSoldier(int type, int slot, float[] values)
    {
        int index = -1;
        for (int i = 0; i < enemyBehaviors.Count; i++)
        {
            if (enemyKinds[i] == type && !enemyBehaviors[i].GetEnemyObj().activeSelf && enemyGrids[i] == -1)
            {
                index = i;
                break;
            }
        }
        int eventType = type == 20 ? 3 : type;
        if (index == -1)
        {
            GameObject obj = Instantiate(prefabOf(type));
            index = enemyBehaviors.Count;
            obj.name = "Fighter" + index;
            setEnemyValues(obj, values);
            EnemyEvent eventScript = obj.GetComponent<EnemyEvent>();
            eventScript.enEventDelegate0 += enemyDiedWithAnim;
            eventScript.enEventDelegate1 += callFromEnemy;
            eventScript.enEventDelegate2 += showEffectFromEnemy;
            eventScript.enEventDelegate3 += CheckWaitForEnemyCount;
            enemyBehaviors.Add(new EnemyAIContext(new EnemyBehavior(obj, playerPoint, eventType, values, currentLevel)));
            enemyKinds.Add(type);
            enemyGrids.Add(slot);
        }
        enemyGrids[index] = slot;
        waitCount++;
        GameObject enemyObj = enemyBehaviors[index].GetEnemyObj();
        bool isSpecial = Application.loadedLevelName == "Special_FrenchTown";
        enemyBehaviors[index].EnemyTarget(targetPoint[slot], spawnPoint[slot].position, true, 1, slot, 1, isSpecial, targetPoint[slot], true);
        if (initialMovement == null)
        {
            initialMovement = GetComponent<InitialMovement>();
        }
        initialMovement.enemyMoveWithParent(currentLevel, enemyObj, type == 3 || type == 20, spawnPoint[slot].position, slot, index);
        // No carrier for the slot: he walks from the spawn point himself.
        if (enemyObj.activeSelf && enemyObj.transform.parent == null)
        {
            enemyBehaviors[index].EnemyStatus(1, 10, 0);
        }
    }

    void spawnZEn(int type, int slot, float[] values)
    {
        GameObject obj = Instantiate(prefabOf(type));
        int index = zEnBehaviors.Count;
        obj.name = (type == 10 ? "creeper" : "shambler") + index;
        setEnemyValues(obj, values);
        obj.transform.position = spawnPoint[slot].position;
        ZEnEvent eventScript = obj.GetComponent<ZEnEvent>();
        eventScript.zEnEventDelegate0 += enemyDiedWithAnim;
        eventScript.zEnEventDelegate1 += callFromZEn;
        eventScript.zEnEventDelegate2 += showEffectFromEnemy;
        eventScript.zEnEventDelegate3 += CheckWaitForEnemyCount;
        ZEnAIContext context = new ZEnAIContext(new ZEnBehavior(Time.time, obj, null, null, targetPoint[slot], type, values));
        zEnBehaviors.Add(context);
        zEnKinds.Add(type);
        waitCount++;
        context.zEnTarget(targetPoint[slot], spawnPoint[slot].position, true, 1, slot, 0, true);
    }

    /// <summary>
    /// Rats run at the squad member of their slot and are not waited for; their name number is
    /// the squad slot they attack.
    /// </summary>
    void spawnRat(int slot, float[] values)
    {
        GameObject squadObj = getSquadObjByIndex(slot);
        if (!squadObj.activeSelf)
            return;
        GameObject obj = Instantiate(prefabOf(7));
        obj.name = "RAT" + ratBehaviors.Count;
        setEnemyValues(obj, values);
        RatAIContext context = new RatAIContext(new RatBehavior(obj, squadObj.transform, 0));
        ratBehaviors.Add(context);
        ratGrids.Add(slot);
        context.RatTarget(squadObj.transform, spawnPoint[slot].position, false, Random.Range(0, 7), slot);
    }

    void spawnBose(int slot, float[] values)
    {
        GameObject obj = Instantiate(prefabOf(8));
        int index = boseBehaviors.Count;
        obj.name = "BOSE" + index;
        setEnemyValues(obj, values);
        obj.transform.position = spawnPoint[slot].position;
        float[] boseValues = { values[0], values[1], values[4], values[3], values[3] };
        BoseAIContext context = new BoseAIContext(new BoseBehavior(obj, targetPoint[slot], 8, boseValues));
        boseBehaviors.Add(context);
        waitCount++;
        context.EnemyTarget(targetPoint[slot], spawnPoint[slot].position, true, 0, spawnPoint[slot].gameObject, true, boseValues, slot);
    }

    void spawnGolem(int type, int slot, float[] values)
    {
        GameObject obj = Instantiate(prefabOf(type));
        obj.name = "BOSE" + golemObjs.Count;
        setEnemyValues(obj, values);
        obj.transform.position = spawnPoint[slot].position;
        golemObjs.Add(obj);
        waitCount++;
        float[] golemValues = { values[0], values[1], values[3], values[4], values[10] };
        // The leech's targets count the squad's slots, two rows of four: lanes 1-8 hold slots 0-7.
        int position = type == 11 && slot > 0 ? slot - 1 : slot;
        obj.GetComponent<MudGolem>().showGolemWith(values[0], position, targetPoint[slot], spawnPoint[slot].gameObject, golemValues, true);
    }

    /// <summary>
    /// The carrier of the slot has taken the enemy: he shows again and rides it.
    /// </summary>
    public void gotSlotToMove(int enemyIndex, int gridIndex)
    {
        if (enemyIndex < 0 || enemyIndex >= enemyBehaviors.Count)
            return;
        GameObject obj = enemyBehaviors[enemyIndex].GetEnemyObj();
        obj.SetActive(true);
        enemyGrids[enemyIndex] = gridIndex;
        enemyBehaviors[enemyIndex].EnemyStatus(1, 10, 1);
        obj.GetComponent<EnemyEvent>().callAnimation(11);
    }

    public IEnumerator createPillarStarvapire()
    {
        yield return new WaitForSeconds(1f);
        createBoss(starVampirePrefab, 12);
    }

    public IEnumerator createPillarWingedHorror()
    {
        yield return new WaitForSeconds(1f);
        createBoss(wingedHorrorPrefab, 12);
    }

    void createBoss(GameObject prefab, int type)
    {
        if (prefab == null || gameStatus != 1)
            return;
        GameObject obj = Instantiate(prefab);
        if (pillarPoint != null)
        {
            obj.transform.position = pillarPoint.position;
        }
        float[] values = valuesOf(type);
        StarVampireController starVampire = obj.GetComponent<StarVampireController>();
        if (starVampire != null)
        {
            starVampire.gameValuesSet(values, isTempWaitValue);
        }
        WingedHorrorController wingedHorror = obj.GetComponent<WingedHorrorController>();
        if (wingedHorror != null)
        {
            wingedHorror.gameValuesSet(values, isTempWaitValue);
        }
    }
    #endregion

    #region Enemy events
    /// <summary>
    /// EnemyEvent's call back: 0 the squad member at a slot, 1 an action of the soldier, 2 the
    /// obstacle in his lane, 3 he is out of play, 4 he reached the tunnel, 5 he came into range.
    /// </summary>
    GameObject callFromEnemy(int functionNo, int index, int action, int status)
    {
        if (functionNo == 0)
        {
            return enDelegate3(index);
        }
        else if (functionNo == 1)
        {
            actionFromEnemy(index, action, status);
        }
        else if (functionNo == 2)
        {
            Vector3 obstacle = enDelegate4(enemyGrids[index]);
            enemyBehaviors[index].DestroyObstacles(obstacle, obstacle == Vector3.zero ? 0 : 1);
        }
        else if (functionNo == 3)
        {
            enemyGrids[index] = -1;
            enemyRemoved();
        }
        else if (functionNo == 4)
        {
            enemyReachedTunnel(index, action);
        }
        else if (functionNo == 5)
        {
            // An enemy in range: the squad looks for targets again; the tutorial shows its wave tip.
            enDelegate0(2, -100, string.Empty);
            if (PlayerPrefs.GetInt("GamePlayTut") == 0)
            {
                enDelegate0(1, 64, string.Empty);
            }
        }
        return null;
    }

    /// <summary>
    /// ZEnEvent's call back: 4 the tunnel, 6 out of play.
    /// </summary>
    GameObject callFromZEn(int functionNo, int index, int action, int status)
    {
        if (functionNo == 4)
        {
            enemyReachedTunnel(index, action);
        }
        else if (functionNo == 6)
        {
            enemyRemoved();
        }
        return null;
    }

    void enemyRemoved()
    {
        removedCount++;
        if (totalEnemies > 0)
        {
            enDelegate0(1, 50, ((float)removedCount / totalEnemies).ToString());
        }
        enDelegate0(2, -100, string.Empty);
    }

    void countKill()
    {
        killCount++;
        enDelegate0(1, 62, string.Empty);
    }

    /// <summary>
    /// A soldier or zombie died in play: the kill counts and his ragdoll shows.
    /// </summary>
    void enemyDiedWithAnim(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir, int typeOfKill)
    {
        countKill();
        diedWithAnim(posDied, AnimState, enemyType, dir, typeOfKill);
    }

    /// <summary>
    /// option 1 a tank, 2 a boss or golem, 3 a rat; the kill counts.
    /// </summary>
    public void killedAtIndex(int index, int enemyType, int option)
    {
        countKill();
        if (option == 1)
        {
            enDelegate2(boseBehaviors.Count > index ? boseBehaviors[index].GetEnemyObj().transform.position : Vector3.zero, "TANKEND", null, 10);
            enemyRemoved();
        }
        else if (option == 2)
        {
            enemyRemoved();
        }
    }

    /// <summary>
    /// The ragdoll or death effect of the enemy type.
    /// </summary>
    public void diedWithAnim(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir, int typeOfKill)
    {
        string tagName = "RagDoll";
        switch (enemyType)
        {
            case 1: tagName = "RagDollWithGrenade"; break;
            case 2: tagName = "RagDollWithShield"; break;
            case 3: tagName = "HeavyRagDoll"; break;
            case 4: tagName = "RiderRagDoll"; break;
            case 6: tagName = "FireManRagDoll"; break;
            case 7: tagName = "ratKill"; break;
            case 9: tagName = "Shambler"; break;
            case 10: tagName = "Creeper"; break;
        }
        if (enemyType == 5 || enemyType == 101)
        {
            enDelegate2(posDied, "GOLEMDEAD", null, 10);
        }
        else if (enemyType == 11)
        {
            enDelegate2(posDied, "LeechDead", null, 10);
        }
        else
        {
            enDelegate1(posDied, tagName, null, AnimState, dir, typeOfKill);
        }
    }

    public void showEffectFromEnemy(Vector3 pointToShow, string tagName, Transform parent, int caliberType)
    {
        enDelegate2(pointToShow, tagName, parent, caliberType);
    }

    public void callOtherEffectsIn(int option)
    {
        enDelegate6(option);
    }

    /// <summary>
    /// action 100 is a rat's (status 2 latched, 1 a bite), action 10 a tank's carrier letting go;
    /// anything else is a soldier's animation event for his behaviour.
    /// </summary>
    public void actionFromEnemy(int index, int action, int status)
    {
        if (action == 100)
        {
            if (index < ratBehaviors.Count)
                ratBehaviors[index].RatStatus(1, action, status);
        }
        else if (action == 10 && status == 0)
        {
            if (index < boseBehaviors.Count)
                boseBehaviors[index].DoBoseAction(1, 10, 0);
        }
        else if (index < enemyBehaviors.Count)
        {
            enemyBehaviors[index].EnemyStatus(status, action, 0);
        }
    }

    public void setRatDetails(int index, int gridIndex, int status, int action)
    {
        if (index < ratGrids.Count)
        {
            ratGrids[index] = status == 1 ? gridIndex : -1;
        }
    }

    public void ChangeRatTragetLocation(int index)
    {
        if (index < ratBehaviors.Count)
        {
            ratBehaviors[index].RatChangePos();
        }
    }

    /// <summary>
    /// option 2: an enemy went through the tunnel. Type 1000 (the centre lane, a tank or a boss)
    /// loses the level at once; any other is a breach, and the third breach loses it.
    /// </summary>
    public void enemyReachedTunnel(int option, int enemyType)
    {
        if (option != 2 || gameStatus != 1)
            return;
        if (enemyType == 1000)
        {
            levelLost();
            return;
        }
        breachCount++;
        enDelegate0(1, 65, breachCount.ToString());
        if (breachCount >= 3)
        {
            levelLost();
        }
    }

    /// <summary>
    /// One enemy that the wave waits for has died or gone through; the last one ends the wave.
    /// </summary>
    public void CheckWaitForEnemyCount()
    {
        waitCount--;
        if (waitCount < 0)
            waitCount = 0;
        checkWaveEnd();
    }

    public void enemyCQCStart(int index)
    {
        if (index < enemyBehaviors.Count)
            enemyBehaviors[index].EnemyCQCCall();
    }

    public void EnemyClimbFn(int index, int value)
    {
        if (index < enemyBehaviors.Count)
            enemyBehaviors[index].EnemyClimfun(value);
    }

    public void EnemyShootFn(int index)
    {
        if (index < enemyBehaviors.Count)
            enemyBehaviors[index].EnemyShootFnCall();
    }

    /// <summary>
    /// Finds the slot whose target point is nearest to the position and sends the soldier there.
    /// </summary>
    public void possCalculate(Vector3 position, int type, int index, int enemyPosNo)
    {
        int nearest = enemyPosNo;
        float best = float.MaxValue;
        for (int i = 0; i < targetPoint.Length; i++)
        {
            float distance = Mathf.Abs(targetPoint[i].position.x - position.x);
            if (distance < best)
            {
                best = distance;
                nearest = i;
            }
        }
        tempPoss = targetPoint[nearest].position;
        IsFindTempPoss = true;
        if (type == 1 && index < enemyBehaviors.Count)
        {
            enemyGrids[index] = nearest;
            enemyBehaviors[index].EnemyTarget(targetPoint[nearest], position, false, 1, nearest, 0, false, null, true);
        }
    }

    /// <summary>
    /// An enemy fell out of the ground (type 0) at this position; it is reported to the log.
    /// </summary>
    public void possShow(Vector3 position, int type)
    {
        tempPoss = position;
        Debug.LogWarning("Enemy position check " + type + " at " + position);
    }
    #endregion

    #region Squad side
    /// <summary>
    /// The squad member at a slot; a slot without one gives an inactive stand-in, never null.
    /// </summary>
    public GameObject getSquadObjByIndex(int index)
    {
        GameObject squadObj = enDelegate3(index);
        if (squadObj == null)
        {
            if (emptySquadSlot == null)
            {
                emptySquadSlot = new GameObject("EmptySquadSlot");
                emptySquadSlot.SetActive(false);
            }
            squadObj = emptySquadSlot;
        }
        return squadObj;
    }

    bool isTargetable(GameObject obj, bool hitFog)
    {
        return obj != null && obj.activeInHierarchy && (hitFog || PlayerPrefs.GetInt("FogLayer") == 0);
    }

    /// <summary>
    /// Every enemy a squad member may shoot at: soldiers, zombies and tanks that are in play and
    /// past the fog.
    /// </summary>
    List<GameObject> targetableEnemies(int grid)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < enemyBehaviors.Count; i++)
        {
            GameObject obj = enemyBehaviors[i].GetEnemyObj();
            if (isTargetable(obj, enemyBehaviors[i].isHitFogLayer()) && (grid < 0 || enemyGrids[i] == grid))
                list.Add(obj);
        }
        if (grid >= 0)
            return list;
        for (int i = 0; i < zEnBehaviors.Count; i++)
        {
            GameObject obj = zEnBehaviors[i].GetZEnObj();
            if (isTargetable(obj, zEnBehaviors[i].isHitFogLayer()))
                list.Add(obj);
        }
        for (int i = 0; i < boseBehaviors.Count; i++)
        {
            GameObject obj = boseBehaviors[i].GetEnemyObj();
            if (isTargetable(obj, true))
                list.Add(obj);
        }
        return list;
    }

    GameObject nearestTo(List<GameObject> list, Vector3 position)
    {
        GameObject nearest = null;
        float best = float.MaxValue;
        foreach (GameObject obj in list)
        {
            float distance = Vector3.Distance(obj.transform.position, position);
            if (distance < best)
            {
                best = distance;
                nearest = obj;
            }
        }
        return nearest;
    }

    /// <summary>
    /// The enemy for the squad member at a slot: one in the same lane, else the one furthest
    /// forward; -1 asks for the one furthest forward. Null when none is in sight.
    /// </summary>
    public GameObject enemyAtSquadPoistion(int squadPoistion, int typeOfSquad)
    {
        if (squadPoistion >= 0)
        {
            List<GameObject> inLane = targetableEnemies(squadPoistion);
            if (inLane.Count > 0)
                return inLane[0];
        }
        GameObject front = null;
        foreach (GameObject obj in targetableEnemies(-1))
        {
            if (front == null || obj.transform.position.z < front.transform.position.z)
                front = obj;
        }
        return front;
    }

    /// <summary>
    /// The enemy in sight nearest to the squad member.
    /// </summary>
    public GameObject enemyAtSquadPoistionNew(int squadPoistion, int typeOfSquad, Transform squadTransform)
    {
        if (squadTransform == null)
            return enemyAtSquadPoistion(squadPoistion, typeOfSquad);
        return nearestTo(targetableEnemies(-1), squadTransform.position);
    }

    public GameObject enemyAtSquadPoistionFrench(int squadPoistion, int typeOfSquad)
    {
        return enemyAtSquadPoistion(squadPoistion, typeOfSquad);
    }

    /// <summary>
    /// A squad member fell: every soldier looks for his target again (the nearest squad member
    /// still up, or he charges when none is).
    /// </summary>
    public void oneTargetKilled(int indexOfSquad)
    {
        for (int i = 0; i < enemyBehaviors.Count; i++)
        {
            if (enemyBehaviors[i].GetEnemyObj().activeSelf)
            {
                enemyBehaviors[i].EnemyNewTarget(null, indexOfSquad, false);
            }
        }
    }

    /// <summary>
    /// Stops every enemy where it stands.
    /// </summary>
    public void endOfGame()
    {
        gameStatus = 0;
        StopAllCoroutines();
        for (int i = 0; i < enemyBehaviors.Count; i++)
            enemyBehaviors[i].EnemyStatus(0, 2, 0);
        for (int i = 0; i < zEnBehaviors.Count; i++)
            zEnBehaviors[i].zEnStatus(0, 0, 0);
        for (int i = 0; i < ratBehaviors.Count; i++)
            ratBehaviors[i].RatStatus(0, 0, 0);
        for (int i = 0; i < boseBehaviors.Count; i++)
            boseBehaviors[i].DoBoseAction(0, 20, 0);
        for (int i = 0; i < golemObjs.Count; i++)
            golemObjs[i].GetComponent<MudGolem>().onGameEndMud();
    }
    #endregion

    void Update()
    {
        for (int i = 0; i < enemyBehaviors.Count; i++)
            enemyBehaviors[i].Act();
        for (int i = 0; i < zEnBehaviors.Count; i++)
            zEnBehaviors[i].UpdateEn();
        for (int i = 0; i < ratBehaviors.Count; i++)
            ratBehaviors[i].Act();
        for (int i = 0; i < boseBehaviors.Count; i++)
            boseBehaviors[i].Act();
    }
}
