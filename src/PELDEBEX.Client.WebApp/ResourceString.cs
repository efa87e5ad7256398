namespace PELDEBEX.Client.WebApp
{
    /// <summary>
    /// Texts handed back to the client.
    /// </summary>
    public static class ResourceString
    {
        /// <summary>
        /// Stored as the request's error when a provider's handler fails.
        /// </summary>
        public const string UnexpectErrorForOauth = "An unexpected error occurred while handling the authorization.";
    }
}
