namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// What the agent tells the QuickBooks SDK about itself: the country edition of its requests
    /// and the application name under which it connects (the one the services connect with).
    /// </summary>
    public static class Global
    {
        public const string QuickBooksCountryService = "US";

        public const string QuickBooksAppName = "PELDEBEX Sync Service";
    }
}
