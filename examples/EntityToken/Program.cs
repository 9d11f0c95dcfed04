// An example of PlayFabAuthenticationAPI's two calls that the game itself does not make: it signs
// in through the PlayFab stand-in as PlayFabLogin does, asks for the entity token, forgets the
// credentials and asks again, which is refused.
using System;
using PlayFab;
using PlayFab.AuthenticationModels;
using PlayFab.ClientModels;
using UnityEngine;

namespace Examples
{
    public static class Program
    {
        public static void Main()
        {
            var login = new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
            PlayFabClientAPI.LoginWithCustomID(login, result => Console.WriteLine("Signed in: " + result.PlayFabId), Refused);
            PlayFabAuthenticationAPI.GetEntityToken(new GetEntityTokenRequest(), Token, Refused);
            PlayFabAuthenticationAPI.ForgetAllCredentials();
            PlayFabAuthenticationAPI.GetEntityToken(new GetEntityTokenRequest(), Token, Refused);
        }

        static void Token(GetEntityTokenResponse token)
        {
            Console.WriteLine("Entity: " + token.Entity.Type + " " + token.Entity.Id + ", token " + token.EntityToken);
        }

        static void Refused(PlayFabError error)
        {
            Console.WriteLine("Refused: " + error.Error + " (" + error.GenerateErrorReport() + ")");
        }
    }
}
