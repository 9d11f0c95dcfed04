/*
 * Manages the squad roster screen, which shows up to eight boxes of squadmates chosen from 32
 * saved records. Start builds the name table and computes the threshold of 70% of full health.
 * Each time the object is enabled, ResetSMHalth applies time-based healing and saves it. Half a
 * second later CallDelay fills the boxes with living squadmates at or above the threshold. Click
 * handlers turn a box number into a squadmate index through sMIndexArray. They refresh the detail
 * panel through clickSM and highlight roster images. ChangedSMPos stores reordered positions in
 * PlayerPrefs, and TempPrefabCreated makes the draggable portraits that ChangedSMPos later reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventerySMList : MonoBehaviour
{

    public GameData gameInData;
    public GameObject sMInduvidualList;
    public UnityEngine.UI.Image smIndividiualImage;
    public UnityEngine.UI.Text sMName;
    public UnityEngine.UI.Text sMGunName;
    public UnityEngine.UI.Text KillCount;
    public UnityEngine.UI.Text xPValue;
    public UnityEngine.UI.Image smArmourImg;
    public UnityEngine.UI.Image smHelmetImg;
    public UnityEngine.UI.Image smMaskImg;
    
    public UnityEngine.UI.Slider healthSlider;
    public UnityEngine.UI.Image gunImages;

    public Sprite[] squadSprite;
    public Sprite[] gunSprite;
    public GameObject[] sMListBox;
    public UnityEngine.UI.Image[] smImages;

    string[] squadNames;
    /// <summary>
    /// Maps roster box order to squadmate record index; filled by CallDelay.
    /// </summary>
    int[] sMIndexArray;

    public GameObject[] sMDragImages;
    public UnityEngine.UI.Image[] sMBgImages;

    //squad mates
    SquadData allSMs;
    int squadIndex, arryIndex;
    bool isSmClicked;
    int selectedSMIndex;
    int selectedBoxNo;

    [HideInInspector]
    public System.DateTime EndTime;
    [HideInInspector]
    public System.TimeSpan LifeSpanDiffence;


    [HideInInspector]public float hospitalHealthValue = 140.0f;
    [HideInInspector]public float squadHealthValue = 200.0f;
    public GameObject SMPreabImages;
    public TrenchUI truchUiScript;

    public UnityEngine.UI.Text GunTypeText;
    /// <summary>
    /// Holds eight box slots, each with the squadmate index shown in that box; the
    /// ControlRosterSMImages and RoserImageCtrl lookups search it.
    /// </summary>
    int[] SMTempPos;
    int activeSquadIndex;
    void Start()
    {

         squadNames = new string[]{
        "PRIVATE HARRY","PRIVATE SMITH","PRIVATE JONES",
        "PRIVATE OWEN","PRIVATE LAURIE","PRIVATE ATKINSON","PRIVATE HARRY 1","PRIVATE SMITH 1","PRIVATE JONES 1",
        "PRIVATE OWEN 1","PRIVATE LAURIE 1","PRIVATE ATKINSON 1","PRIVATE HARRY 2","PRIVATE SMITH 2","PRIVATE JONES 2",
        "PRIVATE OWEN 2 ","PRIVATE LAURIE 2","PRIVATE ATKINSON 2","PRIVATE HARRY 3","PRIVATE SMITH 3","PRIVATE JONES 3",
        "PRIVATE OWEN 3","PRIVATE LAURIE 3","PRIVATE ATKINSON 3","PRIVATE HARRY 4","PRIVATE SMITH 4","PRIVATE JONES 4",
        "PRIVATE OWEN 4","PRIVATE LAURIE 4","PRIVATE ATKINSON 4","PRIVATE HARRY 5","PRIVATE SMITH 5","PRIVATE JONES 5",
        "PRIVATE OWEN 5","PRIVATE LAURIE 5","PRIVATE ATKINSON 5"
         };

        sMIndexArray = new int[32];
        StoreJson.Instance.ProcessSquadmateNew();
        squadHealthValue = StoreJson.Instance.SquadmateData[0].Health;
        // Threshold for appearing in the roster, e.g. full health 200 gives 200 * 70 / 100 = 140.
        hospitalHealthValue = (squadHealthValue * 70.0f) / 100.0f;
    }

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so that first pass uses the field
    /// initialisers.
    /// </summary>
    private void OnEnable()
    {
        squadIndex = 0;
        arryIndex = 0; //active SM mates count
        //reset damage values
        ResetSMHalth();
        // CallDelay runs half a second later, after the healing pass has saved.
        Invoke("CallDelay", 0.5f);
        // Starting values match no squadmate index 0 to 31, so empty boxes are never found by
        // lookups.
        SMTempPos = new int[] { 10000, 100000, 10000, 10000, 10000, 10000, 10000, 10000 };
    }



    /// <summary>
    /// Heals each living squadmate by 0.2 health per second elapsed since its stored TimeValue,
    /// capped at full health. Squadmates at 0 health or already full are not healed.
    /// </summary>
    void ResetSMHalth() {
        allSMs = gameInData.LoadSquad();
        for (int j = 0; j < 32; j++)
        {
            //check SM is dead or alive
            if (System.Convert.ToInt32(allSMs._iSmDetails[j].otherValues[5]) == 1)
            {
                //update health value
                float cHealthValue = allSMs._iSmDetails[j].otherValues[4];
                allSMs._iSmDetails[j].currentGunIndex = allSMs._iSmDetails[j].currentGunIndex;
                allSMs._iSmDetails[j].primaryIndex = 0;
                allSMs._iSmDetails[j].secondaryIndex = 0;
                // Example: health 100, 300 seconds elapsed, full 200: 100 + 300 * 0.2 = 160.
                if ((allSMs._iSmDetails[j].otherValues[4] > 0) && (allSMs._iSmDetails[j].otherValues[4] < squadHealthValue))
                {
                    EndTime = UnbiasedTime.Instance.Now(); ;
                    LifeSpanDiffence = EndTime.Subtract(System.Convert.ToDateTime(allSMs._iSmDetails[j].TimeValue));
                    cHealthValue = cHealthValue + (float)LifeSpanDiffence.TotalSeconds * 0.2f;
                    if (cHealthValue > squadHealthValue)
                    {
                        cHealthValue = squadHealthValue;
                    }
                    // Rebuilds the twelve-value array with only index 4 replaced by the healed
                    // health.
                    float[] temp = { allSMs._iSmDetails[j].otherValues[0],
                                    allSMs._iSmDetails[j].otherValues[1],
                                    allSMs._iSmDetails[j].otherValues[2],
                                    allSMs._iSmDetails[j].otherValues[3],
                                    cHealthValue,allSMs._iSmDetails[j].otherValues[5],
                                    allSMs._iSmDetails[j].otherValues[6],
                                    allSMs._iSmDetails[j].otherValues[7],
                                    allSMs._iSmDetails[j].otherValues[8],
                                    allSMs._iSmDetails[j].otherValues[9],
                                    allSMs._iSmDetails[j].otherValues[10],
                                    allSMs._iSmDetails[j].otherValues[11]
                    };
                    allSMs._iSmDetails[j].otherValues = temp;
                }
                allSMs._iSmDetails[j].equipItemValues = allSMs._iSmDetails[j].equipItemValues;
                // Restamps every living squadmate, so the next pass counts time from now and
                // healing is not applied twice.
                allSMs._iSmDetails[j].TimeValue = UnbiasedTime.Instance.Now().ToString();
                // Saves the whole squad once for each living squadmate.
                gameInData.saveSMDetails(1, allSMs);

            }
        }
    }

    /// <summary>
    /// Walks records 0 to 31 in order and gives the next free box to each living squadmate at or
    /// above the hospital threshold. It stops after eight. Example: if only records 2, 5 and 9
    /// qualify, boxes 0 to 2 show sprites 2, 5 and 9 and sMIndexArray starts [2,5,9].
    /// </summary>
    void CallDelay()
    {
        allSMs = gameInData.LoadSquad();
        arryIndex = 0;
        activeSquadIndex = 0;
        for (int i = 0; i < 32; i++)
        {
            //check SM is dead or alive
            if ((System.Convert.ToInt32(allSMs._iSmDetails[i].otherValues[5]) == 1) && (System.Convert.ToInt32(allSMs._iSmDetails[i].otherValues[4]) >= hospitalHealthValue))
            {
                // squadIndex is reset only in OnEnable and ChangedSMPos, not here.
                if (squadIndex >= 8)
                {
                    break;
                }
                sMListBox[squadIndex].SetActive(true);
                smImages[squadIndex].sprite = squadSprite[i];
                sMBgImages[squadIndex].sprite = squadSprite[i];
                sMIndexArray[arryIndex] = i;
                // Tags the box background with its squadmate so the click handlers can find it by
                // index.
                SquadBoxValue squadBoxValue = sMBgImages[squadIndex].gameObject.transform.GetComponent<SquadBoxValue>();
                squadBoxValue.squadIndex = i;
                squadBoxValue.iSSquadActive = true;
                SMTempPos[arryIndex] = i;
                arryIndex++;
                squadIndex++;
                truchUiScript.LoadSMDataNew(i);
                 activeSquadIndex++;
            }
        }
        // Stores how many boxes were filled, at most eight.
        PlayerPrefs.SetInt("ActiveSquadCount", activeSquadIndex);
        truchUiScript.EndLoadSMData();
    }

    /// <summary>
    /// Applies the same roster test as CallDelay to the squad last loaded into allSMs.
    /// </summary>
    public bool CheckSMHealthfn(int index)
    {
        bool result = false;
        if ((System.Convert.ToInt32(allSMs._iSmDetails[index].otherValues[5]) == 1) && (System.Convert.ToInt32(allSMs._iSmDetails[index].otherValues[4]) >= hospitalHealthValue))
        {
            result = true;
        }
       
        return result;
    }


    /// <summary>
    /// Returns "gun,equip2,equip3,equip6,equip7", e.g. "3,1,2,0,1", or an empty string when the
    /// squadmate fails the roster test.
    /// </summary>
    public string CheckSMAllValuefn(int index)
    {
         string value = string.Empty;
        if ((System.Convert.ToInt32(allSMs._iSmDetails[index].otherValues[5]) == 1) && (System.Convert.ToInt32(allSMs._iSmDetails[index].otherValues[4]) >= hospitalHealthValue))
        {
          value =   allSMs._iSmDetails[index].currentGunIndex.ToString() + "," + allSMs._iSmDetails[index].equipItemValues[2].ToString() 
                    + "," + allSMs._iSmDetails[index].equipItemValues[3]
                    + "," + allSMs._iSmDetails[index].equipItemValues[6]
                    + "," + allSMs._iSmDetails[index].equipItemValues[7];
        }
        return value;
    }


    /// <summary>
    /// Visits qualifying squadmates in the same order as CallDelay, so the nth one pairs with
    /// sMDragImages[n]. It overwrites that portrait's index and appends "-index,position" for each
    /// moved portrait. Example: squadmate 5 moved to position 2 adds "-5,2". No moves store an
    /// empty string.
    /// </summary>
    public void ChangedSMPos()
    {
        squadIndex = 0;
        string newSMOrder = string.Empty;
        allSMs = gameInData.LoadSquad();
        arryIndex = 0;
        for (int j = 0; j < 32; j++)
        {
            //check SM is dead or alive
            if ((System.Convert.ToInt32(allSMs._iSmDetails[j].otherValues[5]) == 1) && (System.Convert.ToInt32(allSMs._iSmDetails[j].otherValues[4]) >= hospitalHealthValue))
            {
                InventrySMData data = sMDragImages[squadIndex].GetComponent<InventrySMData>();
                data.sMIndex = j; // squad mate index 
                if (data.isChanged == true)
                {
                    newSMOrder = newSMOrder + "-" + data.sMIndex.ToString() + "," + (data.SMPoss).ToString();
                }
                squadIndex++;
            }
        }
        PlayerPrefs.SetString("SMOrderList", newSMOrder);
    }

    /// <summary>
    /// smIndex is a box number, converted to a squadmate index before the panel is filled.
    /// </summary>
    public void SMClicK(int smIndex)
    {
        selectedBoxNo = smIndex;
        selectedSMIndex = sMIndexArray[smIndex];
        if (truchUiScript.isSquadDefence)
        {
            sMInduvidualList.SetActive(true);
        }
        clickSM(selectedSMIndex);
        //set a vlaue for roster sm selection
        for (int i = 0; i < 8; i++)
        {
            smImages[i].color = Color.white;
        }
        // Selected box turns green and all other portraits turn white.
        smImages[smIndex].color = Color.green;
        truchUiScript.SMClickAction(selectedSMIndex);

        // Type 0 greys every box background.
        RoserImageCtrl(0, 0);
    }

    /// <summary>
    /// Greys all eight backgrounds, then shows in white the one tagged with the selected squadmate,
    /// but only if that box is active.
    /// </summary>
    public void SMClicKShowInfo(int smIndex)
    {
        truchUiScript.soundObjList.Play();
        selectedBoxNo = smIndex;
        selectedSMIndex = sMIndexArray[smIndex];
        if (truchUiScript.isSquadDefence)
        {
            sMInduvidualList.SetActive(true);
        }
        clickSM(selectedSMIndex);
        truchUiScript.RosterChangeSMColor(smIndex);
        for (int i = 0; i < 8; i++)
        {
            sMBgImages[i].color = new Color(0.3686f, 0.3686f, 0.3686f, 0.5f);
            SquadBoxValue squadBoxValue = sMBgImages[i].gameObject.transform.GetComponent<SquadBoxValue>();
            if (squadBoxValue.squadIndex == selectedSMIndex)
            {
              if (squadBoxValue.iSSquadActive == true)
                {
                    sMBgImages[i].color = Color.white;

                }
            }
        }
    }


    /// <summary>
    /// smID is passed to clickSM unchanged and compared with each box's squadmate tag. The matching
    /// box number goes to RosterChangeSMColor.
    /// </summary>
    public void SMClicKShowInfoFromGid(int smID)
    {
        selectedSMIndex = sMIndexArray[smID];
        if (truchUiScript.isSquadDefence)
        {
            sMInduvidualList.SetActive(true);
        }
        clickSM(smID);
        for (int i = 0; i < 8; i++)
        {
            sMBgImages[i].color = new Color(0.3686f, 0.3686f, 0.3686f, 0.5f);
            SquadBoxValue squadBoxValue = sMBgImages[i].gameObject.transform.GetComponent<SquadBoxValue>();
            if (squadBoxValue.squadIndex ==  smID)
            {
                if (squadBoxValue.iSSquadActive == true)
                {
                    sMBgImages[i].color = Color.white;
                    truchUiScript.RosterChangeSMColor(i);
                }
            }
        }
    }



    /// <summary>
    /// Finds the box showing squadmate smIndex; actionType 0 shows its portrait, any other value
    /// resets it to white and hides it.
    /// </summary>
    public void ControlRosterSMImages(int smIndex, int actionType)
    {
        for (int i = 0; i < 8; i++)
        {
            if (SMTempPos[i] == smIndex)
            {
                if (actionType == 0)
                {
                    smImages[i].gameObject.SetActive(true);
                }
                else
                {
                    if (SMTempPos[i] == smIndex)
                    {
                        smImages[i].color = Color.white;
                        smImages[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Type 0 greys all backgrounds; any other type also shows in white the box whose SMTempPos
    /// entry equals smIndex.
    /// </summary>
    public void RoserImageCtrl(int smIndex, int type)
    {
        if (type == 0)
        {
            for (int i = 0; i < 8; i++)
            {
                sMBgImages[i].color = new Color(0.3686f, 0.3686f, 0.3686f, 0.5f);
            }
        }
        else
        {
            for (int i = 0; i < 8; i++)
            {
                sMBgImages[i].color = new Color(0.3686f, 0.3686f, 0.3686f, 0.5f);
                if (SMTempPos[i] == smIndex)
                {
                    sMBgImages[i].color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// Reloads the squad and fills the detail panel for one squadmate record. Equipment icons start
    /// at half alpha and become fully white only when their value is above zero.
    /// </summary>
    public void clickSM(int index)
    {
        float spValue = 0;
        float m, h, a;
        m = h = a = 0.0f;
        smMaskImg.color = new Color(255, 255, 255, 0.5f);
        smHelmetImg.color = new Color(255, 255, 255, 0.5f);
        smArmourImg.color = new Color(255, 255, 255, 0.5f);

        // Reloads so the panel reflects the latest save.
        allSMs = gameInData.LoadSquad(); ;
        
        if (truchUiScript.isSquadDefence)
        {
            sMInduvidualList.SetActive(true);
        }
        smIndividiualImage.sprite = squadSprite[index];
        sMName.text = squadNames[index];
        KillCount.text = allSMs._iSmDetails[index].otherValues[7].ToString();
        gunImages.sprite = gunSprite[allSMs._iSmDetails[index].currentGunIndex];
        // find out the equipment value
        /*
        {2} - armour(0 - no armour, 1 - light armour, 2 - heavy armour )
        {3} - helmet(0 - no helmet, 1 - brodie helmet, 2 - steel helmet)
        {4} - gas mask(no or yes)
        {6} - right grenade (no or yes)
        {7} - left grnade (no or yes)
        */
        m = allSMs._iSmDetails[index].equipItemValues[2];
        
        h = allSMs._iSmDetails[index].equipItemValues[3];
        a = allSMs._iSmDetails[index].equipItemValues[4];

        // display image according to equipment values
        if (a>0)
        {
            smMaskImg.color = Color.white;
        }
        if (h > 0)
        {
            smHelmetImg.color = Color.white;
        }

        if (m > 0)
        {
            smArmourImg.color = Color.white;
        }

        // Health maps to a 0 to 10 slider, e.g. 150 of 200 gives 7.5, truncated to 7.
        spValue = ((allSMs._iSmDetails[index].otherValues[4] / squadHealthValue) * 10.0f);
        
        healthSlider.value = (int)spValue;

        // Gun indices not listed leave the previous label text in place.
        switch(allSMs._iSmDetails[index].currentGunIndex)
        {
            // Bold action rifles
            case 0:
            case 3:
            case 7:
            case 13:
                GunTypeText.text = "BOLT ACTION RIFLES";
                break;
                //Sub Machine Guns
            case 1:
            case 8:
            case 11:
                GunTypeText.text = "SUB MACHINE GUNS";
                break;
                // LMG
            case 9:
            case 10:
                GunTypeText.text = "LMG |ASSAULT MACHINE RIFLES";
                break;
                // Short gun
            case 4:
            case 12:
                GunTypeText.text = "SHOTGUN";
                break;
           // semi auto riffle
            case 2:
            case 5:
            case 6:
                GunTypeText.text = "SEMI AUTO RIFLES";
                break;
        }
    }

    /// <summary>
    /// Creates a draggable portrait for squadmate sMIndex inside box boxNo at zero local position
    /// and unit scale. It registers the portrait in sMDragImages for ChangedSMPos.
    /// </summary>
    public void TempPrefabCreated(int sMIndex,GameObject parentObj,int boxNo) {

        GameObject smprefab = Instantiate(SMPreabImages);
        smprefab.transform.parent = sMListBox[boxNo].transform;
        smprefab.transform.localPosition = new Vector3(0, 0, 0);
        smprefab.transform.localScale = new Vector3(1, 1, 1);
       
        smprefab.GetComponent<Image>().sprite = squadSprite[sMIndex];

        sMDragImages[boxNo] = smprefab;

        InventrySMData smData = smprefab.GetComponent<InventrySMData>();
        smData.sMIndex = sMIndex;

        smData.listBoxNo = boxNo;
        smData.parentObj = parentObj;
        smData.isChanged = false;
        // DragHandler checks for this name, keeping the sprite while dragging and reporting
        // HasChanged(1).
        smprefab.name = "10";
    }

 }
