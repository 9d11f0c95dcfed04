/*
 * Reports gameplay analytics to two back ends. Awake starts a Flurry session with the
 * inspector-set platform keys. Start registers this component as a static shared instance that
 * survives scene loads, and caches the Flurry service. Each public OnEvent method then may begin a
 * Flurry event and sends a PlayFab player event whose name is the versionNo prefix plus a fixed or
 * caller-given name, with a dictionary body of its arguments under fixed keys. Sends are
 * fire-and-forget: the callbacks only write to the Unity console.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab;
using Analytics;

public class PlayFabEvent : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it is null until this component's Start runs, and the Start of any later
	/// instance replaces it.
	/// </summary>
	public static PlayFabEvent playfabEventScript;

	/// <summary>
	/// Cached in Start and used by every method that calls BeginLogEvent; OnEventFeedBackQus,
	/// OnEventFeedBackWave and OnEventSMCount never touch it.
	/// </summary>
	IAnalytics service;

	//Flurry Setting
	[Header("Flurry Settings")]
	[SerializeField]
	private string _iosApiKey = string.Empty;
	/// <summary>
	/// Both keys are read in Awake, so their values have to be set on the serialized component
	/// before it wakes.
	/// </summary>
	[SerializeField]
	private string _androidApiKey = string.Empty;

	void Awake()
	{
		// Runs in Awake, ahead of any Start, so the session is begun before Start caches service
		// for the OnEvent methods; Awake reaches the instance through
		// MonoSingleton<Flurry>.Instance, while Start uses Flurry.Instance.
		IAnalytics analytics = MonoSingleton<Flurry>.Instance;
		analytics.SetLogLevel(LogLevel.All);
		analytics.StartSession(_iosApiKey, _androidApiKey);
	}

	/// <summary>
	/// Conditional on UNITY_EDITOR: in builds without that symbol the compiler drops every call to
	/// this method, including evaluation of its arguments.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	void Assert(bool condition, String message, UnityEngine.Object context)
	{
		if (condition)
		{
			return;
		}
	}

	/// <summary>
	/// Same conditional compilation as Assert, so calls vanish outside editor builds.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	void AssertNotNull(System.Object target, String message, UnityEngine.Object context)
	{
	}

	// Use this for initialization
	void Start()
	{
		// Publishes this instance for static access by other scripts.
		playfabEventScript = this;
		// Keeps the game object, and with it this component and its static reference, alive across
		// scene loads.
		DontDestroyOnLoad(gameObject);
		// service is null until this line runs, so an OnEvent method that calls
		// service.BeginLogEvent before Start would throw NullReferenceException.
		service = Flurry.Instance;
	}

	/// <summary>
	/// Prefixed to every PlayFab event name: "0015" + "Sensitivity" gives "0015Sensitivity".
	/// Changing it files later events under new names.
	/// </summary>
	string versionNo = "0015";
	string tempEventName = string.Empty;

	#region Sensitivity settings
	//Sensitivity 
	public void OnEventSensitivity(float value)
	{
		service.BeginLogEvent("Sensitivity");

		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"Sensitivity", value}
						
			},
			EventName = versionNo + "Sensitivity"
		};
		// Asynchronous: the method returns before the server answers. The callbacks only log, so a
		// failed send is neither retried nor reported to the caller.
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Sensitivity settings

	#region Device Details
	//Device Details 
	public void OnEventGPU(string value)
	{
		// The Flurry event name embeds the GPU string ("GPUNAME " + "X" gives "GPUNAME X"), so
		// each distinct GPU yields its own Flurry event. PlayFab instead uses the fixed name
		// "0015GPUNAME" and carries the value in the body.
		service.BeginLogEvent("GPUNAME " + value);

		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"GPUName", value}
						
			},
			EventName = versionNo + "GPUNAME"
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Device Details

	#region Feadback
	//QUS
	public void OnEventFeedBackQus(string qustion, string ans1, string ans2, string ans3, string ans4, string ans5, string eventName)
	{

		// No Flurry call here. The event name comes from the caller, so eventName "Survey" is sent
		// as "0015Survey". The question and five answers go under keys that end in a colon.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"Q:", qustion},
		{"ANS1:",ans1 },
		{"ANS2:",ans2 },
		{"ANS3:",ans3 },
		{"ANS4:",ans4 },
		{"ANS5:",ans5}
			},
			EventName = versionNo + eventName
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	public void OnEventFeedBackWave(string levelName, string waveName, int totalwaveCount)
	{

		// Only PlayFab is told. The name is fixed to "0015WaveDetails", and totalwaveCount is sent
		// as an int.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"LevelName", levelName},
		{"WaveName",waveName },
		{"TotalWaveCount",totalwaveCount }

			},
			EventName = versionNo + "WaveDetails"
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}


	//TD sign button
	public void OnEventSMCount(string levelName, int squadCount)
	{

		// The name is fixed to "0015TD_SquadCount"; like the wave method, this one makes no use of
		// service.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"LevelName", levelName},
		{"SquadCount",squadCount }

			},
			EventName = versionNo + "TD_SquadCount"
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	//Selected Ammo Type
	public void OnEventAmmoSelection(string levelName, string ammotype)
	{
		// The Flurry name is the literal "Special_Ammo " with a trailing space, while the PlayFab
		// name built below is "0015Special_Ammo", so the two strings are not equal.
		service.BeginLogEvent("Special_Ammo ");


		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"LevelName", levelName},
		{"AmmoType",ammotype }

			},
			EventName = versionNo + "Special_Ammo"
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	//FeedBACK
	public void OnEventFeedBack(string FeedBack)
	{
		// Free text goes under the key "FeedBack" in the event "0015FeedBack".
		service.BeginLogEvent("FeedBack");

		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"FeedBack", FeedBack},
						
			},
			EventName = versionNo + "FeedBack"
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Feadback

	#region Tutorials
	//Begenning 
	public void OnEventTut(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string infoname, string levelName, string leveltype)
	{
		// From here on, the caller's EventNameTemp names both events. Flurry gets it unchanged and
		// PlayFab gets it with the versionNo prefix, so "TutStart" becomes "0015TutStart".
		service.BeginLogEvent(EventNameTemp);

		// cashCount and goldCount go under "WarBonds" and "Soverigns". Every tutorial, game-over,
		// loadout and claim method below sends these same two keys plus "XPLevel".
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"InfoName",  infoname },
		{"LevelName",levelName },
		{"Leveltype", leveltype }
						
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	//Begenning 
	public void OnEventTutTD(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string infoname, string levelName,
							int barbareCount, int TankblockrtCount, int flameCount, int minesCount)
	{
		// Same shape as OnEventTut, except that leveltype is replaced by four int counts.
		service.BeginLogEvent(EventNameTemp);

		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"InfoName",  infoname },
		{"LevelName",levelName },
		{"BarbareCount",barbareCount },
		{"TankblockrtCount",TankblockrtCount },
		{"FlameCount",flameCount },
		{"MinesCount",minesCount }
						
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	public void OnEventTutStore(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string WeponName, string WeponType, int count)
	{
		service.BeginLogEvent(EventNameTemp);

		// count is sent under the key "WeponBuyCount".
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"WeponName",WeponName },
		{"WeponType",WeponType },
		{"WeponBuyCount",count }
						
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	/// <summary>
	/// OnEventTutHospital and OnEventTutRoster build identical bodies, so only the caller's
	/// EventNameTemp tells their events apart on the server.
	/// </summary>
	public void OnEventTutHospital(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string SMName)
	{
		service.BeginLogEvent(EventNameTemp);

		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"SMName",SMName }
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	public void OnEventTutRoster(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string SMName)
	{
		service.BeginLogEvent(EventNameTemp);

		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"SMName",SMName }
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Tutorials

	#region End level settings
	public void OnEventGameOverNext(string EventNameTemp, float cashCount, float goldCount, float xpLevel, int killCount, int headshotCount, string levelName, string win)
	{
		service.BeginLogEvent(EventNameTemp);

		// win is a string stored under "Win/Lose". The keys "killCount" and "levelName" start
		// lowercase, unlike the "LevelName" used elsewhere, so queries must match each event's
		// exact key.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"killCount",  killCount},
		{"HeadshotCount",  headshotCount },
		{"levelName", levelName},
		{"Win/Lose", win }
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	public void OnEventGameOverRevive(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string levelName, int smXpLevel, string smGunName)
	{
		service.BeginLogEvent(EventNameTemp);

		// smXpLevel is an int here, while SMXp in OnEventLoadOutEquip is a float, so the two XP
		// fields arrive with different numeric types.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"LevelName",  levelName},
		{"SMXpLevel",  smXpLevel },
		{"SMGunName", smGunName }
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}

	public void OnEventGameOverSMLose(string EventNameTemp, float cashCount, float goldCount, float xpLevel, int smXpLevel, string smGunName, int SMKill)
	{
		service.BeginLogEvent(EventNameTemp);

		// SMKill is sent under "SMKillCount", and unlike the other game-over events, no level name
		// is included.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"SMXpLevel",  smXpLevel },
		{"SMGunName", smGunName},
		{"SMKillCount",SMKill }
						
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion End level settings

	#region Roster selection Events
	public void OnEventLoadOutEquip(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string WeponName, string WeponType, string squadName, float SMXp)
	{
		service.BeginLogEvent(EventNameTemp);

		// squadName goes under "SMName", the same key the hospital and roster tutorial events use.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"WeponName",  WeponName},
		{"WeponType",  WeponType },
		{"SMName",squadName },
		{"SMXP",SMXp }
						
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Roster selection Events

	#region Tadactic supply settings
	public void OnEventTD(string EventNameTemp, int howtzerCount, int airStrikeCount, int flareCount, int grenadeCount)
	{
		service.BeginLogEvent(EventNameTemp);

		// Only four int supply counts are sent, with none of the currency or XP fields that most
		// other events carry.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"Howtzer",howtzerCount },
		{"Airstrike", airStrikeCount },
		{"Flare", flareCount},
		{"Grenade",grenadeCount }
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Tadactic supply settings


	#region Serial Order settings
	public void OnEventOrder(string EventNameTemp, string oderType)
	{
		service.BeginLogEvent(EventNameTemp);

		// oderType is sent under the key "OrderName".
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"OrderName", oderType }
			},
			EventName = versionNo + EventNameTemp
		};
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Serial Order settings


	#region Claim the reward at end of level
	public void OnEventGameoverClaim(string EventNameTemp, float cashCount, float goldCount, float xpLevel, string levelName, int warbondCount, int soverginCount)
	{
		service.BeginLogEvent(EventNameTemp);

		// Current balances (cashCount and goldCount, as floats) and the reward just claimed
		// (warbondCount and soverginCount, as ints) travel side by side under separate keys.
		var request = new WriteClientPlayerEventRequest
		{
			Body = new Dictionary<string, object> {
		{"WarBonds", cashCount },
		{"Soverigns",  goldCount},
		{"XPLevel",  xpLevel},
		{"LevelName",  levelName},
		{"WarBond_Reward",warbondCount },
		{"Sovereign_Reward",soverginCount }
			},
			EventName = versionNo + EventNameTemp
		};

		// Same fire-and-forget send as every other method, so no result reaches the caller.
		PlayFabClientAPI.WritePlayerEvent(request, result =>
		{
			Debug.Log("Success");
		}, error =>
		{
			Debug.LogError(error.GenerateErrorReport());
		});
	}
	#endregion Claim the reward at end of level
}
