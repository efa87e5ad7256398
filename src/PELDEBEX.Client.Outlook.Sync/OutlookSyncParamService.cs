/*
 * Maps each OutlookSyncEntityType to an OutlookSyncParam that bundles the type, its sync service
 * and two delegates. The first delegate builds a SyncConfig from the account's SyncMode and that
 * type's own config section. The second lists the account folders to sync. The delegates run only
 * when called with an account, so they read the account's config at that time.
 * BuildOutlookSyncConfig uses the folder delegate to decide which folders to resolve.
 */
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Outlook sync parameter service
    /// </summary>
    public partial class OutlookSyncParamService : IOutlookSyncParamService
    {
        /// <summary>
        /// Each field is the sync service for one entity type, handed out through the param that
        /// matches it.
        /// </summary>
        private readonly IOutlookContactSyncService _outlookContactSyncService;
        private readonly IOutlookCalendarSyncService _outlookCalendarSyncService;
        private readonly IOutlookCategorySyncService _outlookCategorySyncService;
        private readonly IOutlookEmailSyncService _outlookEmailSyncService;

        public OutlookSyncParamService(
            IOutlookContactSyncService outlookContactSyncService,
            IOutlookCalendarSyncService outlookCalendarSyncService,
            IOutlookCategorySyncService outlookCategorySyncService,
            IOutlookEmailSyncService outlookEmailSyncService)
        {
            _outlookContactSyncService = outlookContactSyncService;
            _outlookCalendarSyncService = outlookCalendarSyncService;
            _outlookCategorySyncService = outlookCategorySyncService;
            _outlookEmailSyncService = outlookEmailSyncService;
        }
        /// <summary>
        /// Each call builds a new OutlookSyncParam. Any type without a case gets null, so callers
        /// must check the result.
        /// </summary>
        public OutlookSyncParam GetOutlookSyncParam(OutlookSyncEntityType entityType)
        {
            switch (entityType)
            {
                case OutlookSyncEntityType.Contact:
                    return new OutlookSyncParam
                    {
                        SyncEntityType = entityType,
                        SyncService = _outlookContactSyncService,
                        AccountSyncConfigFunc = account => NewSyncConfig(account.Config.SyncMode, account.Config.ContactSyncConfig),
                        AccountSyncFoldersFunc = account => account.Config.ContactSyncFolders,
                    };
                // The folder function ignores the account and returns a new empty list.
                // BuildOutlookSyncConfig then puts a placeholder folder in its place.
                case OutlookSyncEntityType.Category:
                    return new OutlookSyncParam
                    {
                        SyncEntityType = entityType,
                        SyncService = _outlookCategorySyncService,
                        AccountSyncConfigFunc = account => NewSyncConfig(account.Config.SyncMode, account.Config.CategorySyncConfig),
                        AccountSyncFoldersFunc = e => new List<OutlookFolder>()
                    };
                case OutlookSyncEntityType.Calendar:
                    return new OutlookSyncParam
                    {
                        SyncEntityType = entityType,
                        SyncService = _outlookCalendarSyncService,
                        AccountSyncConfigFunc = account => NewSyncConfig(account.Config.SyncMode, account.Config.CalendarSyncConfig),
                        AccountSyncFoldersFunc = account => account.Config.CalendarSyncFolders,
                    };
                // Builds a new list on each call, with incoming folders first and then outgoing
                // ones. Duplicates are kept, so a folder in both lists appears twice.
                case OutlookSyncEntityType.Email:
                    return new OutlookSyncParam
                    {
                        SyncEntityType = entityType,
                        SyncService = _outlookEmailSyncService,
                        AccountSyncConfigFunc = account => NewSyncConfig(account.Config.SyncMode, account.Config.EmailSyncConfig),
                        AccountSyncFoldersFunc = account => account.Config.IncomingEmailSyncFolders.Concat(account.Config.OutgoingEmailSyncFolders).ToList(),
                    };
            }
            // Reached only for an entity type that no case handles.
            return null;
        }

        /// <summary>
        /// All entity types
        /// </summary>
        public IList<OutlookSyncEntityType> EntityTypes => new List<OutlookSyncEntityType>
        {
            OutlookSyncEntityType.Category,
            OutlookSyncEntityType.Contact,
            OutlookSyncEntityType.Calendar,
            OutlookSyncEntityType.Email,
        };
    }
}
