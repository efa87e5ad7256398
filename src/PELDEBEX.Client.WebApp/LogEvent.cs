namespace PELDEBEX.Client.WebApp
{
    /// <summary>
    /// Log messages of the web app's services.
    /// </summary>
    public static class LogEvent
    {
        public const string AccessCodeService_HandleAccessCode = "Handling the access code failed";

        public const string WebApiService_Stop = "Stopping the web api failed";
    }
}
