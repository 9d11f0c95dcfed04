/*
 * Shows each wave's enemies in a scrollable grid, one cell per enemy kind present in the current
 * wave, with previous and next buttons to step through waves. Counts come from CallXML.getDetails
 * as per-wave arrays, one array per kind, and loadEnDetails must fill them before showWave runs.
 * btnAction changes currentWave, updates the button visibility and rebuilds the grid through
 * showWave. showWave destroys the old cells, instantiates new ones from the item template and
 * resizes the scroll content.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnLevelDetailsInUI : MonoBehaviour {
    // GridLayoutGroup component reference
    public GameObject item;
    public GridLayoutGroup gridLayout;

    // scroll content
    public RectTransform scrollContent;

    // scroll rect component
    public ScrollRect scrollRect;
    public Scrollbar scrollBar;

    public Sprite[] enImgs;

    public Text[] textInUI;
    public GameObject[] btns;

    /// <summary>
    /// Zero-based, but the label shows it one-based: index 0 of 3 waves reads 1/3.
    /// </summary>
    private int currentWave = 0;
    /// <summary>
    /// Stays 1 until loadEnDetails sets it from the length of the plain enemy array.
    /// </summary>
    private int totalWaves = 1;

    private int[] enemysInEachWave;
    private int[] grenadierInEachWave;
    private int[] shieldInEachWave;
    private int[] heavyInEachWave;
    private int[] riderInEachWave;
    private int[] ratsInWave;
    private int[] fireManInEachWave;
    private int[] allocedOn;
    private int[] shamblerInWave;
    private int[] creeperInWave;
    private int[] tankInWave;
    private int[] golemInWave;
    private int[] leechInWave;

    CallXML xmlDB;

    void SetContentHeight()
    {
        // if cell's height becomes larger than scroll content's height, than the cells will no longer selectable.
        float height = gridLayout.transform.childCount * gridLayout.cellSize.y + (gridLayout.transform.childCount - 1) * gridLayout.spacing.y;

        // Content grows only above 336, so short lists keep their existing size; the scrollbar
        // value is reset to 1 either way.
        if (height > 336)
        {
            scrollContent.sizeDelta = new Vector2(250, height);
        }
        scrollBar.value = 1;
    }
    
    /// <summary>
    /// Only types 6 and 8 get a sprite, from enImgs entries 2 and 1; other cells keep the
    /// template's image.
    /// </summary>
    void setEnDetailsInCell(int type, Image img)
    {
        if(type == 6)
            img.sprite = enImgs[2];
        else if(type == 8)
            img.sprite = enImgs[1];
    }
    // new item
    void InitializeNewItem(int type,int number)
    {
        // Each cell is named by its type number. Inside it, the PHand text shows X and the count,
        // the Metal child is hidden except for type 2, and setEnDetailsInCell picks the EnemyObj
        // image.
        GameObject newItem = Instantiate(item) as GameObject;
        newItem.name = string.Empty + type; // for list detection

        // Assigning parent directly keeps the world transform, so localScale is reset to one to
        // undo any scale picked up from the canvas.
        newItem.transform.parent = gridLayout.transform;
        newItem.transform.localScale = Vector3.one;
        newItem.SetActive(true);
        Transform[] childrens = newItem.GetComponentsInChildren<Transform>();
        foreach (Transform child in childrens)
        {
            if (child.CompareTag("PHand"))
            {
                Text dis = child.gameObject.GetComponent<Text>();
                dis.text = "X" + number;                
            }
            else if (child.CompareTag("Metal"))
            {
                if (type != 2)
                {
                    child.gameObject.SetActive(false);
                }
            }
            else if (child.CompareTag("EnemyObj"))
            {
                Image img = child.gameObject.GetComponent<Image>();
                setEnDetailsInCell(type, img);
            }          
        }      
    }

    void loadEnDetails()
    {       
        //enemys
        enemysInEachWave = xmlDB.getDetails(0);
        // The getDetails index does not always match the cell type used in showWave: fire men come
        // from 6 but are cell 5, golems from 5 but cell 7, tanks from 8 but cell 6, and leeches
        // from 11 but cell 8.
        grenadierInEachWave = xmlDB.getDetails(1);
        shieldInEachWave = xmlDB.getDetails(2);
        heavyInEachWave = xmlDB.getDetails(3);
        riderInEachWave = xmlDB.getDetails(4);
        fireManInEachWave = xmlDB.getDetails(6);
        ratsInWave = xmlDB.getDetails(7);
        tankInWave = xmlDB.getDetails(8);
        golemInWave = xmlDB.getDetails(5);
        shamblerInWave = xmlDB.getDetails(9);
        creeperInWave = xmlDB.getDetails(10);
        leechInWave = xmlDB.getDetails(11);
        // showWave reads every array only within its own length, so a shorter array simply shows
        // nothing for later waves.
        totalWaves = enemysInEachWave.Length;

        textInUI[0].text = (1 + currentWave) + "/" + totalWaves + "   ";
    }

    /// <summary>
    /// Maps a selected level to a level mode: 11 gives 9, 7 gives 8, 3 gives 7, 1 gives 4, 9 gives
    /// 3, 5 gives 5, and any other value gives 2.
    /// </summary>
    int showLevelWithMapClicked(int levelNo)
    {
        int levelMode = 2;
        //network level cases for indentifying type of levels
        //From menu stage 4 must to be the network level
        if (levelNo == 11) { levelMode = 9; }//11-> is at the left panel        
        else if (levelNo == 7) { levelMode = 8; }
        else if (levelNo == 3) { levelMode = 7; }
        else if (levelNo == 1) { levelMode = 4; }
        else if (levelNo == 9) { levelMode = 3; }
        else if (levelNo == 5) { levelMode = 5; }
        return levelMode;
    }

    /// <summary>
    /// Previous is hidden on the first wave and next on the last; with 3 waves, index 2 gives 3
    /// &gt;= 3, so next hides.
    /// </summary>
    void ShowNextLastBtns()
    {
        if (currentWave == 0) {
            btns[0].SetActive(false);
        }
        else{
            btns[0].SetActive(true);
        }
        if ((1 + currentWave) >= totalWaves)
        {
            btns[1].SetActive(false);
        }
        else {
            btns[1].SetActive(true);
        }
    }
    void Start()
    {
        int levelType = PlayerPrefs.GetInt("levelSelected");
        levelType = showLevelWithMapClicked(levelType);
        levelType = 9;
        // The CallXML component must sit on this same GameObject; it is only cached here.
        xmlDB = gameObject.GetComponent<CallXML>();
        // With currentWave 0 and totalWaves 1 at this point, both buttons start hidden.
        ShowNextLastBtns();
    }

    void showWave()
    {
        // Destroy is deferred to the end of the frame, so the old cells still count as children
        // when SetContentHeight runs right away; the Invoke 0.05 s later recomputes the height
        // once they are gone.
        foreach (Transform child in gridLayout.transform)
        {
            Destroy(child.gameObject);
        }
        textInUI[0].text = (1 + currentWave) + "/" + totalWaves + "   ";
        // create eneny ui items
        if (enemysInEachWave.Length > currentWave && enemysInEachWave[currentWave] > 0)
        {
            InitializeNewItem(0, enemysInEachWave[currentWave]);
        }
        if (grenadierInEachWave.Length > currentWave && grenadierInEachWave[currentWave] > 0)
        {
            InitializeNewItem(1, grenadierInEachWave[currentWave]);
        }
        if (shieldInEachWave.Length > currentWave && shieldInEachWave[currentWave] > 0)
        {
            InitializeNewItem(2, shieldInEachWave[currentWave]);
        }
        if (heavyInEachWave.Length > currentWave && heavyInEachWave[currentWave] > 0)
        {
            InitializeNewItem(3, heavyInEachWave[currentWave]);
        }
        if (riderInEachWave.Length > currentWave && riderInEachWave[currentWave] > 0)
        {
            InitializeNewItem(4, riderInEachWave[currentWave]);
        }
        if (fireManInEachWave.Length > currentWave && fireManInEachWave[currentWave] > 0)
        {
            InitializeNewItem(5, fireManInEachWave[currentWave]);
        }        
        if (tankInWave.Length > currentWave && tankInWave[currentWave] > 0)
        {
            InitializeNewItem(6, tankInWave[currentWave]);
        }
        if (golemInWave.Length > currentWave && golemInWave[currentWave] > 0)
        {
            InitializeNewItem(7, golemInWave[currentWave]);
        }
        if (leechInWave.Length > currentWave && leechInWave[currentWave] > 0)
        {
            InitializeNewItem(8, leechInWave[currentWave]);
        }

        SetContentHeight();
        Invoke("SetContentHeight", 0.05f);
    }

    /// <summary>
    /// Option 0 steps back and any other option steps forward. Buttons refresh every time, but the
    /// grid rebuilds only when the index actually changed.
    /// </summary>
    public void btnAction(int option)
    {
        bool readyToRefresh = false;
        if (option == 0)//prev
        {
            if (currentWave > 0)
            {
                currentWave--;
                readyToRefresh = true;
            }            
        }
        else if ((1 + currentWave) < totalWaves)
        {
            readyToRefresh = true;
            currentWave++;
        }
        ShowNextLastBtns();
        if (readyToRefresh)
        {
            showWave();
        }
    }
}
