/*
 * Prepares the Outlook agent profile and builds the OutlookSyncConfig for one account and one
 * entity type. Initialize sends the account's profile and password to the agent at the URL from
 * the address service. BuildOutlookSyncConfig copies owner, sync mode and direction flags from the
 * account and the given SyncConfig, then asks the profile service to resolve each folder returned
 * by the param's folder function. Resolved folders are sorted into incoming and outgoing email
 * lists, and default folders are picked from them. Category sync instead gets a single placeholder
 * folder. IsEnabled ends up true only when the given flag is set and a non-category sync has at
 * least one resolved folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Build outlook sync config service
    /// </summary>
    public class OutlookSyncConfigService : IOutlookSyncConfigService
    {
        private readonly ILogger _logger;
        private readonly IOutlookAgentAddressService _outlookAgentAddressService;
        private readonly IOutlookAgentManageService _outlookAgentManageService;
        private readonly IOutlookProfileService _outlookProfileService;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="loggerFactory">Logger factory</param>
        /// <param name="outlookAgentAddressService">Outlook agent address service</param>
        /// <param name="outlookAgentManageService">Outlook agent manage service</param>
        /// <param name="outlookProfileService">Outlook profile service</param>
        public OutlookSyncConfigService(ILoggerFactory loggerFactory,
            IOutlookAgentAddressService outlookAgentAddressService,
            IOutlookAgentManageService outlookAgentManageService,
            IOutlookProfileService outlookProfileService)
        {
            _logger = loggerFactory.CreateLogger<OutlookSyncConfigService>();
            _outlookAgentAddressService = outlookAgentAddressService;
            _outlookAgentManageService = outlookAgentManageService;
            _outlookProfileService = outlookProfileService;
        }
        /// <summary>
        /// Initialize outlook sync configs
        /// </summary>
        /// <param name="account">Outlook account</param>
        public void Initialize(OutlookAccount account)
        {
            // The agent URL is fetched again on each call.
            var url = _outlookAgentAddressService.GetOutlookAgentUrlAddress();
            _logger.LogInformation("Start init outlook agent profile.");
            _outlookAgentManageService.InitProfile(url, account.Profile, account.Password);
            _logger.LogInformation("Finish init outlook agent profile.");
        }

        /// <summary>
        /// Build outlook sync config
        /// </summary>
        /// <param name="account">Outlook account</param>
        /// <param name="outlookSyncParam">Outlook sync parameter</param>
        /// <param name="syncConfig">The sync config for target entity type.</param>
        /// <returns>Outlook sync config</returns>
        public OutlookSyncConfig BuildOutlookSyncConfig(OutlookAccount account, OutlookSyncParam outlookSyncParam, SyncConfig syncConfig)
        {
            // IsEnabled here is only the requested value, because it is overwritten at the end by
            // IsSyncConfigValid. SyncMode is cast from the account config's type to
            // ServerCluster.Sync.SyncMode. The two Global flags are read when the config is built.
            var outlookSyncConfig = new OutlookSyncConfig
            {
                UserId = account.OwnerId,
                UserName = account.FullName,
                SyncMode = (ServerCluster.Sync.SyncMode)account.Config.SyncMode,
                IsEnabled = syncConfig.IsEnabled,
                IsSyncAddFromJalneLix = syncConfig.IsSyncAddFromJalneLix,
                IsSyncUpdateFromJalneLix = syncConfig.IsSyncUpdateFromJalneLix,
                IsSyncDeleteFromJalneLix = syncConfig.IsSyncDeleteFromJalneLix,
                IsSyncAddFromExternal = syncConfig.IsSyncAddFromExternal,
                IsSyncUpdateFromExternal = syncConfig.IsSyncUpdateFromExternal,
                IsSyncDeleteFromExternal = syncConfig.IsSyncDeleteFromExternal,
                OutlookSyncCompanyAsCustomFields = Client.Global.Global.OutlookSyncCompanyAsCustomFields,
                OutlookSyncUpdateContactDoNotRemoveCompanyLink = Client.Global.Global.OutlookSyncUpdateContactDoNotRemoveCompanyLink,
                Profile = account.Profile,
                Url = _outlookAgentAddressService.GetOutlookAgentUrlAddress()
            };

            // Folder sources depend on the entity type: contact folders, calendar folders,
            // incoming followed by outgoing email folders, or an empty list for categories.
            var accountFolders = outlookSyncParam.AccountSyncFoldersFunc(account);

            IList<Model.OutlookFolder> outlookFolders = new List<Model.OutlookFolder>();


            IList<Model.OutlookFolder> incomingEmailFolders = new List<Model.OutlookFolder>();
            IList<Model.OutlookFolder> outgoingEmailFolders = new List<Model.OutlookFolder>();

            // The HashSet constructor throws on a null collection, so both email folder lists must
            // be non-null even for contact, calendar and category syncs. Membership follows
            // OutlookFolder equality. For email the folders come from these same two lists, so
            // they match even by reference.
            var incomingFolders = new HashSet<OutlookFolder>(account.Config.IncomingEmailSyncFolders);
            var outgoingFolders = new HashSet<OutlookFolder>(account.Config.OutgoingEmailSyncFolders);

            foreach (var folder in accountFolders)
            {
                Model.OutlookFolder item = null;

                // The async lookup is waited on synchronously. A failure is logged and that folder
                // is skipped, so the remaining folders are still resolved.
                try
                {
                    item = _outlookProfileService.GetFolder(outlookSyncConfig.Url, outlookSyncConfig.Profile, folder.StoreId, folder.EntryId)
                        .GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed at Getting Email Folder through Outlook Agent");
                }

                if (item != null)
                {
                    outlookFolders.Add(item);

                    // A folder in both sets counts only as incoming because of the else-if. A
                    // folder in both lists also appears twice in the email folder list, so it is
                    // added to the incoming list twice.
                    var matchIncoming = incomingFolders.Contains(folder);
                    var matchOutgoing = outgoingFolders.Contains(folder);

                    if (matchIncoming)
                    {
                        incomingEmailFolders.Add(item);
                    }
                    else if (matchOutgoing)
                    {
                        outgoingEmailFolders.Add(item);
                    }

                    // Only folders flagged IsDefault set a default, and a later default of the
                    // same kind replaces an earlier one. A default contact or calendar folder is
                    // in neither email set, so it becomes DefaultFolder.
                    if (folder.IsDefault)
                    {
                        if (matchIncoming)
                        {
                            outlookSyncConfig.DefaultIncomingFolder = item;
                        }
                        else if (matchOutgoing)
                        {
                            outlookSyncConfig.DefaultOutgoingFolder = item;
                        }
                        else
                        {
                            outlookSyncConfig.DefaultFolder = item;
                        }
                    }
                }
            }

            // The lists are assigned even when empty. For non-category types, an empty
            // OutlookFolders makes IsSyncConfigValid return false below.
            outlookSyncConfig.OutlookFolders = outlookFolders;
            outlookSyncConfig.IncomingEmailFolders = incomingEmailFolders;
            outlookSyncConfig.OutgoingEmailFolders = outgoingEmailFolders;

            // CategoryColor.None maps explicitly to OutlookCategoryColor.None. Other values are
            // cast by their numeric value, so the two enums must keep matching numbers.
            if (outlookSyncParam.SyncEntityType == OutlookSyncEntityType.Category)
            {
                if (account.Config.CategoryColor == CategoryColor.None)
                {
                    outlookSyncConfig.OutlookCategoryColor = OutlookCategoryColor.None;
                }
                else
                {
                    outlookSyncConfig.OutlookCategoryColor = (OutlookCategoryColor)account.Config.CategoryColor;
                }
                
                // Category sync gets no real folders, because its folder function returns an empty
                // list. It gets a single placeholder folder instead, which also becomes
                // DefaultFolder. The incoming and outgoing lists stay empty.
                outlookSyncConfig.OutlookFolders = new List<Model.OutlookFolder>()
                {
                    new Model.OutlookFolder()
                    {
                        Id = new Model.OutlookFolderId("empty", "empty")
                    }
                };

                outlookSyncConfig.DefaultFolder = outlookSyncConfig.OutlookFolders[0];
            }

            var isEnabled = IsSyncConfigValid(outlookSyncParam.SyncEntityType, outlookSyncConfig);

            // Both last-synced times are reset to Constants.MinSyncDate, whatever they were
            // before.
            outlookSyncConfig.LastSyncedJalneLixDateTime = Constants.MinSyncDate;
            outlookSyncConfig.LastSyncedExternalDateTime = Constants.MinSyncDate;

            outlookSyncConfig.IsEnabled = isEnabled;

            return outlookSyncConfig;
        }

        /// <summary>
        /// Returns false for a null config, for a disabled config, and for a non-category type with
        /// no folders. For example, an enabled contact sync where every GetFolder call failed has
        /// an empty OutlookFolders and so is disabled. Category sync passes with enabled alone.
        /// </summary>
        private static bool IsSyncConfigValid(OutlookSyncEntityType entityType, OutlookSyncConfig config)
        {
            if (config == null)
            {
                return false;
            }

            if (!config.IsEnabled)
            {
                return false;
            }

            if (entityType != OutlookSyncEntityType.Category && (config.OutlookFolders == null || config.OutlookFolders.Count == 0))
            {
                return false;
            }

            return true;
        }
    }
}
