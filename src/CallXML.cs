/*
 * Loads level and gun settings from XML; a file of the same name in persistentDataPath takes
 * precedence over the bundled Resources text asset. LoadXmlDetails is the entry point. In gameplay
 * scenes it needs Start to have fetched WaveEditor first, because it reads the level's
 * WaveSpawner, and that spawner's waves fill the per-type enemy count arrays. Callers poll
 * checkXmlLoaded, then read counts through getDetails and gun or player entries through
 * otherDetails.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using System.IO;
using System.Xml.Serialization;

public class CallXML : MonoBehaviour {
	GameData gameInData;
	public GameObject dataObj;
	WaveData waveDataFromXml;             //make sure its not called from another scene
	public bool isDataFetch = false;

	public GameObject WaveEditorObj;
	WaveEditor WaveEditorScript;
	WaveSpawner waveScript;
	
	int levelNoSelected = 0;             //select level and get values
	int tWaveCount = 0;
	
	TextAsset textXml;                     //xml read data
	bool loaded = false;                 //get data and fill
	    
	/// <summary>
	/// One count per wave for each enemy type, indexed by wave; getDetails returns these arrays by
	/// option number.
	/// </summary>
	int[] enemysInEachWave;
	int[] grenadierInEachWave;
	int[] shieldInEachWave;
	int[] heavyInEachWave;
	int[] riderInEachWave;
	int[] golemInEachWave;
	int[] fireManInEachWave;
	int[] ratsInWave;
	int[] pilHeavyInEachWave;
	int[] tankInWave;
	int[] shamblerInWave;
	int[] creeperInWave;
	int[] leechInWave;
	
	/// <summary>
	/// Each gunList entry is {Damage, ClipSize, weaponRange} as text, one per gun element, and each
	/// playerDetails entry is a one-item {health} array.
	/// </summary>
	List<string[]> gunList;				//save details in list
	List<string[]> playerDetails;		
	
	private string getPath(string fileName) {
		return Path.Combine(Application.persistentDataPath, fileName);
	}

	string GetiPhoneDocumentsPath() {
		// your are in /var/mobile/Applications/id/myApp.app/Data
		string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
		// cut of /Data
		path = path.Substring(0, path.LastIndexOf('/'));
		return path+"/Documents";
	}

	private void getXmlDetailsFromFile(XmlDocument xmlData) {
		// -100 means no level has been picked yet, and a Levels node is skipped only while every
		// node seen so far has had no children.
		int currLevel = -100;
		foreach (XmlElement node in xmlData.SelectNodes("EnemyDetails/Levels")) {		//select level
			// Example: levelNoSelected 3 with five Level children uses level 3, and with two
			// children it uses level 0.
			if(node.ChildNodes.Count > levelNoSelected) {		//if level selected not in file, take " 0 "
				currLevel = levelNoSelected;
			} else if(node.ChildNodes.Count > 0) {
				currLevel = 0;			
			}
			if(currLevel != -100) {
				XmlNode LevelNode = node.ChildNodes[currLevel];
				//save player details
				playerDetails.Add(new string[]  {string.Empty+LevelNode.SelectSingleNode("Health").InnerText});
				// The ToalWave count sizes all thirteen arrays below, and each one starts at zero.
				tWaveCount = int.Parse(string.Empty+LevelNode.SelectSingleNode("ToalWave").InnerText);

				enemysInEachWave = new int[tWaveCount];
				grenadierInEachWave = new int[tWaveCount];
				shieldInEachWave = new int[tWaveCount];
				heavyInEachWave = new int[tWaveCount];
				riderInEachWave = new int[tWaveCount];
				golemInEachWave = new int[tWaveCount];
				fireManInEachWave = new int[tWaveCount];
				ratsInWave = new int[tWaveCount];
				tankInWave  = new int [tWaveCount];
				shamblerInWave = new int [tWaveCount];
				creeperInWave = new int [tWaveCount];
				leechInWave = new int [tWaveCount];
				pilHeavyInEachWave = new int[tWaveCount];
			}
		}
	}

	private void getGunDetails(XmlDocument xmlData) {						////get gun details
		foreach (XmlElement node in xmlData.SelectNodes("GunDetails")) {
			foreach (XmlNode gunList1 in node.ChildNodes) {			
				// Each gun element needs Damage, ClipSize and weaponRange children, or reading
				// InnerText throws.
				gunList.Add(new string[] {string.Empty+gunList1.SelectSingleNode("Damage").InnerText,
					string.Empty+gunList1.SelectSingleNode("ClipSize").InnerText,
					string.Empty+gunList1.SelectSingleNode("weaponRange").InnerText});
			}
		} 
		// This is the only place loaded becomes true, so checkXmlLoaded turns true once gun
		// parsing finishes, even if no GunDetails node matched.
		loaded = true;
	}

	private void loadXMLFromAssest(string fileName) {
		XmlDocument xmlData = new XmlDocument(); ;
		// Clearing XmlResolver keeps the parser from fetching external DTDs or entities.
		xmlData.XmlResolver = null;
		// A file in persistentDataPath overrides the bundled resource of the same name.
		if(File.Exists(getPath(fileName))) {
			xmlData.LoadXml(File.ReadAllText(getPath(fileName)));		///load local file
		}else{
			textXml  = (TextAsset)Resources.Load(fileName, typeof(TextAsset));	//get Details from XML
			xmlData.LoadXml (textXml.text);
		}
		
		// Enemy data is parsed only outside the four listed scenes. These are the same scenes in
		// which LoadXmlDetails sets waveScript, which getXmlDetailsFromFile1 reads.
		if(fileName == "EnemyDetails") {
			if(Application.loadedLevelName != "UI_Trench" && Application.loadedLevelName != "Map" 
			   && Application.loadedLevelName != "UI" && Application.loadedLevelName != "UI_Trench_Eve") {
				getXmlDetailsFromFile1(xmlData);
			}
		} else if (fileName == "GunDetails") {
				getGunDetails(xmlData);
		}
	}

	private void getXmlFromServer() {			///Get Setting Values from internet
		XmlDocument xmlData = new XmlDocument(); ;
		xmlData.Load("https://files.example/EnemyDetails.xml");
		getXmlDetailsFromFile(xmlData);
	}
	
	public bool checkXmlLoaded() {
		return loaded;
	}

	/// <summary>
	/// Option 1 returns the whole gun list and any other value returns playerDetails, so callers
	/// pick the entry themselves.
	/// </summary>
	public List<string[]> otherDetails(int detailsOption,int gunIndex) {
		if(detailsOption == 1) {
				return gunList;
		} else
			return playerDetails;
	}

	/// <summary>
	/// Options 0–11 and 20 each pick one type's array, and any other value falls back to
	/// enemysInEachWave. These numbers differ from the spawner type numbers used in
	/// getXmlDetailsFromFile1: golem is type 9 there but option 5 here.
	/// </summary>
	public int[] getDetails(int option) {
		if(option == 0) {
			return enemysInEachWave;
		} else if(option == 1){
			return grenadierInEachWave;
		} else if(option == 2){
			return shieldInEachWave;
		} else if(option == 3){
			return heavyInEachWave;
		} else if(option == 4){
			return riderInEachWave;
		} else if(option == 5){
			return golemInEachWave;
		} else if(option == 6){
			return fireManInEachWave;
		}else if(option== 7) {
			return ratsInWave;
		}else if(option == 8) {
			return tankInWave;
		}else if(option == 9) {
			return shamblerInWave;
		}else if(option == 10) {
			return creeperInWave;
		}else if(option == 11) {
			return leechInWave;
		}else if(option == 20) {
			return pilHeavyInEachWave;
		} else
			return enemysInEachWave;
	}

	public void LoadXmlDetails(int levelNo) {

		levelNoSelected = PlayerPrefs.GetInt("levelSelected");
		if (Application.loadedLevelName != "UI_Trench" && Application.loadedLevelName != "Map" 
		    && Application.loadedLevelName != "UI" && Application.loadedLevelName != "UI_Trench_Eve") {
			waveScript = WaveEditorScript.LevelWaveObj[levelNoSelected].GetComponent<WaveSpawner> ();
		}

		// New lists are made on every call, so reloading does not stack duplicate entries.
		gunList = new List<string[]>();			//initialize list
		playerDetails = new List<string[]>();

		tWaveCount = 0;			//initialize wave count

		tWaveCount = 0;
		if(tWaveCount == 0) {			///to load from file
			loadXMLFromAssest("EnemyDetails");		//load enemy details
			loadXMLFromAssest("GunDetails");	//load gun details
		}
	}
	
	
	void Start() {
		if(Application.loadedLevelName != "UI_Trench" && Application.loadedLevelName != "Map" && 
		   Application.loadedLevelName != "UI" && Application.loadedLevelName != "UI_Trench_Eve") {
			WaveEditorScript = WaveEditorObj.gameObject.GetComponent<WaveEditor> ();
		}
	}

	WaveData returnWaveData() {
		if(gameInData == null) {
			gameInData = dataObj.GetComponent<GameData>();
		}
		return gameInData.LoadWave();
	}

	/// <summary>
	/// isDataFetch makes this a one-time reset: the first call gives every array two zeroed slots,
	/// and later calls do nothing.
	/// </summary>
	private void getWaveDetailsFromFile() {
		if(!isDataFetch) {
			isDataFetch = true;
			int waveCount = 2;		//initialize wave details with new size
			enemysInEachWave = new int[waveCount];
			grenadierInEachWave = new int[waveCount];
			shieldInEachWave = new int[waveCount];
			heavyInEachWave = new int[waveCount];
			riderInEachWave = new int[waveCount];
			golemInEachWave = new int[waveCount];
			fireManInEachWave = new int[waveCount];
			ratsInWave = new int[waveCount];
			tankInWave  = new int [waveCount];
			shamblerInWave = new int [waveCount];
			creeperInWave = new int [waveCount];
			leechInWave = new int [waveCount];
			pilHeavyInEachWave = new int[waveCount];
		}
	}
	/// <summary>
	/// For each Levels node this adds a fixed 1000 health entry and rebuilds the arrays from
	/// waveScript.waves, not from the XML's level values.
	/// </summary>
	private void getXmlDetailsFromFile1(XmlDocument xmlData) {
		foreach (XmlElement node in xmlData.SelectNodes("EnemyDetails/Levels")) {		//select level
			
			//save player details
			playerDetails.Add(new string[]  {"1000"});
			
			tWaveCount = waveScript.waves.Length;
			
			enemysInEachWave = new int[tWaveCount];
			grenadierInEachWave = new int[tWaveCount];
			shieldInEachWave = new int[tWaveCount];
			heavyInEachWave = new int[tWaveCount];
			riderInEachWave = new int[tWaveCount];
			golemInEachWave = new int[tWaveCount];
			fireManInEachWave = new int[tWaveCount];
			ratsInWave = new int[tWaveCount];
			tankInWave  = new int [tWaveCount];
			shamblerInWave = new int [tWaveCount];
			creeperInWave = new int [tWaveCount];
			leechInWave = new int [tWaveCount];
			pilHeavyInEachWave = new int[tWaveCount];
			// Counts each wave's enemies into the array of their type, by the spawner's type numbers.
			int[][] countsByType = { enemysInEachWave, grenadierInEachWave, shieldInEachWave, heavyInEachWave, pilHeavyInEachWave,
				riderInEachWave, fireManInEachWave, shamblerInWave, creeperInWave, golemInEachWave, tankInWave, leechInWave, ratsInWave };
			// Example: a wave whose enemyType is {0, 0, 9} adds 2 to enemysInEachWave[w] and 1 to
			// golemInEachWave[w], and a type outside 0–12 throws.
			for (int w = 0; w < tWaveCount; w++) {
				foreach (int type in waveScript.waves[w].enemyType) {
					countsByType[type][w]++;
				}
			}
		}
	}

}
