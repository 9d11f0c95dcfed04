/*
 * Spawns the squadmates of a fight and relays between them and the rest of the game. initSM fills
 * 32 status rows and calls startAfterDelay, which parses the SMOrderList preference and runs
 * MakeSquadMate once per entry. Each of those calls wraps a new SquadBehavior in a SquadAIContext
 * and records in testSquadPos the spawn slot of that creation index. Update calls Act on every
 * context each frame, and the public methods fan orders, targets and health-slider calls out to
 * them. Events from each squadmate's SquadEvent come back through the handlers here and leave
 * through the smDelegate events, which are invoked without null checks.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.SolvaVel.AI;

public class SquadCtrl : MonoBehaviour {

    /// <summary>
    /// Indexed by spawn slot: gives each squadmate's spawn position and the position passed along
    /// with every new target.
    /// </summary>
    public Transform[] spawnPoint;

    /// <summary>
    /// Indexed by spawn slot; the matching entry's GameObject is handed to that squadmate's
    /// SquadBehavior.
    /// </summary>
    public Transform[] EnemyStartPoint;
    public GameObject[] squadPrefab;
    /// <summary>
    /// Indexed by spawn slot. Switched on when a squadmate is made, and off when it dies or when
    /// OffCQCCollider or SquadOffCqcCollider is raised.
    /// </summary>
    public GameObject[] squadCQCCollider;
    /// <summary>
    /// Indexed by spawn slot; enabled only for squadmates carrying a pistol, with its local z set
    /// to the pistol's range minus 1.
    /// </summary>
    public GameObject[] squadPistolCollider;
    /// <summary>
    /// Creation-order counter: the next free index in testSquadPos and the index given to each new
    /// SquadBehavior. startAfterDelay resets it to 0.
    /// </summary>
    private int lastSquadAdded=0;
    /// <summary>
    /// Kept in creation order, so entry i belongs to the squadmate whose spawn slot is
    /// testSquadPos[i].
    /// </summary>
    private List<SquadAIContext> squadBehaviors = new List<SquadAIContext>();
    private int noOfSquad = 32;
   
    [HideInInspector]
    public int SquadCount;                     // to keep count of squadmates .
    private int gameStatus = 1;

    public GameObject targetTo;
    public GameObject playerPoint;
    List<int> squadPoistions = new List<int>();

    /// <summary>
    /// Maps creation index to spawn slot and is sized in startAfterDelay to the number of
    /// order-list entries. Lookups by slot scan it for the matching value.
    /// </summary>
    private int[] testSquadPos;
    /// <summary>
    /// Each row is a 1×5 array indexed by spawn slot: [0,0] is the alive flag, followed by
    /// location, type, target status and target number as detailsOfSquad writes them.
    /// </summary>
    private List<int[,]> SQdetails = new List<int[,]>();  // to hold IsLive and weaponType of all squads.

    /// <summary>
    /// ClipSize through Reloadspeed are scratch fields: getGunDetails and getPistollValue overwrite
    /// them, and MakeSquadMate reads them straight after each call.
    /// </summary>
    private float ClipSize;
    private float Accuracy;
    private float RangeValue;
    private float DamageValue;
    private float ROF;
    private float Reloadspeed;
    /// <summary>
    /// Reset to fixed defaults for each squadmate in MakeSquadMate and replaced by getPistollValue
    /// when that squadmate has a pistol.
    /// </summary>
    private float[] pistolValues;

    public delegate GameObject SMDelegate0(int function, int para0, int para1);
    public delegate void SMDelegate1(Vector3 pointToShow, string tagName, Transform parent, AnimatorStateInfo AnimState, Vector3 dir, int typeOfKill);
    public delegate SquadData SMDelegate2();
    public delegate SubWaveData SubDelegate2();

    public delegate void SMDelegate3(int indexer, float health, int killCount);
    public delegate void SMDelegate4(List<int> sMIndex);
    public delegate GameObject SMDelegate5(int function, int para0, int para1,Transform squadTransform);

    public delegate void SMDelegate8(int type);
    public delegate void SMDelegate9(Vector3 pointToShow, string tagName, Transform parent, int caliberType);
    /// <summary>
    /// smDelegate0 is raised with function 0 to fetch a target (para0 is -1 from takeOrder). It is
    /// raised with function 1 plus a slot or squad number when a squadmate leaves the fight.
    /// </summary>
    public event SMDelegate0 smDelegate0;
    public event SMDelegate1 smDelegate1;
    public event SMDelegate2 smDelegate2;
    public event SubDelegate2 subDelegate2;
    public event SMDelegate3 smDelegate3;
    public event SMDelegate4 smDelegate4;
    public event SMDelegate5 smDelegate5;

    List<int> smSupportObjects = new List<int>();
    public event SMDelegate8 smDelegate8;
    public event SMDelegate9 smDelegate9;
    public delegate void SMDelegate10();
    public event SMDelegate10 smDelegate10;

    /// <summary>
    /// Ends the fight for every squadmate in two steps: status code 4 now, then status code 100
    /// from DelaySquadCall 0.2 seconds later.
    /// </summary>
    public void endOfGameInSM()
    {
        gameStatus = 0;
        for (int i = 0; i < squadBehaviors.Count; i++)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == i) {
                    indexTest = j;
                }
            }
            squadBehaviors[i].squadStatus(0, 4);
        }
        // Invoke finds the method by its name string, so renaming DelaySquadCall stops the second
        // step without any compile error.
        Invoke("DelaySquadCall", 0.2f);
    }
    void DelaySquadCall()
    {
        for (int i = 0; i < squadBehaviors.Count; i++)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == i) {
                    indexTest = j;
                }

            }
            squadBehaviors[i].squadStatus(0, 100);
        }


    }

    private void changeSquadDB(int index, GameObject enemy)
    {
        if (SQdetails[index][0, 0] == 1 && enemy == null)
        {
        }
    } 

    /// <summary>
    /// Subscribed to each squadmate's SquadEvent; passes hit effects on to whoever listens on
    /// smDelegate9.
    /// </summary>
    public void showEffectFromSquad(Vector3 pointToShow, string tagName, Transform parent,int caliberType)
    {
        smDelegate9(pointToShow,tagName,parent,caliberType);
    }

    /// <summary>
    /// For each squadmate, asks smDelegate5 for a target, passing its spawn slot and transform,
    /// then hands the target on with that slot's spawn position. The request is made in every case,
    /// but the target is applied only while AttackMyTarget is 0.
    /// </summary>
    public void setTargetForSquads()
    {
        int squadPoss = 0;
        for (int i = 0; i < squadBehaviors.Count; i++)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == i)
                {
                    indexTest = j;
                }
           
            }
            // Reads testSquadPos[i], so it throws once more squadmates exist than entries in
            // testSquadPos.
            squadPoss = testSquadPos[i];

             GameObject    myTarget = smDelegate5(0, testSquadPos[i], 0,squadBehaviors[i].GetSquadObj().transform);
             int allowToShootPara = 0;
             // No target found makes allowToShootPara 1; a found target leaves it at 0.
             if (myTarget == null)
             {
                 allowToShootPara = 1;
             }
             if (PlayerPrefs.GetInt("AttackMyTarget") == 0)
             {
                 
                 squadBehaviors[i].squadTarget(myTarget, spawnPoint[squadPoss].position, false, allowToShootPara);
             }
        }
    }
    /// <summary>
    /// Squad numbers in creation order. MakeSquadMate appends one per squadmate, and
    /// startAfterDelay sends the finished list through smDelegate4.
    /// </summary>
    List<int> smIndex=new List<int>();
   
    private void sMIndexArrayUpdated()
    {
        smDelegate4(smIndex);
    }
    public void UpdateSMHealthDetails(int indexNeedTo, float health, int killCount)
    {
        smDelegate3(indexNeedTo, health, killCount);
    }

    /// <summary>
    /// Handles requests raised by a squadmate's SquadEvent. Option 2 retargets the whole squad, 3
    /// sends a status change to one squadmate, 4 runs its shotgun routine, and any other option is
    /// sent as a status code. Only option 3 checks indexNeedTo against the number of squadmates.
    /// </summary>
    public void actionFromSquad(int indexNeedTo,int option)
    {
        switch (option)
        {
            case 2:
                setTargetForSquads();
                break;
            case 3:
                int val = indexNeedTo;
                if (indexNeedTo > 0)
                {
                    val = indexNeedTo - 1;
                }
                if (squadBehaviors.Count > indexNeedTo)
                {
              
                    for (int j = 0; j < testSquadPos.Length; j++)
                    {
                        if (testSquadPos[j] == indexNeedTo)
                        {
                            indexTest = j;
                        }
                    }
                    squadBehaviors[indexNeedTo].squadStatus(1, option);
                }
                break;
            case 4:
                    squadBehaviors[indexNeedTo].ShotGunFn();
              
                break;

            default:
                for (int j = 0; j < testSquadPos.Length; j++)
                {
                    if (testSquadPos[j] == indexNeedTo)
                    {
                        indexTest = j;
                    }
               
                }

                squadBehaviors[indexNeedTo].squadStatus(1, option);
                break;
        }


    }

    /// <summary>
    /// Records a squadmate's state in SQdetails and ignores squadIndex values past the row count.
    /// The alive flag is always written, but the other four columns only when status is 1, so
    /// marking a squadmate dead keeps its last location and target. Example: (5, 5, 1, 0, 0, 0)
    /// makes row 5 read [1, 5, 0, 0, 0].
    /// </summary>
    private void detailsOfSquad(int squadIndex, int locationNo, int status, int typeOfSquad, int targetStatus, int targetNo)
    {
        if (SQdetails.Count > squadIndex)
        {
            SQdetails[squadIndex][0, 0] = status;
            if (status == 0)
            {
            }
            else if (status == 1)
            {
                SQdetails[squadIndex][0, 0] = status;
                SQdetails[squadIndex][0, 1] = locationNo;
                SQdetails[squadIndex][0, 2] = typeOfSquad;
                SQdetails[squadIndex][0, 3] = targetStatus;
                SQdetails[squadIndex][0, 4] = targetNo;
            }
        }
    }


    /// <summary>
    /// Subscribes this controller's handlers to the SquadEvent of a newly made squadmate; an object
    /// without that component is left unwired.
    /// </summary>
    private void createDelegateForSMEvent(GameObject smObj)
    {
        SquadEvent smEventScript = smObj.GetComponent<SquadEvent>();

        if (smEventScript != null)
        {
            smEventScript.smEventDelegate0 += squadDiedWithAnim;
            smEventScript.smEventDelegate1 += actionFromSquad;
            smEventScript.smEventDelegate2 += UpdateSMHealthDetails;
            smEventScript.smEventDelegate7 += OffCQCCollider;
            smEventScript.smEventDelegate8 += CallSoundFn;
            smEventScript.smEventDelegate9 += showEffectFromSquad;
            smEventScript.smEventDelegate10 += SquadOffCqcCollider;
            smEventScript.smEventDelegate11 += OnCQCCollider;

        }
    }
    private void CallSoundFn(int type)
    {
        smDelegate8(type);
    }
    /// <summary>
    /// Swaps the Animator's controller for the one named for the gun; gunIndex must lie in the
    /// array's range of 0 to 13. If the Animator or the loaded controller is missing, the prefab's
    /// own controller stays.
    /// </summary>
    private void addGunsToSM(GameObject smObj,int gunIndex)
    {
        string[] gunTypesAnim = {"SquadMateLeeEnfield","SquadMateMP18","SquadMateFarqrHill","SquadMateMauser","WinchesterAnim",
        "SquadMateHowell","SquadMateHoutRoss","SquadMateMosinNagant","SquadMateHelgriegal","SquadMateChauchat","SquadMateBurton",
        "SquadMateBeretta","SquadMateRemmingtion","SquadMateSpringfield" };

        Animator squadMateAnim = smObj.GetComponent<Animator>();
        if (squadMateAnim != null)
        {
            RuntimeAnimatorController commonAnim = Resources.Load("Animators/SmAnimators/" + gunTypesAnim[gunIndex]) as RuntimeAnimatorController;
            if (commonAnim != null)
            {   
                squadMateAnim.runtimeAnimatorController = commonAnim;
            }
        }
    }

    /// <summary>
    /// Builds one squadmate from the stored squad data. It spawns the prefab at its slot, equips
    /// it, wires its events, loads its animator and gun stats, and wraps a new SquadBehavior in a
    /// SquadAIContext. smNo indexes smData, smPoss is the spawn slot, and lastSquadAdded supplies
    /// the creation index.
    /// </summary>
    private void MakeSquadMate(int gunIndex,float armorIndex,float helmetIndex,int smNo,int smPoss,float pistolIndex,float byanonetIndex)
    {
        SquadCount++;                  // to allow how many squadmates alive
        squadCQCCollider[smPoss].SetActive(true);
        int activeSquadPoss=smPoss;
        // Recorded before lastSquadAdded is raised, so the slot sits at the same index the new
        // context gets in squadBehaviors.
        testSquadPos[lastSquadAdded] = smPoss;
        GameObject smObj = Instantiate(squadPrefab[0]);
        SquadWepon smWepon = smObj.GetComponent<SquadWepon>();
        if (smWepon != null)
        {
            smWepon.setGunAndMag(gunIndex,armorIndex,helmetIndex,pistolIndex, byanonetIndex);
        }
        createDelegateForSMEvent(smObj);
        // Example: smPoss 2 places the squadmate at spawnPoint[2], and the next step names it
        // Squad2.
        smObj.transform.position = new Vector3(spawnPoint[smPoss].position.x, spawnPoint[smPoss].position.y, spawnPoint[smPoss].position.z);
        SquadAIContext squadBehaviour;             // to perform squand operations.
        ISquadAI squadAi;
        LineRenderer lineRenderer = smObj.GetComponentInChildren<LineRenderer>();
        AudioSource audioFireSquad = smObj.GetComponentInChildren<AudioSource>();

     
        // squardmate  name
        smObj.name = "Squad" + activeSquadPoss;
        string squadName = null;
        if (gunIndex == 0)         // set name number to squadmate gameobject.
        {
            squadName = smObj.name + "   Lee-Enfield";
        }
        else if (gunIndex == 1)
        {
            squadName = smObj.name + "   MP-18";
        }
        else if (gunIndex == 2)
        {
            squadName = smObj.name + "   Farquhar Hill";
        }
        else if (gunIndex == 3)
        {
            squadName = smObj.name + "   Mauser 13mm AT";
        }
        else if (gunIndex == 4)
        {
            squadName = smObj.name + "   Winchester 1897";
        }
        else if (gunIndex == 5)
        {
            squadName = smObj.name + "   Howell";
        }
        else if (gunIndex == 6)
        {
            squadName = smObj.name + "   Hout Ross";
        }
        else if (gunIndex == 7)
        {
            squadName = smObj.name + "   Mosin Nagant";
        }
        else if (gunIndex == 8)
        {
            squadName = smObj.name + "   Helgriegal";
        }
        else if (gunIndex == 9)
        {
            squadName = smObj.name + "   Chauchat";
        }
        else if (gunIndex == 10)
        {
            squadName = smObj.name + "   Burton";
        }
        else if (gunIndex == 11)
        {
            squadName = smObj.name + "   Beretta";
        }
        else if (gunIndex == 12)
        {
            squadName = smObj.name + "   Remmingtion";
        }
        else if (gunIndex == 13)
        {
            squadName = smObj.name + "   Springfield";
        }
        
        addGunsToSM(smObj, gunIndex);
        // Marks the slot's row alive with the slot as location; the flag is cleared again below if
        // the squadmate has no health.
        detailsOfSquad(smPoss, smPoss, 1, 0, 0, 0);

        float[] smShootFeschers = new float[7] {4, 30, 3, 0, 50, 1, 50};
        getGunDetails(gunIndex);
        // Twelve stats in this order: clip size, accuracy, range, damage, otherValues[4] to [9] of
        // the squad data, rate of fire and reload speed. The array is built before any pistol
        // lookup, so it holds the gun's stats before getPistollValue overwrites the shared fields.
        smShootFeschers = new float[] { ClipSize, Accuracy, RangeValue, DamageValue, smData._iSmDetails[smNo].otherValues[4], smData._iSmDetails[smNo].otherValues[5], smData._iSmDetails[smNo].otherValues[6], smData._iSmDetails[smNo].otherValues[7], smData._iSmDetails[smNo].otherValues[8], smData._iSmDetails[smNo].otherValues[9] ,ROF,Reloadspeed};
        
        float[] itemValues = new float[6];
        // This takes the stored equipItemValues array itself; the code below reads entries 2 to 7,
        // so it needs at least eight.
        itemValues = smData._iSmDetails[smNo].equipItemValues;
        pistolValues = new float[6] { 5, 5, 6,1,1,10 };
        if (itemValues[2] > 0)
        {
            squadName = squadName + "  1";
        }
        else
        {
            squadName = squadName + "  0";
        }
        if (itemValues[3] > 0)
        {
            squadName = squadName + "  1";
        }
        else
        {
            squadName = squadName + "  0";
        }
        if (itemValues[4] > 0)
        {
            squadName = squadName + "  1";
        }
        else
        {
            squadName = squadName + "  0";
        }
        if (itemValues[5] > 0)
        {
            squadName = squadName + "  1";
        }
        else
        {
            squadName = squadName + "  0";
        }
        
        if (itemValues[6] == 1)
        {
            squadName = squadName + "  Luger-08";
        }
        else if (itemValues[6] == 2)
        {
            squadName = squadName + "  Mauser ‘Broom Handle’ 9mm";
        }
        else
        {
            squadName = squadName + "  0";
        }

        if (itemValues[7] > 0)
        {
            squadName = squadName + "  1";
        }
        else
        {
            squadName = squadName + "  0";
        }

        squadName = squadName + "  " + smData._iSmDetails[smNo].otherValues[4].ToString();
        // Only a squadmate with a pistol gets pistol stats and an enabled pistol collider; a
        // pistol range of 12, for example, puts the collider at local z 11.
        if (itemValues[6] > 0 )
        {
            getPistollValue((int)itemValues[6]);
            squadPistolCollider[smPoss].SetActive(true);
            squadPistolCollider[smPoss].transform.localPosition = new Vector3(squadPistolCollider[smPoss].transform.localPosition.x, squadPistolCollider[smPoss].transform.localPosition.y, pistolValues[0]-1);
        }

        // lastSquadAdded is passed before it is raised, so the behaviour receives its own creation
        // index.
        squadAi = new SquadBehavior(gunIndex, smObj, audioFireSquad, lineRenderer, EnemyStartPoint[smPoss].gameObject, playerPoint.transform, smShootFeschers, itemValues, smNo,lastSquadAdded,pistolValues);
        squadBehaviour = new SquadAIContext(squadAi);                        // passing values to squad.
        lastSquadAdded++;
        squadBehaviors.Add (squadBehaviour);

        if (smData._iSmDetails[smNo].otherValues[4] <= 0)            // if squadmate health is 0 or less that squadmate will not give any info to AI.
        {
            // The squadmate stays in squadBehaviors and still gets Act each frame; only its
            // GameObject is turned off and its row's alive flag cleared.
            smObj.SetActive(false);
            detailsOfSquad(smPoss, 0, 0, 0, 0, 0);
        }
        smIndex.Add(smNo);

    }
    /// <summary>
    /// Loads pistol stats into the shared fields and into pistolValues as [range, damage, clip,
    /// reload speed, rate of fire, 10]. pistolIndex 1 reads list entry 0, 4 reads entry 3, and any
    /// other value falls back to entry 0.
    /// </summary>
    private void getPistollValue(int pistolIndex)
    {
        int weaponIndex = 0;
        if (pistolIndex == 1)
        {
            weaponIndex = 0;
        }
        else if (pistolIndex == 4)
        {
            weaponIndex = 3;
        }
        ClipSize = StoreJson.Instance.PistolGunList[weaponIndex].MagCapacityUpgradeValues[0];
        ROF = StoreJson.Instance.PistolGunList[weaponIndex].ROF;
        RangeValue = StoreJson.Instance.PistolGunList[weaponIndex].Range;
        Accuracy = StoreJson.Instance.PistolGunList[weaponIndex].Accuracy;
        DamageValue = StoreJson.Instance.PistolGunList[weaponIndex].Damage;
        Reloadspeed = StoreJson.Instance.PistolGunList[weaponIndex].ReloadSpeed;

        pistolValues = new float[6] { RangeValue, DamageValue, ClipSize, Reloadspeed, ROF, 10 };
    }

    /// <summary>
    /// Maps gunIndex to a stat list and an entry. actualIndex 0 to 4 picks the rifle, submachine
    /// gun, semi-rifle, shotgun or light machine gun list, and gunWeaponIndex picks the entry.
    /// Example: gunIndex 6 reads SemiRifleGunList[2]. A gunIndex past 13 matches no branch and
    /// reads RifleGunList[0].
    /// </summary>
    private void getGunDetails(int gunIndex)
    {
        int gunWeaponIndex = 0;
        int actualIndex = 0;
        // Both 0 and 3 use the rifle list: 3 reads entry 0 and 0 reads entry 1.
        if (gunIndex == 0 || gunIndex == 3)
        {
            if (gunIndex == 3)
            {
                gunWeaponIndex = 0;
            }
            else
            {
                gunWeaponIndex = 1;
            }
            actualIndex = 0;

        }
        else if (gunIndex == 1)
        {
            actualIndex = 1;
            gunWeaponIndex = 0;
        }

        else if (gunIndex == 2)
        {
            actualIndex = 2;
            gunWeaponIndex = 3;
        }
        else if (gunIndex == 4)
        {
            actualIndex = 3;
            gunWeaponIndex = 0;
        }
         else if (gunIndex == 5)
        {
            actualIndex = 2;
            gunWeaponIndex = 0;
        }
         else if (gunIndex == 6)
        {
            actualIndex = 2;
            gunWeaponIndex = 2;
        }
        else if (gunIndex == 7)
        {
            actualIndex = 0;
            gunWeaponIndex = 2;
        }
        else if (gunIndex == 8)
        {
            actualIndex = 1;
            gunWeaponIndex = 1;
        }
        else if (gunIndex == 9)
        {
            actualIndex = 4;
            gunWeaponIndex = 0;
        }
         else if (gunIndex == 10)
        {
            actualIndex = 4;
            gunWeaponIndex = 1;
        }
         else if (gunIndex == 11)
        {
            actualIndex = 1;
            gunWeaponIndex = 2;
        }
         else if (gunIndex == 12)
        {
            actualIndex = 3;
            gunWeaponIndex = 1;
        }
        else if (gunIndex == 13)
        {
            actualIndex = 0;
            gunWeaponIndex = 3;
        }

        switch (actualIndex)
        {
            case 0:
                // Entry 0 of MagCapacityUpgradeValues is taken as the clip size, here and in every
                // other list.
                ClipSize = StoreJson.Instance.RifleGunList[gunWeaponIndex].MagCapacityUpgradeValues[0];
                ROF = StoreJson.Instance.RifleGunList[gunWeaponIndex].ROF;
                RangeValue = StoreJson.Instance.RifleGunList[gunWeaponIndex].Range;
                Accuracy = StoreJson.Instance.RifleGunList[gunWeaponIndex].Accuracy;
                DamageValue = StoreJson.Instance.RifleGunList[gunWeaponIndex].Damage;
                Reloadspeed = StoreJson.Instance.RifleGunList[gunWeaponIndex].ReloadSpeed;
                break;
            case 1:
                ClipSize = StoreJson.Instance.SubMachineGunList[gunWeaponIndex].MagCapacityUpgradeValues[0];
                ROF = StoreJson.Instance.SubMachineGunList[gunWeaponIndex].ROF;
                RangeValue = StoreJson.Instance.SubMachineGunList[gunWeaponIndex].Range;
                Accuracy = StoreJson.Instance.SubMachineGunList[gunWeaponIndex].Accuracy;
                DamageValue = StoreJson.Instance.SubMachineGunList[gunWeaponIndex].Damage;
                Reloadspeed = StoreJson.Instance.SubMachineGunList[gunWeaponIndex].ReloadSpeed;
                break;
            case 2:
                ClipSize = StoreJson.Instance.SemiRifleGunList[gunWeaponIndex].MagCapacityUpgradeValues[0];
                ROF = StoreJson.Instance.SemiRifleGunList[gunWeaponIndex].ROF;
                RangeValue = StoreJson.Instance.SemiRifleGunList[gunWeaponIndex].Range;
                Accuracy = StoreJson.Instance.SemiRifleGunList[gunWeaponIndex].Accuracy;
                DamageValue = StoreJson.Instance.SemiRifleGunList[gunWeaponIndex].Damage;
                Reloadspeed = StoreJson.Instance.SemiRifleGunList[gunWeaponIndex].ReloadSpeed;
                break;
            case 3:
                ClipSize = StoreJson.Instance.ShotGunList[gunWeaponIndex].MagCapacityUpgradeValues[0];
                ROF = StoreJson.Instance.ShotGunList[gunWeaponIndex].ROF;
                RangeValue = StoreJson.Instance.ShotGunList[gunWeaponIndex].Range;
                Accuracy = StoreJson.Instance.ShotGunList[gunWeaponIndex].Accuracy;
                DamageValue = StoreJson.Instance.ShotGunList[gunWeaponIndex].Damage;
                Reloadspeed = StoreJson.Instance.ShotGunList[gunWeaponIndex].ReloadSpeed;
                break;
            case 4:
                ClipSize = StoreJson.Instance.lightMachineGunList[gunWeaponIndex].MagCapacityUpgradeValues[0];
                ROF = StoreJson.Instance.lightMachineGunList[gunWeaponIndex].ROF;
                RangeValue = StoreJson.Instance.lightMachineGunList[gunWeaponIndex].Range;
                Accuracy = StoreJson.Instance.lightMachineGunList[gunWeaponIndex].Accuracy;
                DamageValue = StoreJson.Instance.lightMachineGunList[gunWeaponIndex].Damage;
                Reloadspeed = StoreJson.Instance.lightMachineGunList[gunWeaponIndex].ReloadSpeed;
                break;

            default:
                break;
        }
        
    }

    /// <summary>
    /// Every squadmate acts each frame in creation order, including ones spawned inactive.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < squadBehaviors.Count; i++)
        {
            squadBehaviors[i].Act();
        } 
    }




    /// <summary>
    /// Fetched through smDelegate2 at the start of startAfterDelay; MakeSquadMate reads it, so it
    /// must be set before any squadmate is made.
    /// </summary>
    SquadData smData;
    SubWaveData SubData;
    /// <summary>
    /// Parses the SMOrderList preference. It splits on '-', skips whatever precedes the first '-',
    /// and reads each remaining part as "squad number,spawn slot". Example: "-3,0-7,2" sizes
    /// testSquadPos to 2 and makes squad 3 at slot 0, then squad 7 at slot 2. An empty preference
    /// yields no squadmates.
    /// </summary>
    void startAfterDelay() {
        lastSquadAdded = 0;
        smData=smDelegate2();
        int i = 0;

        float pistolVaue = 0;
        float byanoteValue = 0;
        float armorValue = 0;
        float helmetValue = 0;
        float pistolIndex = 0;

        int smNo = 0;
        int possition = 0;
        string playerSqOrder = PlayerPrefs.GetString("SMOrderList");
        string[] orderList = playerSqOrder.Split('-');
        testSquadPos = new int[orderList.Length - 1];
        for (int j = 1; j < orderList.Length; j++)
        {
            string[] soldierDetails = orderList[j].Split(',');
            i = 0;
            smNo = System.Convert.ToInt32(soldierDetails[0]);
            possition = System.Convert.ToInt32(soldierDetails[1]);

            i = smData._iSmDetails[smNo].currentGunIndex;
            armorValue = smData._iSmDetails[smNo].equipItemValues[2];
            helmetValue = smData._iSmDetails[smNo].equipItemValues[3];
            pistolVaue = smData._iSmDetails[smNo].equipItemValues[6];
            byanoteValue = smData._iSmDetails[smNo].equipItemValues[7];
            // pistolIndex counts squadmates whose equipItemValues[5] is positive. If none are and
            // GamePlayTut is 1, smDelegate10 is raised after the loop.
            if (smData._iSmDetails[smNo].equipItemValues[5] > 0)
            {
                pistolIndex++;
            }
            MakeSquadMate(i, armorValue, helmetValue, smNo, possition, pistolVaue, byanoteValue);
        }
        if (pistolIndex == 0 && PlayerPrefs.GetInt("GamePlayTut") == 1)
        {
            smDelegate10();
        }
        // Sent once all squadmates exist, so listeners get the complete list of squad numbers.
        sMIndexArrayUpdated();
    }
    void startAfterDelayNew()
    {
        SubData = subDelegate2();
    }

    public void OnCQCCollider(int squadIndex,int squadNo)
    {
        squadCQCCollider[squadIndex].SetActive(true);
    }

    /// <summary>
    /// Uses squadIndex for the collider but squadNo for the SQdetails row and the smDelegate0
    /// report.
    /// </summary>
    public void OffCQCCollider(int squadIndex,int squadNo)
    {
        squadCQCCollider[squadIndex].SetActive(false);
        detailsOfSquad(squadNo, 0, 0, 0, 0, 0);
        smDelegate0(1, squadNo, 0);

    }
    public void SquadOffCqcCollider(int squadIndex)
    {
        squadCQCCollider[squadIndex].SetActive(false);
    }

    /// <summary>
    /// Counts a squadmate out and clears its row and collider. Only enemyType 0 reports onward: a
    /// ragdoll effect through smDelegate1 unless killedBy is 100, then smDelegate0 with function 1.
    /// </summary>
    public void squadDiedWithAnim(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir, int killedBy, int squadIndex)
    {
        SquadCount--;
        detailsOfSquad(squadIndex, 0, 0, 0, 0, 0);
        squadCQCCollider[squadIndex].SetActive(false);
        if (enemyType == 0)
        {
            if (killedBy != 100)
            {
                smDelegate1(posDied, "squadRagdoll", null, AnimState, dir, killedBy);
            }
            smDelegate0(1, squadIndex, 0);
        }
    }
    /// <summary>
    /// Shared scratch for slot lookups. Each scan leaves it at the last creation index whose slot
    /// matches, and when nothing matches it keeps the value from the previous scan.
    /// </summary>
    private int indexTest;
    bool isSquadIsActive = false;
    /// <summary>
    /// Returns 1 when some squadmate was spawned at the slot, alive or not, and 0 otherwise. index
    /// is one-based and reduced by one, except 0, which stays 0. So 0 and 1 both ask about slot 0,
    /// and 3 asks about slot 2.
    /// </summary>
    public int checkSquadStatusAt(int index){
        isSquadIsActive = false;
        if(index>0){

            index--;
        }
        if (SQdetails.Count > 0 && index >= 0)
        {
            
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == index)
                {
                    indexTest = j;
                    isSquadIsActive = true;
                    return 1;
                }
                
            }
          
            return 0;
        }
        else
        {
            return 0;
        }
    }
    
    /// <summary>
    /// Like checkSquadStatusAt, but it also requires the alive flag. The flag is read from the row
    /// at the spawn slot, not at the creation-order index.
    /// </summary>
    public int checkSquadStatusAtTank(int index)
    {
        isSquadIsActive = false;
        if (index > 0)
        {

            index--;
        }

        if (SQdetails.Count > 0 && index >= 0)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == index)
                {
                    indexTest = j;
                    isSquadIsActive = true;
                    if (SQdetails[index][0, 0] == 1)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                
                }
            }
            return 0;
            
        }
        else
        {
            return 0;
        }
    }

  
       /// <summary>
       /// Turns a one-based slot number into the GameObject of the squadmate spawned there, via
       /// testSquadPos and indexTest. Returns null when there are no squadmates or no entry holds
       /// that slot.
       /// </summary>
       public GameObject getSquadObj(int index){
        isSquadIsActive = false;
        if(index>0){

            index--;
        }

        if (squadBehaviors.Count > 0 && index <= squadBehaviors.Count)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == index)
                {
                    indexTest = j;
                    isSquadIsActive = true;
                }

            }
            if (isSquadIsActive) { 
               return  squadBehaviors[indexTest].GetSquadObj();
            
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The same lookup as getSquadObj, without the upper bound on index.
    /// </summary>
    public GameObject getSquadObjMud(int index)
    {
        isSquadIsActive = false;
        if (index > 0)
        {

            index--;
        }

        if (squadBehaviors.Count > 0)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == index)
                {
                    indexTest = j;
                    isSquadIsActive = true;
                }

            }
            if (isSquadIsActive)
            {
                return squadBehaviors[indexTest].GetSquadObj();

            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }
    
        GameObject[] playerTargets;
    /// <summary>
    /// Points every squadmate at enObj[1] when the array has a second, non-null entry.
    /// AttackMyTarget is set to 1 first in every case. That switches grenades to the player-ordered
    /// path and stops setTargetForSquads, getEnToKillFromOrder and CallEnemyGenerateFn from
    /// applying targets.
    /// </summary>
    public void killPlayerSetTarget(GameObject[] enObj)
    {
        int squadPoss = 0;
        playerTargets = enObj;
        PlayerPrefs.SetInt("AttackMyTarget", 1);
        if (enObj.Length > 1 && enObj[1] != null)
        {
            for (int i = 0; i < squadBehaviors.Count; i++)
            {
                for (int j = 0; j < testSquadPos.Length; j++)
                {
                    if (testSquadPos[j] == i) {
                        indexTest = j;
                    }
                }

                squadPoss = testSquadPos[i];
                squadBehaviors[i].squadTarget(enObj[1].gameObject, spawnPoint[squadPoss].position, false, 0);
            }
        }
    }

    /// <summary>
    /// index is a creation index. The check is on playerTargets[0] being active, but the target
    /// given is playerTargets[1]. playerTargets comes from killPlayerSetTarget, and the target is
    /// applied only while AttackMyTarget is 0.
    /// </summary>
    public void getEnToKillFromOrder(int index) {
        int squadPoss = 0;
        if (playerTargets.Length > 0)
        {
                if (playerTargets[0].activeSelf)
                {
                    for (int j = 0; j < testSquadPos.Length; j++)
                    {
                        if (testSquadPos[j] == index)
                        {
                            indexTest = j;
                        }
                    }
                    squadPoss = testSquadPos[index];
                    if (PlayerPrefs.GetInt("AttackMyTarget") == 0)
                    {
                        squadBehaviors[index].squadTarget(playerTargets[1].gameObject, spawnPoint[squadPoss].position, false, 0);
                    }
                }
        }   
    }

    /// <summary>
    /// Action 1 asks smDelegate0 for a target with function 0 and gives it to every squadmate,
    /// doing nothing if none comes back. Any other action is passed to each squadmate's
    /// TakeActionFrom.
    /// </summary>
    public void takeOrder(int action)
    {
        int squadPoss = 0;
        if (action == 1)
        {
            GameObject sqTag = smDelegate0(0, -1, 0);

            if (sqTag != null)
            {
                for (int i = 0; i < squadBehaviors.Count; i++)
                {
                    for (int j = 0; j < testSquadPos.Length; j++)
                    {
                        if (testSquadPos[j] == i) {
                            indexTest = j;
                        }
                    }
                    squadPoss = testSquadPos[i];
                    squadBehaviors[i].squadTarget(sqTag, spawnPoint[squadPoss].position, false, 0);
                }
            }
        }
        else
        {
            for (int i = 0; i < squadBehaviors.Count; i++)
            {
                for (int j = 0; j < testSquadPos.Length; j++)
                {
                    if (testSquadPos[j] == i)
                    {
                        indexTest = j;
                    }
                }
                squadBehaviors[i].TakeActionFrom(action);
            }
        }
    }
    /// <summary>
    /// Entry point: appends 32 zeroed status rows, one per possible slot, then spawns the squad.
    /// The rows are appended, so a second call adds 32 more behind the first.
    /// </summary>
    public void initSM(List<int> objList)
    {
        smSupportObjects = objList;
        noOfSquad = 32;
        for (int i = 0; i < noOfSquad; i++)
        {
           
            int[,] detailsotherAvailable = new int[1, 5];
            detailsotherAvailable[0, 0] = 0;
            detailsotherAvailable[0, 1] = 0;
            detailsotherAvailable[0, 2] = 0;
            detailsotherAvailable[0, 3] = 0;
            detailsotherAvailable[0, 4] = 0;
            SQdetails.Add(detailsotherAvailable);
        }
        startAfterDelay();
    }


    void Start()
    {
    }

    /// <summary>
    /// Runs each squadmate's enemy-generation step, but only while AttackMyTarget is 0.
    /// </summary>
    public void CallEnemyGenerateFn()
    {
        if (PlayerPrefs.GetInt("AttackMyTarget") == 0)
        {
            for (int i = 0; i < squadBehaviors.Count; i++)
            {
                for (int j = 0; j < testSquadPos.Length; j++)
                {
                    if (testSquadPos[j] == i)
                    {
                        indexTest = j;
                    }
                }
                squadBehaviors[i].EnemyGenerateFn();
            }
        }
    }
    /// <summary>
    /// index is a spawn slot, turned into a creation index through testSquadPos. fnType 0 starts
    /// close combat against targetObj, and any other value tells the squadmate its close-combat
    /// enemy is dead.
    /// </summary>
    public void CallEnemyBayanetAttackFn(int index, GameObject targetObj, int type, int fnType)
    {
        if (fnType == 0)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == index)
                {
                    indexTest = j;
                }
            }
            squadBehaviors[indexTest].SquadCQCFn(targetObj, type);
        }
        else
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == index)
                {
                    indexTest = j;
                }
            }
            squadBehaviors[indexTest].SquadCQCEnemyDead();
        }
    }

    public void updateSMhealthFn()
    {
    }

    /// <summary>
    /// Forwards the slider type to every squadmate in creation order.
    /// </summary>
    public void setSquadHealthSlider(int type)
    {
        for (int i = 0; i < squadBehaviors.Count; i++)
        {
            for (int j = 0; j < testSquadPos.Length; j++)
            {
                if (testSquadPos[j] == i)
                {
                    indexTest = j;
                }
            }

            squadBehaviors[i].HealthSliderFn(type);
        }
    }
}
