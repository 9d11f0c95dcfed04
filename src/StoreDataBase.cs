using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The player's stock tables (RIFLEGUNS, MACHINEGUNS, ARMOR, COMMON...): one row an item, column 0
/// the owned count, column 1 the count equipped on the squad, further columns upgrade levels.
/// Made on first use and kept across scenes, so every scene reads the same tables. A new player
/// starts from Resources/StoreDataBase; each edit is saved at once to persistentDataPath and read
/// back on the next start.
/// </summary>
public class StoreDataBase : MonoBehaviour
{
    private static StoreDataBase instance;
    private Dictionary<string, string[][]> tables;

    public static StoreDataBase Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("StoreDataBase");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<StoreDataBase>();
                instance.LoadTables();
            }
            return instance;
        }
    }

    private string SavePath()
    {
        return Path.Combine(Application.persistentDataPath, "StoreDataBase.json");
    }

    private void LoadTables()
    {
        string data;
        if (File.Exists(SavePath()))
        {
            data = File.ReadAllText(SavePath());
        }
        else
        {
            data = ((TextAsset)Resources.Load("StoreDataBase", typeof(TextAsset))).text;
        }
        tables = JsonMapper.ToObject<Dictionary<string, string[][]>>(data);
    }

    public string getUserDetilas(string table, int row, int col = 0)
    {
        return tables[table][row][col];
    }

    public void editUserDetilas(string table, int row, int col, string value)
    {
        tables[table][row][col] = value;
        File.WriteAllText(SavePath(), JsonMapper.ToJson(tables));
    }
}
