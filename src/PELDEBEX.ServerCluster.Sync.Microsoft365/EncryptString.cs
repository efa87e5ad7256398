namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// The separator between the encrypted random prefix and the JSON of a subscription's client state
    /// (Microsoft365SubscriptionApiService.Create). The relay that reads it back isn't in the first
    /// commit, so its own separator isn't known; this one occurs in neither part.
    /// </summary>
    public static class EncryptString
    {
        public const string key = "|";
    }
}
