/*
 * Turns JSON text, mostly strings held on PlayFabLogin.playfabScript plus two TextAsset fields,
 * into arrays of plain structs that other scripts reach through the static Instance. Start runs
 * PlayFabCall, which picks loaders by the active scene name. Every loader parses one JSON document
 * with LitJson's JsonMapper.ToObject, sizes a fresh array from the named list's Count and copies
 * each field through ToString followed by int.Parse or float.Parse. Gun parsing goes through
 * ProcessGunDetails, which sets the private gunType before each call to getEachTypeOfLevels so the
 * helper knows which field layout to read, then raises IsFetchCompleted. The price, game, reward,
 * test and feedback loaders are public and are not called by this class itself.
 */
using UnityEngine;
using LitJson;

public class StoreJson : MonoBehaviour {

	/// <summary>
	/// Of these asset fields, only TestList and feedbackList are read in this class; the gun,
	/// squadmate, price, game, reward and camera loaders take their JSON from strings on
	/// PlayFabLogin.playfabScript instead.
	/// </summary>
	public TextAsset MachineGunsDB, RifleGunsDB, PistolGunsDB, SubMachineGunsDB, SemiRifleGunsDB, SquadmateDB, ShotGunsDB,lightMachineGunsDB;
	public TextAsset CurrencyListPriceList,InstantListPriceList,GameDataList,TestList,dailyRewardList;
	public TextAsset feedbackList,cameraList;
	/// <summary>
	/// Set true at the end of ProcessGunDetails once every gun list has parsed; nothing in this
	/// class sets it back to false.
	/// </summary>
	public bool IsFetchCompleted;
	/// <summary>
	/// gunType is shared state between ProcessGunDetails and getEachTypeOfLevels: 0 selects the
	/// heat-and-upgrade layout and any other value the bolt-and-display layout. gunDataType holds
	/// the GunType preference read in PlayFabCall.
	/// </summary>
	private int gunType,gunDataType;
	/// <summary>
	/// Returns the component stored by the first Awake; it is null until that Awake has run.
	/// </summary>
	public static StoreJson Instance
	{ 
		get { return instance; }
	}

	void Awake ()
	{
		// The first StoreJson to wake keeps the static slot; any later one destroys its whole
		// GameObject and returns before touching the slot, so the data lives in one component.
		if (instance != null) {
				Destroy (this.gameObject);
				return;
		} else {
				instance = this;
		}


	}
	private bool IsStore;
	/// <summary>
	/// Loading starts as soon as the component starts, so the PlayFabLogin strings must already
	/// hold JSON by then; nothing here waits for them.
	/// </summary>
	void Start () {
		PlayFabCall ();
	}
	private string rifileData;
	private static StoreJson instance = null;
	/// <summary>
	/// One squadmate record. Each field is copied from the JSON key of the same name, except Kills,
	/// Missions and Comments, whose keys are lowercase.
	/// </summary>
	public struct SquadmateList
	{
		public string 		SuadmateName;
		public int 			WeaponType;
		public string 		Rank;
		public int 			InitialArmour;
		public int 			MaxArmour;
		public int 			InitialMarksManShip;
		public int 			MaxMarksManShip;
		public int 			InitialCQC;
		public int 			MaxCQC;
		public int 			InitialMorale;
		public int 			MaxMorale;
		public int 			InitialSanity;
		public int 			MaxSanity;
		public int 			InitialHealth;
		public int 			MaxHealth;
		public int 			InitialHandiling;
		public int 			MaxHandiling;
		public int 			SpecialSkill;
		public string 		Equipment;
		public int 			Kills;
		public int 			Missions;
		public string 		Comments;
		public float Health;
	}
	/// <summary>
	/// Replaced by a new array on each squadmate load, so references taken earlier keep the old
	/// records.
	/// </summary>
	public SquadmateList[] SquadmateData;

	/// <summary>
	/// Which fields hold data depends on gunType when the record was built; fields outside that
	/// layout keep their defaults, zero for numbers and null for strings and arrays. For example, a
	/// rifle record has ROF and Damage set but a null DamageUpgradeValues.
	/// </summary>
	public struct GunsList
	{
		public string 		GunName;
		public string 		GunDescription;
		public float 		Range;
		public float 		CoolDownPerSecond;
		public float 		OverheatPerShot;
		public float 		GunDisabledDelay;
		public float 		ReloadSpeed;
		public int 			APAmmo;
		public int 			Tracer;
		public int 			Explosive;
		public float[] 		DamageUpgradeValues;
		public float[] 		MagCapacityUpgradeValues;
		public float[] 		RateofFireUpgradeValues;
		public float[] 		CoolDownUpgradeValues;
		public float[] 		AccuracyUpgradeValues;
		public float[] 		TripodUpgradeValues;
		public float 		ShieldOption;
		public int 			UnLockXPLevel;
		public float 		ReloadBolt;
		public int 			Handilng;
		public float 			CqcValue;
		public int 			Accuracy;
		public float 			ROF;
		public float 		Damage;
		public float 		InitialDamageRate;
		public float 		InitialHeadShotDamage;
		public float 		InitialRange;
		public float 		InitialMagCapacity;
		public float 		InitialRateofFire;
		public float 		InitialRecoil;
		public float 		InitialCoolDown;
		public float 		InitialAccuracy;
		public float 		InitialReliability;
		public float 		InitialReloadSpeed;
		public float 		MaxDamageRate;
		public float 		MaxHeadShotDamage;
		public float 		MaxRange;
		public float 		MaxMagCapacity;
		public float 		MaxRateofFire;
		public float 		MaxRecoil;
		public float 		MaxCoolDown;
		public float 		MaxAccuracy;
		public float 		MaxReliability;
		public float 		MaxReloadSpeed;
		public int 		TotalStrength;
		public int 		MaxStrength;
		public float[]		 HeadShtDamageUpgradeValues;
		public float[]		 RecoilUpgradeValues;
		public float[] 		ReliabilityUpgradeValues;
		public float[] 		ReloadSpeedUpgradeValues;
		public float[] 		RangeUpgradeValues;
		public string ReloadSpeedDisplay;
		public string ROFDisplay;
	}
		
	/// <summary>
	/// Machine guns are parsed with gunType 0; the other six lists with gunType 1.
	/// </summary>
	public GunsList[] MachineGunList;
	public GunsList[] RifleGunList;
	public GunsList[] PistolGunList;
	public GunsList[] SubMachineGunList;
	public GunsList[] SemiRifleGunList;
	public GunsList[] ShotGunList;
	public GunsList[] lightMachineGunList;


	/// <summary>
	/// Filled by ProcessPriceList; the matching JSON keys for the prices are WarbondsPrice and
	/// SovereignsPrice.
	/// </summary>
	public struct CurrencyList
	{
		public int 			WarbondsCount;
		public int 			SovereignsCount;
		public float 		Warbondsprice;
		public float 		Sovereignsprice;
	}

	public CurrencyList[] CurrencyPricrData;
	/// <summary>
	/// Filled by ProcessInstantPriceList, which PlayFabCall runs in every scene.
	/// </summary>
	public struct InstantPriceList
	{
		public float 		Timer;
		public int 			CurrencyType;
		public int 			CurrencyAmount;
	}


	public InstantPriceList[] InstantData;
	/// <summary>
	/// Filled by ProcessGameDBList; DailyRewardTime and PlayerHealth are the JSON keys for the two
	/// float fields.
	/// </summary>
	public struct GameDBList
	{
		public int 			InitialSovereignsCount;
		public int 			InitialWarbondsCount;
		public int 			XpPerkill;
		public float 		dailyRewardTime;
		public float 		playerHealth;
	}
	public GameDBList[] GameDB;

	public struct DailyRewardList
	{
		public int 			SovereignsCount;
		public int 			WarbondsCount;
	}
	public DailyRewardList[] RewardDB;


	public struct GameTestList
	{
		public int 			InitialSovereignsCount;
		public int 			InitialWarbondsCount;
		public int 			XpPerkill;
	}
	public GameTestList[] TestGameDB;

	public struct FeedbackList
	{
		public string 		qustion;
		public string 		anzOne;
		public string 		anzTwo;
		public string 		anzThree;
		public string 		anzFour;
		public string 		anzFive;
		public string 		eventName;
	}
	public FeedbackList[] feedBackDB;

	public struct CameraDataList
	{
		public float 		swipeSpeedLow;
		public float 		swipeSpeedHigh;
		public float 		SpeedFactor;
	}
	public bool 			IsFetchCompleted_cam;
	public CameraDataList[] CameraDB;

	/// <summary>
	/// Chooses loaders from the active scene name. The store test and the trench test are separate
	/// if statements, so in the store scene the first block runs and then the else branch runs as
	/// well, loading guns, squadmates and camera data. Trench scenes load every squadmate with
	/// ProcessSquadmate; any other scene, the store included, goes through ProcessSquadmateNew.
	/// ProcessInstantPriceList runs last in every case.
	/// </summary>
	public void PlayFabCall(){

		if(Application.loadedLevelName == "StoreSubCategory_Ref")
		{
			IsStore=true;
			// PlayerPrefs.GetInt returns 0 when GunType was never saved.
			gunDataType=PlayerPrefs.GetInt("GunType");
			ProcessGunDetails ();
		}
		if (Application.loadedLevelName == "UI_Trench" || Application.loadedLevelName == "UI_Trench_Eve") {
			IsStore=false;
			ProcessGunDetails ();
			ProcessSquadmate ();
			ProcessCameraDatList();

		} else {
			IsStore=false;
			ProcessGunDetails();
			ProcessSquadmateNew ();
			ProcessCameraDatList();

		}
		ProcessInstantPriceList ();
    }

	void JsonConverter(string data)
	{

	}
	#region Squadmates DB
	/// <summary>
	/// Parses every entry of the SquadmateList array into SquadmateData, index for index.
	/// SquadmateData is assigned before the loop, so a value that is not plain integer text, such
	/// as 3.5 for MaxArmour, makes int.Parse throw FormatException and leaves a partly filled
	/// array.
	/// </summary>
	public void ProcessSquadmate()
	{
		string jsonBikes = PlayFabLogin.playfabScript.SquadmateDB;
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		SquadmateData = new SquadmateList[jsonResolved ["SquadmateList"].Count];
		for(int i=0;i<jsonResolved ["SquadmateList"].Count;i++)
		{
			SquadmateData[i].SuadmateName= jsonResolved ["SquadmateList"][i]["SuadmateName"].ToString();
			SquadmateData[i].WeaponType= int.Parse(jsonResolved ["SquadmateList"][i]["WeaponType"].ToString());
			SquadmateData[i].Rank= jsonResolved ["SquadmateList"][i]["Rank"].ToString();
			SquadmateData[i].InitialArmour= int.Parse(jsonResolved ["SquadmateList"][i]["InitialArmour"].ToString());
			SquadmateData[i].MaxArmour= int.Parse(jsonResolved ["SquadmateList"][i]["MaxArmour"].ToString());
			SquadmateData[i].InitialMarksManShip= int.Parse(jsonResolved ["SquadmateList"][i]["InitialMarksManShip"].ToString());
			SquadmateData[i].MaxMarksManShip= int.Parse(jsonResolved ["SquadmateList"][i]["MaxMarksManShip"].ToString());
			SquadmateData[i].InitialCQC= int.Parse(jsonResolved ["SquadmateList"][i]["InitialCQC"].ToString());
			SquadmateData[i].MaxCQC= int.Parse(jsonResolved ["SquadmateList"][i]["MaxCQC"].ToString());
			SquadmateData[i].InitialMorale= int.Parse(jsonResolved ["SquadmateList"][i]["InitialMorale"].ToString());
			SquadmateData[i].MaxMorale= int.Parse(jsonResolved ["SquadmateList"][i]["MaxMorale"].ToString());
			SquadmateData[i].InitialSanity= int.Parse(jsonResolved ["SquadmateList"][i]["InitialSanity"].ToString());
			SquadmateData[i].MaxSanity= int.Parse(jsonResolved ["SquadmateList"][i]["MaxSanity"].ToString());
			SquadmateData[i].InitialHealth= int.Parse(jsonResolved ["SquadmateList"][i]["InitialHealth"].ToString());
			SquadmateData[i].MaxHealth= int.Parse(jsonResolved ["SquadmateList"][i]["MaxHealth"].ToString());
			SquadmateData[i].SpecialSkill= int.Parse(jsonResolved ["SquadmateList"][i]["SpecialSkill"].ToString());
			SquadmateData[i].InitialHandiling= int.Parse(jsonResolved ["SquadmateList"][i]["InitialHandiling"].ToString());
			SquadmateData[i].MaxHandiling= int.Parse(jsonResolved ["SquadmateList"][i]["MaxHandiling"].ToString());
			SquadmateData[i].Equipment= jsonResolved ["SquadmateList"][i]["Equipment"].ToString();
			// These three JSON keys are lowercase, unlike the field names.
			SquadmateData[i].Kills= int.Parse(jsonResolved ["SquadmateList"][i]["kills"].ToString());
			SquadmateData[i].Missions= int.Parse(jsonResolved ["SquadmateList"][i]["missions"].ToString());
			SquadmateData[i].Comments= jsonResolved ["SquadmateList"][i]["comments"].ToString();
			SquadmateData[i].Health= float.Parse(jsonResolved["SquadmateList"][i]["Health"].ToString());
		}

	}


	/// <summary>
	/// Sizes SquadmateData to the whole list, but the loop bound of 1 fills only entry 0. With
	/// three squadmates in the JSON, entries 1 and 2 keep null strings and zero stats. An empty
	/// list throws on the index 0 access, so the JSON must hold at least one squadmate.
	/// </summary>
	public void ProcessSquadmateNew()
	{
		string jsonBikes = PlayFabLogin.playfabScript.SquadmateDB;
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		SquadmateData = new SquadmateList[jsonResolved ["SquadmateList"].Count];
		for(int i=0;i<1;i++)
		{
			SquadmateData[i].SuadmateName= jsonResolved ["SquadmateList"][i]["SuadmateName"].ToString();
			SquadmateData[i].WeaponType= int.Parse(jsonResolved ["SquadmateList"][i]["WeaponType"].ToString());
			SquadmateData[i].Rank= jsonResolved ["SquadmateList"][i]["Rank"].ToString();
			SquadmateData[i].InitialArmour= int.Parse(jsonResolved ["SquadmateList"][i]["InitialArmour"].ToString());
			SquadmateData[i].MaxArmour= int.Parse(jsonResolved ["SquadmateList"][i]["MaxArmour"].ToString());
			SquadmateData[i].InitialMarksManShip= int.Parse(jsonResolved ["SquadmateList"][i]["InitialMarksManShip"].ToString());
			SquadmateData[i].MaxMarksManShip= int.Parse(jsonResolved ["SquadmateList"][i]["MaxMarksManShip"].ToString());
			SquadmateData[i].InitialCQC= int.Parse(jsonResolved ["SquadmateList"][i]["InitialCQC"].ToString());
			SquadmateData[i].MaxCQC= int.Parse(jsonResolved ["SquadmateList"][i]["MaxCQC"].ToString());
			SquadmateData[i].InitialMorale= int.Parse(jsonResolved ["SquadmateList"][i]["InitialMorale"].ToString());
			SquadmateData[i].MaxMorale= int.Parse(jsonResolved ["SquadmateList"][i]["MaxMorale"].ToString());
			SquadmateData[i].InitialSanity= int.Parse(jsonResolved ["SquadmateList"][i]["InitialSanity"].ToString());
			SquadmateData[i].MaxSanity= int.Parse(jsonResolved ["SquadmateList"][i]["MaxSanity"].ToString());
			SquadmateData[i].InitialHealth= int.Parse(jsonResolved ["SquadmateList"][i]["InitialHealth"].ToString());
			SquadmateData[i].MaxHealth= int.Parse(jsonResolved ["SquadmateList"][i]["MaxHealth"].ToString());
			SquadmateData[i].SpecialSkill= int.Parse(jsonResolved ["SquadmateList"][i]["SpecialSkill"].ToString());
			SquadmateData[i].InitialHandiling= int.Parse(jsonResolved ["SquadmateList"][i]["InitialHandiling"].ToString());
			SquadmateData[i].MaxHandiling= int.Parse(jsonResolved ["SquadmateList"][i]["MaxHandiling"].ToString());
			SquadmateData[i].Equipment= jsonResolved ["SquadmateList"][i]["Equipment"].ToString();
			SquadmateData[i].Kills= int.Parse(jsonResolved ["SquadmateList"][i]["kills"].ToString());
			SquadmateData[i].Missions= int.Parse(jsonResolved ["SquadmateList"][i]["missions"].ToString());
			SquadmateData[i].Comments= jsonResolved ["SquadmateList"][i]["comments"].ToString();
			SquadmateData[i].Health= float.Parse(jsonResolved["SquadmateList"][i]["Health"].ToString());
		}

	}


	#endregion

	/// <summary>
	/// Builds one GunsList per entry of jsonLevels[levelType], branching on the shared gunType
	/// field rather than a parameter, so callers must set gunType first. Array fields are fetched
	/// under the fixed list name GunsList, which is also the levelType every caller in this class
	/// passes.
	/// </summary>
	GunsList[] getEachTypeOfLevels(string levelType, JsonData jsonLevels)
	{
		GunsList[] levels = new GunsList[jsonLevels[levelType].Count];
		// Layout 0: heat and cooldown values, armour-piercing, tracer and explosive flags, the
		// per-stat upgrade arrays and the unlock level.
		if(gunType==0){
		for(int i=0; i<jsonLevels[levelType].Count; i++)
		{
			levels[i].GunName = jsonLevels [levelType] [i]["GunName"].ToString();
			levels[i].GunDescription = jsonLevels [levelType] [i]["GunDescription"].ToString();
			levels[i].Range = float.Parse(jsonLevels [levelType] [i]["Range"].ToString());
			levels[i].CoolDownPerSecond = float.Parse(jsonLevels [levelType] [i]["CoolDownPerSecond"].ToString());
			levels[i].OverheatPerShot = float.Parse(jsonLevels [levelType] [i]["OverheatPerShot"].ToString());
			levels[i].GunDisabledDelay = float.Parse(jsonLevels [levelType] [i]["GunDisabledDelay"].ToString());
			levels[i].ReloadSpeed = float.Parse(jsonLevels [levelType] [i]["ReloadSpeed"].ToString());
			// ShieldOption goes through int.Parse and is then widened into the float field, so the
			// JSON must hold a whole number; text such as 0.5 throws.
			levels[i].ShieldOption = int.Parse(jsonLevels [levelType] [i]["ShieldOption"].ToString());
			levels[i].APAmmo = int.Parse(jsonLevels [levelType] [i]["APAmmo"].ToString());
			levels[i].Tracer = int.Parse(jsonLevels [levelType] [i]["Tracer"].ToString());
			levels[i].Explosive = int.Parse(jsonLevels [levelType] [i]["Explosive"].ToString());
			levels[i].DamageUpgradeValues = getFloatArrayList("GunsList",jsonLevels, "DamageUpgradeValues",i);
			levels[i].MagCapacityUpgradeValues = getFloatArrayList("GunsList",jsonLevels, "MagCapacityUpgradeValues",i);
			levels[i].RateofFireUpgradeValues=getFloatArrayList("GunsList",jsonLevels, "RateofFireUpgradeValues",i);
			levels[i].AccuracyUpgradeValues=getFloatArrayList("GunsList",jsonLevels, "AccuracyUpgradeValues",i);
			levels[i].CoolDownUpgradeValues=getFloatArrayList("GunsList",jsonLevels, "CoolDownUpgradeValues",i);
			levels[i].TripodUpgradeValues=getFloatArrayList("GunsList",jsonLevels, "CoolDownUpgradeValues",i);
			// The JSON key here is UnlockLevel, not the field name.
			levels[i].UnLockXPLevel = int.Parse(jsonLevels [levelType] [i]["UnlockLevel"].ToString());
		}}
		else
		{
			// Any nonzero gunType: single stat values, the reload bolt, handling, CQC and
			// preformatted display strings. The magazine array is the only upgrade array read in
			// this layout.
			for(int i=0; i<jsonLevels[levelType].Count; i++)
			{
				levels[i].GunName = jsonLevels [levelType] [i]["GunName"].ToString();
				levels[i].GunDescription = jsonLevels [levelType] [i]["GunDescription"].ToString();
				levels[i].Range = float.Parse(jsonLevels [levelType] [i]["Range"].ToString());
				levels[i].ReloadSpeed = float.Parse(jsonLevels [levelType] [i]["ReloadSpeed"].ToString());
				levels[i].ReloadBolt = float.Parse(jsonLevels [levelType] [i]["ReloadBolt"].ToString());
				levels[i].Accuracy = int.Parse(jsonLevels [levelType] [i]["Accuracy"].ToString());
				// The JSON keys RateofFire and DamageRate feed ROF and Damage.
				levels[i].ROF = float.Parse(jsonLevels [levelType] [i]["RateofFire"].ToString());
				levels[i].Damage = float.Parse(jsonLevels [levelType] [i]["DamageRate"].ToString());
				levels[i].APAmmo = int.Parse(jsonLevels [levelType] [i]["APAmmo"].ToString());
				levels[i].Tracer = int.Parse(jsonLevels [levelType] [i]["Tracer"].ToString());
				levels[i].Explosive = int.Parse(jsonLevels [levelType] [i]["Explosive"].ToString());
				levels[i].MagCapacityUpgradeValues = getFloatArrayList("GunsList",jsonLevels, "MagCapacityUpgradeValues",i);

				levels[i].Handilng = int.Parse(jsonLevels [levelType] [i]["Handling"].ToString());
				// CQC also goes through int.Parse before widening to the float CqcValue, so a
				// fractional value throws.
				levels[i].CqcValue = int.Parse(jsonLevels [levelType] [i]["CQC"].ToString());
				// The display strings are copied as text with no parsing, so their format is
				// whatever the JSON holds.
				levels[i].ReloadSpeedDisplay = jsonLevels [levelType] [i]["ReloadDisplay"].ToString();
				levels[i].ROFDisplay = jsonLevels [levelType] [i]["ROFDisplay"].ToString();
			}
		}
		return levels;
	}

	/// <summary>
	/// Walks jsonBikes[structName][index][arrayName] and parses each element as an int; an empty
	/// JSON array gives a zero-length result.
	/// </summary>
	int[] getIntArrayList(string structName, JsonData jsonBikes,string arrayName,int index)
	{
		int[] tempArray = new int[jsonBikes[structName][index][arrayName].Count];
		for(int i = 0; i<jsonBikes[structName][index][arrayName].Count ; i++)
		{
			tempArray[i] = int.Parse(jsonBikes[structName][index][arrayName][i].ToString());
		}
		return tempArray;
	}
	/// <summary>
	/// The same walk as getIntArrayList but with float.Parse: for [1.5, 2] it returns {1.5f, 2f}.
	/// The result is always a new array, so records never share one.
	/// </summary>
	float[] getFloatArrayList(string structName, JsonData jsonBikes,string arrayName,int index)
	{
		float[] tempArray = new float[jsonBikes[structName][index][arrayName].Count];
		for(int i = 0; i<jsonBikes[structName][index][arrayName].Count ; i++)
		{
			tempArray[i] = float.Parse(jsonBikes[structName][index][arrayName][i].ToString());
		}
		return tempArray;
	}
	/// <summary>
	/// IsStore is cleared on entry, so the test below loads all seven gun lists in turn, each
	/// replacing its list with a new array. gunType is written just before each getEachTypeOfLevels
	/// call because the helper reads it; a call placed before its assignment would parse with the
	/// previous layout.
	/// </summary>
	void ProcessGunDetails()
	{
		IsStore=false;
		JsonData jsondata = null;

		if(!IsStore)
		{

			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.MachineGunsDB);
			// Only the machine-gun data uses layout 0, and the value must be set before the call,
			// not after.
			gunType=0;
			MachineGunList = getEachTypeOfLevels("GunsList", jsondata);

			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.RifleGunsDB);
			// Every remaining list uses layout 1. The assignment is repeated per block, so each
			// block sets its own layout whatever order the blocks are in.
			gunType=1;
			RifleGunList = getEachTypeOfLevels("GunsList", jsondata);
			
			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.PistolGunsDB);
			gunType=1;
			PistolGunList = getEachTypeOfLevels("GunsList", jsondata);
			
			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.SubMachineGunsDB);
			gunType=1;
			SubMachineGunList = getEachTypeOfLevels("GunsList", jsondata);
			
			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.SemiRifleGunsDB);
			gunType=1;
			SemiRifleGunList = getEachTypeOfLevels("GunsList", jsondata);

			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.ShotGunsDB);
			gunType=1;
			ShotGunList = getEachTypeOfLevels("GunsList", jsondata);
			
			jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.lightMachineGunsDB);
			gunType=1;
			lightMachineGunList = getEachTypeOfLevels("GunsList", jsondata);
		}
		else
		{
			if(gunDataType == 1)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.MachineGunsDB);
				gunType=0;
				MachineGunList = getEachTypeOfLevels("GunsList", jsondata);
			}
			if(gunDataType == 0)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.RifleGunsDB);
				gunType=1;
				RifleGunList = getEachTypeOfLevels("GunsList", jsondata);
			}
			if(gunDataType == 2)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.PistolGunsDB);
				gunType=1;
				PistolGunList = getEachTypeOfLevels("GunsList", jsondata);
			}
			if(gunDataType == 3)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.SubMachineGunsDB);
				gunType=1;
				SubMachineGunList = getEachTypeOfLevels("GunsList", jsondata);
			}
			if(gunDataType == 5)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.SemiRifleGunsDB);
				gunType=1;
				SemiRifleGunList = getEachTypeOfLevels("GunsList", jsondata);
			}
			if(gunDataType == 4)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.ShotGunsDB);
				gunType=1;
				ShotGunList = getEachTypeOfLevels("GunsList", jsondata);
			}
			if(gunDataType == 6)
			{
				jsondata = JsonMapper.ToObject(PlayFabLogin.playfabScript.lightMachineGunsDB);
				gunType=1;
				lightMachineGunList = getEachTypeOfLevels("GunsList", jsondata);
			}

		}
		// Reached only when no parse above threw. An exception leaves the flag as it was, which
		// can still be true from an earlier call.
		IsFetchCompleted = true;
	}


	/// <summary>
	/// Public entry that reloads every gun list from the current PlayFabLogin strings;
	/// ProcessGunDetails clears IsStore itself as well.
	/// </summary>
	public void AllGunDetailsFetch()
	{
		IsStore=false;
		ProcessGunDetails ();
	}

	//Process The Currency Details from CurrencyPriceList
	public void ProcessPriceList()
	{
		string jsonBikes = PlayFabLogin.playfabScript.CurrencyListPriceList;
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		// Each CurrencyPriceList entry becomes one CurrencyList; the counts must be whole numbers
		// while the prices may be fractional.
		CurrencyPricrData = new CurrencyList[jsonResolved ["CurrencyPriceList"].Count];
		for(int i=0;i<jsonResolved ["CurrencyPriceList"].Count;i++)
		{
			CurrencyPricrData[i].WarbondsCount= int.Parse(jsonResolved ["CurrencyPriceList"][i]["WarbondsCount"].ToString());
			CurrencyPricrData[i].SovereignsCount= int.Parse(jsonResolved ["CurrencyPriceList"][i]["SovereignsCount"].ToString());
			CurrencyPricrData[i].Warbondsprice= float.Parse(jsonResolved["CurrencyPriceList"][i]["WarbondsPrice"].ToString());
			CurrencyPricrData[i].Sovereignsprice= float.Parse(jsonResolved["CurrencyPriceList"][i]["SovereignsPrice"].ToString());
		}
	}

	//Get the Instant Prices for items
	public void ProcessInstantPriceList()
	{
		string jsonBikes = PlayFabLogin.playfabScript.InstantListPriceList;
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		// Each field is looked up by key, so the order of keys inside a JSON entry does not
		// matter; Timer is the only float.
		InstantData = new InstantPriceList[jsonResolved ["InstantPriceList"].Count];
		for(int i=0;i<jsonResolved ["InstantPriceList"].Count;i++)
		{
			InstantData[i].CurrencyType= int.Parse(jsonResolved ["InstantPriceList"][i]["CurrencyType"].ToString());
			InstantData[i].CurrencyAmount= int.Parse(jsonResolved ["InstantPriceList"][i]["CurrencyAmount"].ToString());
			InstantData[i].Timer= float.Parse(jsonResolved ["InstantPriceList"][i]["Timer"].ToString());
						}
	}

	public void ProcessGameDBList()
	{
		string jsonBikes = PlayFabLogin.playfabScript.GameDataList; 
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		// One GameDBList per GameDataList entry; the WavePerResourcePoint key is not kept in the
		// struct but written to PlayerPrefs below.
		GameDB = new GameDBList[jsonResolved ["GameDataList"].Count];
		for(int i=0;i<jsonResolved ["GameDataList"].Count;i++)
		{
			GameDB[i].InitialWarbondsCount= int.Parse(jsonResolved ["GameDataList"][i]["InitialWarbondsCount"].ToString());
			GameDB[i].XpPerkill= int.Parse(jsonResolved ["GameDataList"][i]["XpPerkill"].ToString());
			GameDB[i].InitialSovereignsCount= int.Parse(jsonResolved ["GameDataList"][i]["InitialSovereignsCount"].ToString());
			GameDB[i].dailyRewardTime= float.Parse(jsonResolved ["GameDataList"][i]["DailyRewardTime"].ToString());
			GameDB[i].playerHealth= float.Parse(jsonResolved ["GameDataList"][i]["PlayerHealth"].ToString());

			// Written once per entry, so with several GameDataList entries the last entry's value
			// is the one PlayerPrefs keeps.
			PlayerPrefs.SetInt("wavePerResourcePoint",int.Parse(jsonResolved ["GameDataList"][i]["WavePerResourcePoint"].ToString()));
		}
	}

	public void ProcessDailyRewardList()
	{
		string jsonBikes = PlayFabLogin.playfabScript.dailyRewardList; 
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		// One DailyRewardList per DailyRewardList entry; both counts must be whole numbers.
		RewardDB = new DailyRewardList[jsonResolved ["DailyRewardList"].Count];
		for(int i=0;i<jsonResolved ["DailyRewardList"].Count;i++)
		{
			RewardDB[i].SovereignsCount= int.Parse(jsonResolved ["DailyRewardList"][i]["SovereignsCount"].ToString());
			RewardDB[i].WarbondsCount= int.Parse(jsonResolved ["DailyRewardList"][i]["WarbondsCount"].ToString());
		}
	}
	public void ProcessTestGameDBList()
	{
		// Reads the TestList asset rather than a PlayFabLogin string and builds one GameTestList
		// per BoltActionRifles entry; only one field of each record is set, and the others stay
		// zero.
		string jsonBikes = TestList.text; 
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		TestGameDB = new GameTestList[jsonResolved ["BoltActionRifles"].Count];
		for(int i=0;i<jsonResolved ["BoltActionRifles"].Count;i++)
		{
			TestGameDB[i].InitialWarbondsCount= int.Parse(jsonResolved ["BoltActionRifles"][i]["Accuracy"].ToString());

		}
	}

	public void ProcessFeedbackList()
	{
		// Reads the feedbackList asset rather than a PlayFabLogin string. The JSON keys start with
		// a capital letter, unlike the fields, and every value is copied as text.
		string jsonBikes = feedbackList.text; 
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		feedBackDB = new FeedbackList[jsonResolved ["FeedbackList"].Count];
		for(int i=0;i<jsonResolved ["FeedbackList"].Count;i++)
		{
			feedBackDB[i].qustion = jsonResolved ["FeedbackList"][i]["Qustion"].ToString();
			feedBackDB[i].anzOne = jsonResolved ["FeedbackList"][i]["AnzOne"].ToString();
			feedBackDB[i].anzTwo = jsonResolved ["FeedbackList"][i]["AnzTwo"].ToString();
			feedBackDB[i].anzThree = jsonResolved ["FeedbackList"][i]["AnzThree"].ToString();
			feedBackDB[i].anzFour = jsonResolved ["FeedbackList"][i]["AnzFour"].ToString();
			feedBackDB[i].anzFive = jsonResolved ["FeedbackList"][i]["AnzFive"].ToString();
			feedBackDB[i].eventName = jsonResolved ["FeedbackList"][i]["EventName"].ToString();
		}
	}

	public void ProcessCameraDatList()
	{
		string jsonBikes = PlayFabLogin.playfabScript.cameraList; 
		var jsonResolved = JsonMapper.ToObject(jsonBikes);
		// PlayFabCall runs this in every scene; CameraDB gets one entry per CameraValueList item,
		// with all three speeds parsed as floats.
		CameraDB = new CameraDataList[jsonResolved ["CameraValueList"].Count];
		for(int i=0;i<jsonResolved ["CameraValueList"].Count;i++)
		{
			CameraDB[i].swipeSpeedLow = float.Parse(jsonResolved ["CameraValueList"][i]["swipeSpeedLow"].ToString());
			CameraDB[i].swipeSpeedHigh = float.Parse(jsonResolved ["CameraValueList"][i]["swipeSpeedHigh"].ToString());
			CameraDB[i].SpeedFactor = float.Parse(jsonResolved ["CameraValueList"][i]["SpeedFactor"].ToString());
		}
	}
}
