// Stands in for the PlayFab SDK's HTTP layer (PlayFab.Internal.PlayFabHttp, AuthType and the
// transport plugin): a call's request goes as JSON text, with the credentials its AuthType asks
// for, to the local PlayFab stand-in (PlayFabServer) instead of the service's host. The transport
// keeps the client's credentials (the session ticket and the entity token) until they are forgotten.
using System;
using System.Collections.Generic;
using PlayFab.AuthenticationModels;
using PlayFab.ClientModels;
using PlayFab.Json;
using PlayFab.SharedModels;

namespace PlayFab
{
    /// <summary>Carries one call's JSON body to the service; the answer comes back through one of the callbacks.</summary>
    public interface ITransportPlugin
    {
        void MakeApiCall(string apiEndpoint, string body, Dictionary<string, string> headers, Action<PlayFabResultCommon> onResult, Action<PlayFabError> onError);
    }
}

namespace PlayFab.Internal
{
    public enum AuthType
    {
        None,
        LoginSession,
    }

    /// <summary>The transport to the local PlayFab stand-in.</summary>
    public class PlayFabLocalTransport : IPlayFabTransportPlugin
    {
        public string AuthKey { get; set; }
        public string EntityToken { get; set; }

        public void MakeApiCall(string apiEndpoint, string body, Dictionary<string, string> headers, Action<PlayFabResultCommon> onResult, Action<PlayFabError> onError)
        {
            PlayFabError error;
            PlayFabResultCommon result = PlayFabServer.Handle(apiEndpoint, body, headers, out error);
            if (error != null) onError(error);
            else onResult(result);
        }
    }

    public static class PlayFabHttp
    {
        static readonly IPlayFabTransportPlugin transport = new PlayFabLocalTransport();

        /// <summary>The client's session ticket, null when not signed in.</summary>
        public static string SessionTicket { get { return transport.AuthKey; } }
        public static string EntityToken { get { return transport.EntityToken; } }

        public static void MakeApiCall<TResult>(string apiEndpoint, PlayFabRequestCommon request, AuthType authType, Action<TResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null, bool allowQueueing = false)
            where TResult : PlayFabResultCommon
        {
            var headers = new Dictionary<string, string>();
            if (extraHeaders != null) foreach (var pair in extraHeaders) headers[pair.Key] = pair.Value;
            if (authType == AuthType.LoginSession)
            {
                if (string.IsNullOrEmpty(transport.AuthKey))
                {
                    Fail(errorCallback, new PlayFabError { ApiEndpoint = apiEndpoint, HttpCode = 400, HttpStatus = "BadRequest", Error = PlayFabErrorCode.NotLoggedIn, ErrorMessage = "Must be logged in to call this method" }, customData);
                    return;
                }
                headers["X-Authorization"] = transport.AuthKey;
            }
            transport.MakeApiCall(apiEndpoint, JsonWrapper.SerializeObject(request), headers, answer =>
            {
                var result = (TResult)answer;
                result.CustomData = customData;
                var login = result as LoginResult;
                if (login != null) transport.AuthKey = login.SessionTicket;
                var token = result as GetEntityTokenResponse;
                if (token != null) transport.EntityToken = token.EntityToken;
                if (resultCallback != null) resultCallback(result);
            }, error => Fail(errorCallback, error, customData));
        }

        static void Fail(Action<PlayFabError> errorCallback, PlayFabError error, object customData)
        {
            error.CustomData = customData;
            if (errorCallback != null) errorCallback(error);
        }

        /// <summary>Forgets the client's session ticket and entity token.</summary>
        public static void ForgetAllCredentials()
        {
            transport.AuthKey = null;
            transport.EntityToken = null;
        }
    }
}
