/*
 * Fixed log message texts for the Outlook sync, grouped by the service that writes them: cache
 * clearing, category linking and the store-id refresh, which has begin and end messages around two
 * progress steps.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Log message templates of the Outlook sync.
    /// </summary>
    internal static class LogConst
    {
        public const string CacheServiceClearCacheFailed = "Clearing the cache failed";
        public const string CategoryUtilsLinkCategoryRelation = "Link category";
        public const string CategoryUtilsLinkCategoryFailed = "Linking the categories failed";
        public const string OutlookStoreIdServiceBeginRefreshOutlookStoreIds = "Refreshing the Outlook store ids";
        /// <summary>
        /// The braced name is a message-template placeholder, so the logging call must pass one
        /// argument, the number of folder ids.
        /// </summary>
        public const string OutlookStoreIdServiceReadyToCallCheckServiceToGetRelatedStoreIds = "Asking the Outlook agent for the store ids of {FolderIdCount} folders";
        public const string OutlookStoreIdServiceReadyToCallCheckerToUpdateFolderIdsWithFolderIdMapping = "Updating {ChangedFolderIdCount} moved folder ids";
        public const string OutlookStoreIdServiceEndRefreshOutlookStoreIds = "Outlook store ids refreshed";
    }
}
