/*
 * Reads obstacle placements saved under the "objList" PlayerPrefs key into a 10×10 grid, then
 * spawns the matching prefabs from Resources at world positions. initObjects must run first. It
 * parses '-'-separated entries of the form row,column,type, stores rows 0–4 in the grid, sends row
 * 5 entries into smColumns and returns that list. setGridObjsWithLevel then places the support
 * objects for smColumns and walks the grid, giving each barbed-wire cell a left, centre or right
 * piece based on its neighbours. Wire and tank-blocker objects are recorded with their column, so
 * checkObstaclesOnColumn can report one still active in front of an enemy slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridCtrl : MonoBehaviour {

    /// <summary>
    /// One [1,2] entry per usable row, where [0,1] is the highest column allowed.
    /// setGridForLevel(5) fills rows 0–4 with the range 0 to 9.
    /// </summary>
    private List<int[,]> GridDetails = new List<int[,]>();

    /// <summary>
    /// A value of 0 means an empty cell. Any other value is the saved type plus 1: 1 is wire, 2 is
    /// a mine, 3 is a tank blocker.
    /// </summary>
    private int[,] eachGrid;

    private int currentLvlSel;

    private List<GameObject> obstaclesList = new List<GameObject>();
    private List<int> obstaclesColumns = new List<int>();
    /// <summary>
    /// One entry for each of the ten support slots. A nonzero value selects the object placed at
    /// the matching smPositions entry.
    /// </summary>
    private List<int> smColumns = new List<int>();
    private Transform[] smPositions;

    private int sizeOf = 10;
    /// <summary>
    /// Cells are 2.8 units apart. startGapNeeded pushes row 0 that many cells forward along z.
    /// </summary>
    private float gridSize = 2.8f;
    
    private float startGapNeeded = 3.0f;
    /// <summary>
    /// Indexed by cell value minus 1, so cell values 1–10 pick a name.
    /// </summary>
    private string[] nameOfObj = { "BarbWire", "Mine", "TankBlocker", "Mine", "Mine", "Mine", "Mine", "Mine", "Mine", "Mine" };
    private string[] BarbWireList = {"BarbWire", "BarbWire", "BarbWire", "BarbWire", "BarbWire", "BarbWire", "BarbWire", "BarbWire", "BarbWire", "BarbWire"};


    /// <summary>
    /// Indexed by type minus 6, so 6 gives FireThrower and 7 gives UVLight.
    /// </summary>
    private string[] smSupportObjects = { "FireThrower", "UVLight" };

    public List<int> initObjects(Transform[] positions)
    {
        for (int thisGrid = 0; thisGrid < 10; thisGrid++)
        {
            smColumns.Add(0);
        }

        smPositions = positions;

        eachGrid = new int[sizeOf, sizeOf];

        setGridForLevel(5);

        resetGrid();

        string allObjList = PlayerPrefs.GetString("objList"); 

        string[] eachObjList = allObjList.Split('-');

        for (int i = 0; i < eachObjList.Length; i++) {

            // Skips empty pieces, such as the one left after a trailing '-'.
            if (string.Empty + eachObjList[i] != string.Empty)
            {
                string[] thisObjDetails = eachObjList[i].Split(',');

                if(thisObjDetails.Length > 2)
                {
                    // Adding 1 keeps 0 free to mean empty. The entry "2,4,0" puts wire (value 1)
                    // at row 2, column 4.
                    objAtPosition(int.Parse(thisObjDetails[0]), int.Parse(thisObjDetails[1]), 1 + int.Parse(thisObjDetails[2]));
                }
            }

        }

        return smColumns;
    }


    public void setGridObjsWithLevel(int levelNo) {


        currentLvlSel = levelNo;

        if (currentLvlSel == 1) {
            // Level 1 starts the rows 1.5 cells out instead of 3.
            startGapNeeded = 1.5f;
        }

        setSMSupportObjects();

        setObjectsAtGrid();
    }


    private void setSMSupportObjects()
    {
        for (int thisGrid = 0; thisGrid < smColumns.Count; thisGrid++ )
        {
            int objType = smColumns[thisGrid];
            if (objType != 0 && smPositions.Length > thisGrid)
            {
                string objToLoad = "FireThrower";
                // Type 8 or higher fails this check and keeps the FireThrower default.
                if (smSupportObjects.Length > objType - 6) {
                    objToLoad = smSupportObjects[objType - 6];
                }
                string gridObjName = "Obstacles/" + objToLoad;

                GameObject currentObject = Instantiate(Resources.Load(gridObjName, typeof(GameObject))) as GameObject;

                if (Application.loadedLevelName != "Special_FrenchTown")
                {
                    // Placed one unit nearer along z than the slot transform.
                    currentObject.transform.position = new Vector3(smPositions[thisGrid].position.x, smPositions[thisGrid].position.y, smPositions[thisGrid].position.z - 1);

                } else {
                    // In the French town, slots 4–7 use fixed spots. Other slots keep the prefab's
                    // own position.
                    if (thisGrid == 7) {
                        currentObject.transform.position = new Vector3(4.32f, -1.87f, 10.59f);
                    } else if (thisGrid == 6) {
                        currentObject.transform.position = new Vector3(8.52f, -1.87f, 6.73f);
                    } else if (thisGrid == 5) {
                        currentObject.transform.position = new Vector3(17.38f, -1.87f, 6.73f);
                    } else if (thisGrid == 4) {
                        currentObject.transform.position = new Vector3(21.39f, -1.87f, 10.60f);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Maps enemy slots 0–4 to columns 4–8 and slots 5–8 to columns 3–0; slot 2 gives 6 and slot 6
    /// gives 2. Anything above 8 maps to 0.
    /// </summary>
    private int getColumnFromPoistions(int positionNo)
    {
        if (positionNo <= 4)
        {
            return positionNo + 4;
        }
        else if (positionNo <= 8) {
            return 8 - positionNo;
        }
        return 0;
    }

    public Vector3 checkObstaclesOnColumn(int enemyPoistion) {

        if (enemyPoistion < sizeOf)
        {
            // The search runs backwards, so the most recently spawned active match wins. Since the
            // grid is filled row by row, that is the match in the highest row. Vector3.zero means
            // nothing was found.
            for (int thisObs = obstaclesColumns.Count - 1; thisObs >= 0; thisObs--)
            {
                if (thisObs < obstaclesList.Count && getColumnFromPoistions(enemyPoistion) == obstaclesColumns[thisObs] && obstaclesList[thisObs].activeSelf) {
                    return obstaclesList[thisObs].transform.position;
                }
            }

        }
        return Vector3.zero;
    }

    private void getPoistionNeeded(int row, int column, int objType,int subType)
    {
        float positionX = 0.0f;
        float positionZ = 0.0f;


        // Column 4 sits at x = 0. Column 6 gives 5.6 and column 1 gives −8.4.
        if (column > 4)
        {
            positionX = gridSize * (column - 4);
        }
        else if (column < 4) {
            positionX = gridSize * (4 - column) * -1;
        }

        // Row 2 with the default gap of 3 gives (2 + 3) × 2.8 = 14.
        positionZ = (row + startGapNeeded) * gridSize;


        string objSubType = string.Empty;


        string gridObjName = "Obstacles/" + nameOfObj[objType - 1];
        // Subtype 100 gives the left piece, 0 the centre and 101 the right. 102, a single wire
        // closed at both ends, keeps the plain BarbWire.
        if (objType == 1)
        {
            string typeToUse = "BarbWire";
            objSubType = typeToUse;
            if (subType == 100)
            {
                typeToUse = "BarbWireLeft";
                objSubType = typeToUse;
            }
            else if (subType == 0)
            {
                typeToUse = "BarbWireCenter";
                objSubType = typeToUse;
            }
            else if (subType == 101)
            {
                typeToUse = "BarbWireRight";
                objSubType = typeToUse;
            }
            gridObjName = "Obstacles/" + typeToUse;
        }

        GameObject currentObject = Instantiate(Resources.Load(gridObjName, typeof(GameObject))) as GameObject;
        // The EnemyHQ and FarmHouse2 checks below run after this chain and overwrite the height
        // set here.
        if (Application.loadedLevelName == "Special_FrenchTown")
        {
            currentObject.transform.position = new Vector3(positionX + 11.8f, currentObject.transform.position.y - 2.04f, positionZ + 3.65f);
        }
        else if (Application.loadedLevelName != "Std_Env_2")
        {
            if (objSubType == "BarbWire" || objSubType == "BarbWireLeft" || objSubType == "BarbWireCenter" || objSubType == "BarbWireRight")
            {
                if (Application.loadedLevelName == "Special_WarFactory")
                    currentObject.transform.position = new Vector3(positionX, 1.86f, positionZ);
                else
                    currentObject.transform.position = new Vector3(positionX, 1.36f, positionZ);
            }
            else
            {
                if (Application.loadedLevelName == "Special_WarFactory") {
                    currentObject.transform.position = new Vector3(positionX, 1.2f, positionZ);
                } else
                    currentObject.transform.position = new Vector3(positionX, currentObject.transform.position.y, positionZ);
            }
        }
        else {
            if (objSubType == "BarbWire" || objSubType == "BarbWireLeft" || objSubType == "BarbWireCenter" || objSubType == "BarbWireRight")
            {
                currentObject.transform.position = new Vector3(positionX, 1.4f, positionZ);
            }
            else
            {
                currentObject.transform.position = new Vector3(positionX, 0.77f, positionZ);
            }
        }

        if (Application.loadedLevelName == "Special_EnemyHQ")
        {
            if (objSubType == "BarbWire" || objSubType == "BarbWireLeft" || objSubType == "BarbWireCenter" || objSubType == "BarbWireRight")
            {
                currentObject.transform.position = new Vector3(positionX, 2.1f, positionZ);
            }
            else
            {
                currentObject.transform.position = new Vector3(positionX, 1.12f, positionZ);
            }
        }

        if (Application.loadedLevelName == "ENV_FarmHouse2")
        {
            if (objSubType == "BarbWire" || objSubType == "BarbWireLeft" || objSubType == "BarbWireCenter" || objSubType == "BarbWireRight")
            {
                currentObject.transform.position = new Vector3(positionX, 0.59f, positionZ);
            }
            else
            {
                currentObject.transform.position = new Vector3(positionX, 0.0f, positionZ);
            }
        }

        // Mines are not recorded, so checkObstaclesOnColumn never reports them.
        if (objType == 1 || objType == 3)
        {
            obstaclesList.Add(currentObject);
            obstaclesColumns.Add(column);
        }
    }

    private void objAtPosition(int row, int column, int typeOF)
    {
        // Rows 0–4 with column 9 or less go into the grid. Row 5 goes to the support slots, and
        // anything else is dropped.
        if (row < GridDetails.Count && column <= GridDetails[row][0, 1])
        {
            eachGrid[row, column] = typeOF;
        }else if (row == 5 && column < smColumns.Count)
        {
            smColumns[column] = typeOF;
        }
    }

    private void setGridForLevel(int numberOfRowNeeded) {
        for (int i = 0; i < numberOfRowNeeded; i++) {

            int[,] ratioArray = new int[1, 2];

            if (i == 0)
            {
                ratioArray[0, 0] = 0;
                ratioArray[0, 1] = 9;
            }
            else
            {
                ratioArray[0, 0] = 0;
                ratioArray[0, 1] = 9;
            }

            GridDetails.Add(ratioArray);
        }

    }

    /// <summary>
    /// Counts the run of wire cells ending at this column and going left. The count stops at the
    /// first gap and never includes column 0. Mode 0 is true for run counts of 3, 6 or 9, and mode
    /// 1 for 2, 5 or 8. With wire in columns 2–7, column 4 counts columns 4, 3 and 2 for a total of
    /// 3, which is true in mode 0.
    /// </summary>
    private bool checkThreeConsecutive(int type, int row, int column, int leftRight) {
        if (leftRight == 0)
        {
            if (column < 3)
            {
                return false;
            }

            int totalPos = 0;
            for (int i = 0; i < column; i++)
            {
                if ((column - i) >= 0 && eachGrid[row, column - i] == 1)
                {
                    totalPos++;
                }
                else
                {
                    break;
                }
            }

            if (totalPos == 3 || totalPos == 6 || totalPos == 9)
            {
                return true;
            }

            return false;
        }
        else {
            int totalPos = 0;
            for (int i = 0; i < column; i++)
            {
                if ((column - i) >= 0 && eachGrid[row, column - i] == 1)
                {
                    totalPos++;
                }
                else
                {
                    break;
                }
            }

            if (totalPos == 2 || totalPos == 5 || totalPos == 8)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Splits wire runs into three-piece groups. With wire in columns 0–5 of one row, the columns
    /// return 100, 0, 101, 100, 0, 101, giving left, centre, right twice. The start code becomes
    /// 102 when the run also ends at this cell. Non-wire types return 0.
    /// </summary>
    private int checkForStartOrEndThree(int type, int row, int column) {

        if (type == 1)
        {

            int nextColumn = column + 1;
            int startAndEndStatus = 0;

            int previousColumn = column - 1;

            int wasFirstFound = 0; 
            int wasLastFound = 0;          

            if (column == 0)
            {
                startAndEndStatus = 100;
            }
            else
            {
                if (previousColumn >= 0 && eachGrid[row, previousColumn] != 1)
                {
                    startAndEndStatus = 100;
                }
                else
                {
                    if (checkThreeConsecutive(type, row, column, 0)) {
                        startAndEndStatus = 100;
                        wasFirstFound = 1;
                    }
                }
            }

            //WasFirst Ends here.

            wasLastFound = startAndEndStatus;

            if (sizeOf > nextColumn && eachGrid[row, nextColumn] != 1)
            {
                if (startAndEndStatus != 0)
                {
                    startAndEndStatus = 102;
                }
                else {
                    startAndEndStatus = 101;
                }

            }
            else if (sizeOf <= nextColumn)
            {
                if (startAndEndStatus != 0)
                {
                    startAndEndStatus = 102;
                }else
                if (checkThreeConsecutive(type, row, column, 1))
                {
                    startAndEndStatus = 101;
                }
            }
            else {
                if (checkThreeConsecutive(type, row, column, 1) && wasFirstFound == 0)
                {
                    startAndEndStatus = 101;
                }
            }

            return startAndEndStatus;
        }

        return 0;
    }

    /// <summary>
    /// Marks only the ends of a run: 100 where a run starts, 101 where it ends, 102 for a lone cell
    /// and 0 inside.
    /// </summary>
    private int checkForStartOrEnd(int type, int row, int column) {

        if (type == 1)
        {

            int nextColumn = column + 1;
            int startAndEndStatus = 0;

            int previousColumn = column - 1;

            if (column == 0)
            {
                startAndEndStatus = 100;
            }
            else
            {
                if (previousColumn >= 0 && eachGrid[row, previousColumn] != 1)
                {
                    startAndEndStatus = 100;
                }
            }

            if (sizeOf > nextColumn && eachGrid[row, nextColumn] != 1)
            {
                if (startAndEndStatus != 0)
                {
                    startAndEndStatus = 102;
                }
                else {
                    startAndEndStatus = 101;
                }

            }
            else if (sizeOf <= nextColumn)
            {
                if (startAndEndStatus != 0)
                {
                    startAndEndStatus = 102;
                }else {
                    startAndEndStatus = 101;
                }
            }

            return startAndEndStatus;
        }

        return 0;
    }

    private void setObjectsAtGrid()
    {
        // Row-major order fixes the order of obstaclesList, which checkObstaclesOnColumn's
        // backward search depends on.
        for (int row = 0; row < sizeOf; row++)
        {
            for (int column = 0; column < sizeOf; column++)
            {
                if (eachGrid[row, column] != 0)
                {
                    int startAndEnd = checkForStartOrEndThree(eachGrid[row, column], row, column);
                    getPoistionNeeded(row, column, eachGrid[row, column], startAndEnd);
                }
            }
        }
    }

    private void resetGrid()
    {

        for (int row = 0; row < sizeOf; row++)
        {
            for (int column = 0; column < sizeOf; column++)
            {
                eachGrid[row, column] = 0;
            }
        }

    }

	// Use this for initialization
	private void Start () {
	}

}
