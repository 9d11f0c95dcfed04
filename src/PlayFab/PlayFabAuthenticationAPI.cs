#pragma warning disable 1591

namespace PlayFab
{
    using System;
    using System.Collections.Generic;
    using PlayFab.AuthenticationModels;
    using PlayFab.Internal;
    using PlayFab.Json;

    /// <summary>
    /// API methods for managing authentication tokens and sessions
    /// For more information, see https://api.playfab.com/documentation/authentication
    /// </summary>
    public static class PlayFabAuthenticationAPI
    {
        static PlayFabAuthenticationAPI() {}

        /// <summary>
        /// Clears the Client SessionTicket allowing future calls to AcquireSession. This is a synchronous operation.
        /// </summary>
        public static void ForgetAllCredentials()
        {
            PlayFabHttp.ForgetAllCredentials();
        }

        /// <summary>
        /// Gets the global title access token using the Title Shared Secret. Before beginning a new session, the title
        /// should attempt to restore a previously used authentication context using a credential token such as Entity
        /// Token.
        /// </summary>
        public static void GetEntityToken(GetEntityTokenRequest request, Action<GetEntityTokenResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            // Starts with no auth and switches to the client login session only if one exists.
            // Otherwise the request is sent with AuthType.None.
            AuthType authType = AuthType.None;
            if (authType == AuthType.None)
            {
                if (PlayFabClientAPI.IsClientLoggedIn()) { authType = AuthType.LoginSession; }
            }
            // The response arrives through resultCallback or errorCallback. customData and
            // extraHeaders are passed on to MakeApiCall.
            PlayFabHttp.MakeApiCall("/Authentication/GetEntityToken", request, authType, resultCallback, errorCallback, customData, extraHeaders, false);
        }
    }
}
