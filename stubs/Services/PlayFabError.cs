// Stands in for the PlayFab SDK's error report (PlayFabError): what a failed call hands to its
// error callback.
namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        NotLoggedIn,
        NotAuthenticated,
        InvalidParams,
        AccountNotFound,
        APINotFound,
    }

    public class PlayFabError
    {
        public string ApiEndpoint;
        public int HttpCode;
        public string HttpStatus;
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public object CustomData;

        public string GenerateErrorReport()
        {
            return ApiEndpoint + ": " + ErrorMessage;
        }
    }
}
