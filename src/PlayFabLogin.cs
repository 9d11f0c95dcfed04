using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// The game's start, held by scene 0. Signs the player in to PlayFab with the device's id, takes
/// the title data (one key a field, same names) into its fields, has the data holders kept from
/// scene 0 parse the enemy and level lists, and then loads the trench home. The one instance is
/// kept across scenes; the data holders read their JSON text from its fields.
/// </summary>
public class PlayFabLogin : MonoBehaviour
{
	public static PlayFabLogin playfabScript;

	//Squadmates and guns
	public string SquadmateDB, MachineGunsDB, RifleGunsDB, PistolGunsDB, SubMachineGunsDB, SemiRifleGunsDB, ShotGunsDB, lightMachineGunsDB;
	//Price lists
	public string MachineGunPriceList, RifileGunPriceList, SemiAutoGunPriceList, ShotGunGunGunPriceList, LightMachineGunPriceList, SubMachineGunList, PistolGunListText;
	public string MaskPriceList, GrenadePriceList, ArmourListText, BayonetListText, PerksListText, HelmetPriceList, DefenceItemPriceList;
	public string CurrencyListPriceList, InstantListPriceList, GameDataList, dailyRewardList, cameraList;
	//Enemies, equipment and XP
	public string enemyDataJson, ArmourDataList, HelmetDataList, GrenadeDataList, MaskDataList, XpDataList;
	//Levels
	public string NormalLevel, AbbeyLevel, warFactoryLevel, E_HQLevel;

	public string playFabId;
	int notificationId;

	void Awake()
	{
		if (playfabScript != null && playfabScript != this)
		{
			Destroy(gameObject);
			return;
		}
		playfabScript = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		var request = new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
		PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnPlayFabError);
	}

	void OnLoginSuccess(LoginResult result)
	{
		playFabId = result.PlayFabId;
		Debug.Log("PlayFab login: " + playFabId);
		// A new player: the loadout's header seeds the starting currency from the game data once.
		if (!PlayerPrefs.HasKey("isFirstTime")) PlayerPrefs.SetInt("isFirstTime", 1);
		PlayFabClientAPI.GetTitleData(new GetTitleDataRequest(), OnTitleData, OnPlayFabError);
	}

	void OnTitleData(GetTitleDataResult result)
	{
		Dictionary<string, string> data = result.Data;
		SquadmateDB = TitleValue(data, "SquadmateDB");
		MachineGunsDB = TitleValue(data, "MachineGunsDB");
		RifleGunsDB = TitleValue(data, "RifleGunsDB");
		PistolGunsDB = TitleValue(data, "PistolGunsDB");
		SubMachineGunsDB = TitleValue(data, "SubMachineGunsDB");
		SemiRifleGunsDB = TitleValue(data, "SemiRifleGunsDB");
		ShotGunsDB = TitleValue(data, "ShotGunsDB");
		lightMachineGunsDB = TitleValue(data, "lightMachineGunsDB");
		MachineGunPriceList = TitleValue(data, "MachineGunPriceList");
		RifileGunPriceList = TitleValue(data, "RifileGunPriceList");
		SemiAutoGunPriceList = TitleValue(data, "SemiAutoGunPriceList");
		ShotGunGunGunPriceList = TitleValue(data, "ShotGunGunGunPriceList");
		LightMachineGunPriceList = TitleValue(data, "LightMachineGunPriceList");
		SubMachineGunList = TitleValue(data, "SubMachineGunList");
		PistolGunListText = TitleValue(data, "PistolGunListText");
		MaskPriceList = TitleValue(data, "MaskPriceList");
		GrenadePriceList = TitleValue(data, "GrenadePriceList");
		ArmourListText = TitleValue(data, "ArmourListText");
		BayonetListText = TitleValue(data, "BayonetListText");
		PerksListText = TitleValue(data, "PerksListText");
		HelmetPriceList = TitleValue(data, "HelmetPriceList");
		DefenceItemPriceList = TitleValue(data, "DefenceItemPriceList");
		CurrencyListPriceList = TitleValue(data, "CurrencyListPriceList");
		InstantListPriceList = TitleValue(data, "InstantListPriceList");
		GameDataList = TitleValue(data, "GameDataList");
		dailyRewardList = TitleValue(data, "dailyRewardList");
		cameraList = TitleValue(data, "cameraList");
		enemyDataJson = TitleValue(data, "enemyDataJson");
		ArmourDataList = TitleValue(data, "ArmourDataList");
		HelmetDataList = TitleValue(data, "HelmetDataList");
		GrenadeDataList = TitleValue(data, "GrenadeDataList");
		MaskDataList = TitleValue(data, "MaskDataList");
		XpDataList = TitleValue(data, "XpDataList");
		NormalLevel = TitleValue(data, "NormalLevel");
		AbbeyLevel = TitleValue(data, "AbbeyLevel");
		warFactoryLevel = TitleValue(data, "warFactoryLevel");
		E_HQLevel = TitleValue(data, "E_HQLevel");

		// Nothing else starts the parsing of the enemy and level lists.
		EnmyJsonValue.instance.ProcessEnemyList();
		LevelCreation.Instance.ProcessLevelData();
		LevelCreation.Instance.ProcessAbbeyLevelData();
		LevelCreation.Instance.ProcessW_FLevelData();
		LevelCreation.Instance.ProcessE_HQLevelData();

		// Same rule as the home buttons: the evening trench once TrenchDayMode is on from level 6.
		if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
		{
			SceneManager.LoadScene(18);
		}
		else
		{
			SceneManager.LoadScene(1);
		}
	}

	string TitleValue(Dictionary<string, string> data, string key)
	{
		string value;
		if (!data.TryGetValue(key, out value)) Debug.LogError("PlayFab title data has no key " + key);
		return value;
	}

	void OnPlayFabError(PlayFabError error)
	{
		Debug.LogError(error.GenerateErrorReport());
	}

	/// <summary>
	/// Hands a reminder to the device's notification service, shown delaySeconds from now.
	/// </summary>
	public void LocalNotificationCall(int delaySeconds, string message)
	{
		notificationId++;
		LocalNotification.SendNotification(notificationId, TimeSpan.FromSeconds(delaySeconds), message);
	}
}
