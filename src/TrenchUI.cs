using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trench scene's roster panel beside InventerySMList: it names the members the roster loads
/// into its boxes, marks the chosen box, and opens the panel a trench camera move ends on
/// (btnClick 13-16, sent by TrenchCamEvent's animation events).
/// </summary>
public class TrenchUI : MonoBehaviour
{
    // While set, a click on a roster member also opens the member's detail list.
    public bool isSquadDefence;
    public AudioSource soundObjList;
    public Text[] rosterNames;
    public Image[] rosterBoxes;
    public Text selectedSMName;
    public GameObject[] cameraPanels;

    string[] squadNames = {
        "PRIVATE HARRY","PRIVATE SMITH","PRIVATE JONES",
        "PRIVATE OWEN","PRIVATE LAURIE","PRIVATE ATKINSON","PRIVATE HARRY 1","PRIVATE SMITH 1","PRIVATE JONES 1",
        "PRIVATE OWEN 1","PRIVATE LAURIE 1","PRIVATE ATKINSON 1","PRIVATE HARRY 2","PRIVATE SMITH 2","PRIVATE JONES 2",
        "PRIVATE OWEN 2 ","PRIVATE LAURIE 2","PRIVATE ATKINSON 2","PRIVATE HARRY 3","PRIVATE SMITH 3","PRIVATE JONES 3",
        "PRIVATE OWEN 3","PRIVATE LAURIE 3","PRIVATE ATKINSON 3","PRIVATE HARRY 4","PRIVATE SMITH 4","PRIVATE JONES 4",
        "PRIVATE OWEN 4","PRIVATE LAURIE 4","PRIVATE ATKINSON 4","PRIVATE HARRY 5","PRIVATE SMITH 5","PRIVATE JONES 5",
        "PRIVATE OWEN 5","PRIVATE LAURIE 5","PRIVATE ATKINSON 5"
    };
    // The squad index in each roster box, in the order the roster loaded them.
    int[] boxSMIndex = new int[8];
    int loadCount, boxCount;

    /// <summary>
    /// The roster calls this once for each member it places, box after box.
    /// </summary>
    public void LoadSMDataNew(int squadIndex)
    {
        boxSMIndex[loadCount] = squadIndex;
        rosterNames[loadCount].text = squadNames[squadIndex];
        loadCount++;
    }

    /// <summary>
    /// Clears the names of the boxes the roster left empty; the next load starts at the first box.
    /// </summary>
    public void EndLoadSMData()
    {
        boxCount = loadCount;
        for (int i = loadCount; i < rosterNames.Length; i++)
        {
            rosterNames[i].text = string.Empty;
        }
        loadCount = 0;
    }

    public void SMClickAction(int squadIndex)
    {
        selectedSMName.text = squadNames[squadIndex];
        for (int i = 0; i < boxCount; i++)
        {
            if (boxSMIndex[i] == squadIndex)
            {
                RosterChangeSMColor(i);
            }
        }
    }

    /// <summary>
    /// Marks roster box `box` green and the others white, as the roster marks its portraits.
    /// </summary>
    public void RosterChangeSMColor(int box)
    {
        for (int i = 0; i < rosterBoxes.Length; i++)
        {
            rosterBoxes[i].color = Color.white;
        }
        rosterBoxes[box].color = Color.green;
    }

    /// <summary>
    /// 13 to 16: the trench camera has ended its move, and the panel of that move opens.
    /// </summary>
    public void btnClick(int type)
    {
        if (type >= 13 && type <= 16)
        {
            soundObjList.Play();
            for (int i = 0; i < cameraPanels.Length; i++)
            {
                cameraPanels[i].SetActive(i == type - 13);
            }
        }
    }
}
