/*
 * Parses JSON strings held by PlayFabLogin.playfabScript into arrays of small structs for enemies,
 * armour, helmets, grenades, masks and XP values, using LitJson. Awake keeps a single instance in
 * the static instance field, and other code reads the arrays through Instance. GetAllData fills
 * the armour, helmet, grenade, mask and XP arrays in turn, while ProcessEnemyList has to be called
 * on its own to fill enemyData. Each Process method assigns a new array, so code still holding an
 * earlier array keeps the old values.
 */
using UnityEngine;
using LitJson;
public class EnmyJsonValue : MonoBehaviour {
	
	/// <summary>
	/// Set by the first Awake and null until then, so reading Instance before any Awake has run
	/// returns null.
	/// </summary>
	public static EnmyJsonValue instance = null;

	//Enemy list 
	[SerializeField]
	public TextAsset enemyDataJson;
	[SerializeField]
	public TextAsset ArmourDataList;
	[SerializeField]
	public TextAsset  HelmetDataList;
	[SerializeField]
	public TextAsset  GrenadeDataList;
	[SerializeField]
	public TextAsset MaskDataList;
	[SerializeField]
	public TextAsset  XpDataList;
	/// <summary>
	/// Each array stays null until its matching Process method has run.
	/// </summary>
	public EnemyDatList[] enemyData;
	public ArmourList[] ArmourData;
	public HelmetList[] HelmetData;
	public GrenadeList[] GrenadeData;
	public MaskList[] MaskData;
	public XPList[] XpData;

	/// <summary>
	/// Holds one entry per element of the EnemyListList JSON array, in the same order, so
	/// enemyData[i] matches the i-th JSON object.
	/// </summary>
	public struct EnemyDatList
	{
		public int   EnemyType;
		public float Health;
		public float  Damage;
		public float  CQCDamage ;
		public float  Speed;
		public float  Range ;
		public int ClipSize;
		public float Accuracy;
		public float  GrenadeRange  ;
		public float  GrenadeInnerDamage  ;
		public float  GrenadeOuterDamage  ;
		public int  BossAttackRate ;  
	}


	public struct ArmourList
	{
		public float Health;
	}
	public  struct HelmetList
	{
		public float Health;
	}

	public struct GrenadeList
	{
		public float InnerDamage;
		public float OuterDamage;
		public int Range;
	}
	public struct MaskList
	{
		public float Health;
	}
	public struct XPList
	{
		public int  XpCount;
	}

	/// <summary>
	/// Walks jsonBikes[structName][index][arrayName] as a JSON array and converts each element
	/// through its string form, so int.Parse throws on any element that is not a whole number.
	/// </summary>
	int[]  getIntArrayList(string structName,JsonData jsonBikes,string arrayName,int index)
	{
		int[] StringArray = new int[jsonBikes[structName][index][arrayName].Count];
		for (int m = 0; m < jsonBikes[structName][index][arrayName].Count; m++) {
			StringArray [m] = int.Parse(jsonBikes [structName] [index] [arrayName] [m].ToString ());
		}
		return StringArray;
	}
	/// <summary>
	/// Same walk as getIntArrayList but with float.Parse, which reads the text using the current
	/// culture's number format.
	/// </summary>
	float[]  getFloatArrayList(string structName,JsonData jsonBikes,string arrayName,int index)
	{
		float[] StringArray = new float[jsonBikes[structName][index][arrayName].Count];
		for (int m = 0; m < jsonBikes[structName][index][arrayName].Count; m++) {
			StringArray [m] = float.Parse(jsonBikes [structName] [index] [arrayName] [m].ToString ());
		
		}
		return StringArray;
	}

	public static EnmyJsonValue Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Keeps the first instance: any later object carrying this component destroys its whole
	/// GameObject and returns before it can overwrite instance.
	/// </summary>
	void Awake()
	{
		if (instance != null)
		{
			Destroy(this.gameObject);
			return;
		}
		instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// enemyData is not filled here; ProcessEnemyList must be called separately.
	/// </summary>
	public void GetAllData(){
		ProcessArmourList ();
	    ProcessHelmetList ();
        ProcessGrenadeList ();
	    ProcessMaskList ();
	    ProcessXpList ();
	}

	public void  ProcessEnemyList(){
		var jsonString = PlayFabLogin.playfabScript.enemyDataJson; 
		JsonData  dapaAmmoInformaiion = JsonMapper.ToObject(jsonString); 

		// The array length equals the JSON array length, and each field is parsed from the
		// element's string form, so a value that fails to parse throws and leaves the later
		// entries at their default zero values.
		enemyData = new EnemyDatList[dapaAmmoInformaiion["EnemyListList"].Count];
		for (int i = 0; i < dapaAmmoInformaiion["EnemyListList"].Count; i++) {  
			enemyData[i].EnemyType =    int.Parse(dapaAmmoInformaiion["EnemyListList"][i]["EnemyType"].ToString());
			enemyData[i].Health = float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["Health"].ToString());
			enemyData[i].Damage  =  float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["Damage"].ToString());
			enemyData[i].CQCDamage  =  float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["CQCDamage"].ToString());
			enemyData[i].Speed = float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["Speed"].ToString());
			enemyData[i].Range = float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["Range"].ToString());
			enemyData[i].ClipSize = int.Parse(dapaAmmoInformaiion["EnemyListList"][i]["ClipSize"].ToString());
			enemyData[i].Accuracy = float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["Accuracy"].ToString());
			enemyData[i].GrenadeRange  =  float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["GrenadeRange"].ToString());
			enemyData[i].GrenadeInnerDamage  =  float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["GrenadeInnerDamage"].ToString());
			enemyData[i].GrenadeOuterDamage  =  float.Parse(dapaAmmoInformaiion["EnemyListList"][i]["GrenadeOuterDamage"].ToString());
			enemyData[i].BossAttackRate  =  int.Parse(dapaAmmoInformaiion["EnemyListList"][i]["BossAttackRate"].ToString());
            
		} 
	}

	public void  ProcessArmourList(){
		var jsonString = PlayFabLogin.playfabScript.ArmourDataList; 
		JsonData  dapaAmmoInformaiion = JsonMapper.ToObject(jsonString); 

		ArmourData = new ArmourList[dapaAmmoInformaiion["ArmourList"].Count];
		for (int i = 0; i < dapaAmmoInformaiion["ArmourList"].Count; i++) {  
			ArmourData[i].Health = float.Parse(dapaAmmoInformaiion["ArmourList"][i]["Health"].ToString());
		} 
	}
	public void  ProcessHelmetList(){
		var jsonString = PlayFabLogin.playfabScript.HelmetDataList; 
		JsonData  dapaAmmoInformaiion = JsonMapper.ToObject(jsonString); 

		HelmetData = new HelmetList[dapaAmmoInformaiion["HelmetList"].Count];
		for (int i = 0; i < dapaAmmoInformaiion["HelmetList"].Count; i++) {  
			HelmetData[i].Health = float.Parse(dapaAmmoInformaiion["HelmetList"][i]["Health"].ToString());
		} 
	}
    public void  ProcessGrenadeList(){
		var jsonString = PlayFabLogin.playfabScript.GrenadeDataList; 
		JsonData  dapaAmmoInformaiion = JsonMapper.ToObject(jsonString); 

		GrenadeData = new GrenadeList[dapaAmmoInformaiion["GrenadeList"].Count];
		for (int i = 0; i < dapaAmmoInformaiion["GrenadeList"].Count; i++) {  
			GrenadeData[i].InnerDamage = float.Parse(dapaAmmoInformaiion["GrenadeList"][i]["InnerDamage"].ToString());
			GrenadeData[i].OuterDamage = float.Parse(dapaAmmoInformaiion["GrenadeList"][i]["OuterDamage"].ToString());
			// Range is parsed as an int, so a JSON value such as 2.5 makes int.Parse throw rather
			// than round.
			GrenadeData[i].Range = int.Parse(dapaAmmoInformaiion["GrenadeList"][i]["Range"].ToString());
		}
	}
	public void  ProcessMaskList(){
		var jsonString = PlayFabLogin.playfabScript.MaskDataList; 
		JsonData  dapaAmmoInformaiion = JsonMapper.ToObject(jsonString); 

		MaskData = new MaskList[dapaAmmoInformaiion["MaskList"].Count];
		for (int i = 0; i < dapaAmmoInformaiion["MaskList"].Count; i++) {  
			MaskData[i].Health = float.Parse(dapaAmmoInformaiion["MaskList"][i]["Health"].ToString());
		}
	}
	public void  ProcessXpList(){
		var jsonString = PlayFabLogin.playfabScript.XpDataList; 
		JsonData  dapaAmmoInformaiion = JsonMapper.ToObject(jsonString); 

		// Reads the XpValueList array and its XPCount key, whose spellings differ from the struct
		// and field names.
		XpData = new XPList[dapaAmmoInformaiion["XpValueList"].Count];
		for (int i = 0; i < dapaAmmoInformaiion["XpValueList"].Count; i++) {  
			XpData[i].XpCount = int.Parse(dapaAmmoInformaiion["XpValueList"][i]["XPCount"].ToString());
		}
	}
}
