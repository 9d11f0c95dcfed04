namespace PlayFab
{
    /// <summary>
    /// Strategy pattern for the http transport dependency of PlayFabApiCalls
    /// </summary>
    public interface IPlayFabTransportPlugin : ITransportPlugin
    {
        /// <summary>
        /// Both are read-write; whoever holds the plugin can replace either string.
        /// </summary>
        string AuthKey { get; set; }
        string EntityToken { get; set; }
    }
}
