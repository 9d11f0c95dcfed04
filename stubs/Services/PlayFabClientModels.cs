// Stands in for the PlayFab SDK's client models (PlayFab.ClientModels): the requests and results of
// the client calls the game makes (sign-in, title data, player events).
using System;
using System.Collections.Generic;
using PlayFab.SharedModels;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class LoginWithCustomIDRequest : PlayFabRequestCommon
    {
        public string CustomId;
        public bool? CreateAccount;
    }

    [Serializable]
    public class LoginResult : PlayFabResultCommon
    {
        public string PlayFabId;
        public string SessionTicket;
    }

    [Serializable]
    public class GetTitleDataRequest : PlayFabRequestCommon
    {
    }

    [Serializable]
    public class GetTitleDataResult : PlayFabResultCommon
    {
        public Dictionary<string, string> Data;
    }

    [Serializable]
    public class WriteClientPlayerEventRequest : PlayFabRequestCommon
    {
        public Dictionary<string, object> Body;
        public string EventName;
    }

    [Serializable]
    public class WriteEventResponse : PlayFabResultCommon
    {
        public string EventId;
    }
}
