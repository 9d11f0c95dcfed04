/*
 * Declares the delegate type for callbacks that receive a PlayFabError.
 */
namespace PlayFab
{
    public delegate void ErrorCallback(PlayFabError error);
}
