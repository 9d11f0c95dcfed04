// Stands in for the PlayFab SDK's shared models (PlayFab.SharedModels): the base of every request
// and every result that the PlayFab stand-in carries.
namespace PlayFab.SharedModels
{
    public class PlayFabRequestCommon
    {
    }

    public class PlayFabResultCommon
    {
        public object CustomData;
    }
}
