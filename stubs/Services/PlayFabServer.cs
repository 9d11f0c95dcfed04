// Stands in for the PlayFab service itself (not an SDK API): a plain local replacement of the
// server that PlayFabHttp's transport hands each call to. It signs players in (one player id a
// custom id), serves the title data from the title-data folder (one JSON file a key, the file name
// is the key), keeps every player event written, and issues entity tokens to signed-in players.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using PlayFab.AuthenticationModels;
using PlayFab.ClientModels;
using PlayFab.Json;
using PlayFab.SharedModels;

namespace PlayFab.Internal
{
    /// <summary>A player event as the service keeps it.</summary>
    public class PlayerEvent
    {
        public string EventId;
        public string PlayFabId;
        public string EventName;
        public JsonData Body;
        public DateTime Timestamp;
    }

    public static class PlayFabServer
    {
        /// <summary>The title-data folder, a setting (the host sets it from GAME_TITLE_DATA).</summary>
        public static string TitleDataFolder = "TitleData";
        /// <summary>Every player event written, in order.</summary>
        public static readonly List<PlayerEvent> Events = new List<PlayerEvent>();
        /// <summary>The entity tokens issued, and the player each was issued to.</summary>
        public static readonly Dictionary<string, string> EntityTokens = new Dictionary<string, string>();

        static readonly Dictionary<string, string> players = new Dictionary<string, string>();
        static readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        static string NewId() { return Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant(); }

        /// <summary>Answers one call: the result, or null with the error.</summary>
        public static PlayFabResultCommon Handle(string apiEndpoint, string body, Dictionary<string, string> headers, out PlayFabError error)
        {
            error = null;
            JsonData request = JsonWrapper.DeserializeObject(body);
            string ticket, player = null;
            if (headers.TryGetValue("X-Authorization", out ticket)) sessions.TryGetValue(ticket, out player);
            switch (apiEndpoint)
            {
                case "/Client/LoginWithCustomID":
                    string customId = Text(request, "CustomId");
                    if (string.IsNullOrEmpty(customId)) { error = Error(apiEndpoint, 400, PlayFabErrorCode.InvalidParams, "CustomId is required"); return null; }
                    if (!players.TryGetValue(customId, out player))
                    {
                        if (!(request.Keys.Contains("CreateAccount") && request["CreateAccount"] != null && (bool)request["CreateAccount"]))
                        { error = Error(apiEndpoint, 400, PlayFabErrorCode.AccountNotFound, "User not found"); return null; }
                        player = NewId();
                        players[customId] = player;
                    }
                    string newTicket = player + "-" + Guid.NewGuid().ToString("N");
                    sessions[newTicket] = player;
                    return new LoginResult { PlayFabId = player, SessionTicket = newTicket };

                case "/Client/GetTitleData":
                    if (player == null) { error = NotAuthenticated(apiEndpoint); return null; }
                    var data = new Dictionary<string, string>();
                    if (Directory.Exists(TitleDataFolder))
                        foreach (string file in Directory.GetFiles(TitleDataFolder, "*.json"))
                            data[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
                    return new GetTitleDataResult { Data = data };

                case "/Client/WritePlayerEvent":
                    if (player == null) { error = NotAuthenticated(apiEndpoint); return null; }
                    string eventName = Text(request, "EventName");
                    if (string.IsNullOrEmpty(eventName)) { error = Error(apiEndpoint, 400, PlayFabErrorCode.InvalidParams, "EventName is required"); return null; }
                    var kept = new PlayerEvent { EventId = NewId(), PlayFabId = player, EventName = eventName, Body = request.Keys.Contains("Body") ? request["Body"] : null, Timestamp = DateTime.UtcNow };
                    Events.Add(kept);
                    return new WriteEventResponse { EventId = kept.EventId };

                case "/Authentication/GetEntityToken":
                    if (player == null) { error = NotAuthenticated(apiEndpoint); return null; }
                    string token = NewId() + NewId();
                    EntityTokens[token] = player;
                    return new GetEntityTokenResponse
                    {
                        Entity = new EntityKey { Id = player, Type = "title_player_account" },
                        EntityToken = token,
                        TokenExpiration = DateTime.UtcNow.AddHours(24),
                    };
            }
            error = Error(apiEndpoint, 404, PlayFabErrorCode.APINotFound, "The API " + apiEndpoint + " does not exist");
            return null;
        }

        static string Text(JsonData request, string key)
        {
            return request.Keys.Contains(key) && request[key] != null ? request[key].ToString() : null;
        }

        static PlayFabError NotAuthenticated(string apiEndpoint)
        {
            return Error(apiEndpoint, 401, PlayFabErrorCode.NotAuthenticated, "This API method does not allow anonymous callers.");
        }

        static PlayFabError Error(string apiEndpoint, int code, PlayFabErrorCode errorCode, string message)
        {
            return new PlayFabError { ApiEndpoint = apiEndpoint, HttpCode = code, HttpStatus = code == 401 ? "Unauthorized" : code == 404 ? "NotFound" : "BadRequest", Error = errorCode, ErrorMessage = message };
        }
    }
}
