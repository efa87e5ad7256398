namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Error texts of the Microsoft 365 contact conversion (Microsoft365ContactSyncEngineConvertService).
    /// </summary>
    public static class Messages
    {
        public const string EXTERNALENTITY_CONTACT_NOT_BE_NULL = "The external entity must hold a contact.";
        public const string JALNELIXENTITY_CONTACT_NOT_BE_NULL = "The JalneLix entity must hold a contact.";
    }

    /// <summary>
    /// Prefixes of the keys under which the account components store their Graph subscriptions.
    /// </summary>
    public static class SyncSubscriptionConstant
    {
        public const string EMAIL_SUBSCRIPTION_PREFIX = "email_";
    }
}
