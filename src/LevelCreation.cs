/*
 * Turns JSON level-layout strings into integer arrays, one public struct array per level type:
 * normal, Abbey, war factory and E_HQ. Awake keeps the first instance reachable through Instance
 * and destroys the GameObject of any later copy. Each Process method parses its string from
 * PlayFabLogin.playfabScript with LitJson's JsonMapper, sizes its array from the top-level JSON
 * array and fills each entry through getIntArrayList. Nothing in this class calls the Process
 * methods, so the arrays stay null until a caller runs them once the strings are set.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
public class LevelCreation : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; stays null until then.
    /// </summary>
    private static LevelCreation instance = null;
    public static LevelCreation Instance
    {
        get
        {
            return instance;
        }
    }
    public TextAsset NormalLevel;
    public TextAsset AbbeyLevel;
    public TextAsset warFactoryLevel;
    public TextAsset E_HQLevel;

    public struct LevelCreationList
    {
        /// <summary>
        /// One entry per element of the "LevelCreationJson" array; filled by ProcessLevelData.
        /// </summary>
        public int[] NormalLevel;
    }
    public LevelCreationList[] LevellData;

    //-----------Abbey
    public struct LevelAbbeyCreationList
    {
        public int[] AbeyOccupied;
        public int[] AbbeyLevel;
    }
    public LevelAbbeyCreationList[] AbbeyLevellData;

    //-------------WarFactory
    public struct LevelW_FCreationList
    {
        public int[] W_FOccupied;
        public int[] W_FLevel;
    }
    public LevelW_FCreationList[] W_FLevellData;
    //---E_HQ
    public struct LevelE_HQCreationList
    {
        public int[] E_HQOccupied;
        public int[] HQLevel;
    }
    public LevelE_HQCreationList[] E_HQLevellData;

    /// <summary>
    /// Walks jsonBikes[structName][index][arrayName] and converts each element through ToString and
    /// int.Parse, so [4,0,9] becomes {4,0,9}. An empty array gives a zero-length result, and a
    /// non-integer element makes int.Parse throw.
    /// </summary>
    int[] getIntArrayList(string structName, JsonData jsonBikes, string arrayName, int index)
    {
        int path_count = jsonBikes[structName][index][arrayName].Count;
        int[] jsonResult = new int[path_count];
        for (int i = 0; i < path_count; i++)
        {
            jsonResult[i] = (int.Parse(jsonBikes[structName][index][arrayName][i].ToString()));
        }
        return jsonResult;
    }
    float[] getFloatArrayList(string structName, JsonData jsonBikes, string arrayName, int index)
    {
        int path_count = jsonBikes[structName][index][arrayName].Count;
        float[] jsonResult = new float[path_count];
        for (int i = 0; i < path_count; i++)
        {
            jsonResult[i] = (float.Parse(jsonBikes[structName][index][arrayName][i].ToString()));
        }
        return jsonResult;
    }
    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
    }
	void Start ()
    {
	}

    public void ProcessLevelData()
    {
        string jsonString = PlayFabLogin.playfabScript.NormalLevel;
        JsonData itemData = JsonMapper.ToObject(jsonString);
        // The struct array length matches the JSON array, so index i lines up with JSON element i.
        LevellData = new LevelCreationList[itemData["LevelCreationJson"].Count];
        for (int i = 0; i < itemData["LevelCreationJson"].Count; i++)
        {
            LevellData[i].NormalLevel = getIntArrayList("LevelCreationJson", itemData, "NormalLevel", i);
        }
    }
    //-----------------------------------Abbey------------------------------------
    public void ProcessAbbeyLevelData()
    {
        string jsonString = PlayFabLogin.playfabScript.AbbeyLevel;
        JsonData itemData = JsonMapper.ToObject(jsonString);
        // Both arrays for entry i come from the same JSON element under "LevelAbbeyOccupied", read
        // from the keys "AbbeyOccupied" and "Abbey".
        AbbeyLevellData = new LevelAbbeyCreationList[itemData["LevelAbbeyOccupied"].Count];
        for (int i = 0; i < itemData["LevelAbbeyOccupied"].Count; i++)
        {
            AbbeyLevellData[i].AbeyOccupied = getIntArrayList("LevelAbbeyOccupied", itemData, "AbbeyOccupied", i);
            AbbeyLevellData[i].AbbeyLevel = getIntArrayList("LevelAbbeyOccupied", itemData, "Abbey", i);
        }
    }
    //---------------------------WarFactory------------------
    public void ProcessW_FLevelData()
    {
        string jsonString = PlayFabLogin.playfabScript.warFactoryLevel;
        JsonData itemData = JsonMapper.ToObject(jsonString);
        // Reads the keys "Occupied" and "WarFactory" from each element of "LevelW_FOccupied".
        W_FLevellData = new LevelW_FCreationList[itemData["LevelW_FOccupied"].Count];
        for (int i = 0; i < itemData["LevelW_FOccupied"].Count; i++)
        {
            W_FLevellData[i].W_FOccupied = getIntArrayList("LevelW_FOccupied", itemData, "Occupied", i);
            W_FLevellData[i].W_FLevel = getIntArrayList("LevelW_FOccupied", itemData, "WarFactory", i);
        }
    }
    //--------------------E_HQ---------------
    public void ProcessE_HQLevelData()
    {
        string jsonString = PlayFabLogin.playfabScript.E_HQLevel;
        JsonData itemData = JsonMapper.ToObject(jsonString);
        // Reads the keys "Occupied" and "HQ" from each element of "LevelE_HQOccupied".
        E_HQLevellData = new LevelE_HQCreationList[itemData["LevelE_HQOccupied"].Count];
        for (int i = 0; i < itemData["LevelE_HQOccupied"].Count; i++)
        {
            E_HQLevellData[i].E_HQOccupied = getIntArrayList("LevelE_HQOccupied", itemData, "Occupied", i);
            E_HQLevellData[i].HQLevel = getIntArrayList("LevelE_HQOccupied", itemData, "HQ", i);
        }
    }
}
