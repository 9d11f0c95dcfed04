using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Base of the screens that report level and campaign events (store, loadout, map, battle). Each
/// event is written as a PlayFab player event, the service PlayFabEvent writes to.
/// </summary>
public class ZWarAnalytics : MonoBehaviour
{
    public enum environmentType { neutral, abbayOccupied, warFactoryOccupied }

    public void LevelStart(string levelName)
    {
        SendEvent("LevelStart", new Dictionary<string, object> { { "LevelName", levelName } });
    }

    public void LevelComplete(string levelName)
    {
        SendEvent("LevelComplete", new Dictionary<string, object> { { "LevelName", levelName } });
    }

    public void LevelFail(string levelName)
    {
        SendEvent("LevelFail", new Dictionary<string, object> { { "LevelName", levelName } });
    }

    public void CampaignFight(string eventName, environmentType type, int resourcePoints)
    {
        SendEvent("CampaignFight", new Dictionary<string, object> {
            { "LevelName", eventName },
            { "Environment", type.ToString() },
            { "ResourcePoints", resourcePoints }
        });
    }

    private void SendEvent(string eventName, Dictionary<string, object> body)
    {
        var request = new WriteClientPlayerEventRequest
        {
            Body = body,
            EventName = eventName
        };
        PlayFabClientAPI.WritePlayerEvent(request, result =>
        {
            Debug.Log("Success");
        }, error =>
        {
            Debug.LogError(error.GenerateErrorReport());
        });
    }
}
