/*
 * Refreshes the Outlook folder references stored for one account. It gathers folder ids from every
 * configured checker, then asks the check service for a mapping from each old folder id to its
 * current one. It keeps only real changes and passes that mapping to every checker, so each one
 * rewrites its own stored ids. The number of changed mappings is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookStoreIdService : IOutlookStoreIdService
    {
        private readonly IOutlookStoreIdCheckService _outlookStoreIdCheckService;
        private readonly IOutlookStoreIdCheckerConfig _outlookStoreIdCheckerConfig;
        private static readonly ILogger _logger;

        static OutlookStoreIdService()
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        public OutlookStoreIdService(IOutlookStoreIdCheckerConfig outlookStoreIdCheckerConfig,
            IOutlookStoreIdCheckService outlookStoreIdCheckService)
        {
            _outlookStoreIdCheckerConfig = outlookStoreIdCheckerConfig;
            _outlookStoreIdCheckService = outlookStoreIdCheckService;
        }

        public async Task<int> RefreshOutlookStoreId(OutlookAccount account, string url, string profile)
        {
            _logger.LogInformation(LogConst.OutlookStoreIdServiceBeginRefreshOutlookStoreIds);
            // The same checker list is used for gathering and for updating, so every checker that
            // reported ids also receives the mapping.
            var outlookStoreIdChecks = _outlookStoreIdCheckerConfig.GetStoreIdCheckers();

            // Get all folder IDs belonging to the account from every checker
            var outlookFolderIds = new HashSet<OutlookFolderId>();
            foreach (var check in outlookStoreIdChecks)
            {
                // A null result counts as no folders, and the HashSet keeps a single copy of any
                // ids that OutlookFolderId equality treats as the same.
                foreach (var outlookFolderId in check.GetOutlookFolderIds(account) ?? new List<OutlookFolderId>())
                {
                    outlookFolderIds.Add(outlookFolderId);
                }
            }

            _logger.LogInformation(LogConst.OutlookStoreIdServiceReadyToCallCheckServiceToGetRelatedStoreIds,
                outlookFolderIds.Count);

            var chResult = await _outlookStoreIdCheckService.GetRelatedStoreIdsByNewStoreId(profile, url,
                outlookFolderIds.ToList());
            var newFolderIdsByOldFolderIds = chResult.newFolderIdByOldFolderIdDictionary;
            // Drops entries with a null key or value, and entries whose key and value are equal
            // under !=. Example: of three entries, one with a null value and one whose value is
            // the same object as its key, only one survives, and the method returns 1.
            newFolderIdsByOldFolderIds = newFolderIdsByOldFolderIds
                .Where(m => m.Key != null && m.Value != null && m.Key != m.Value)
                .ToDictionary(m => m.Key, m => m.Value);

            _logger.LogInformation(
                LogConst.OutlookStoreIdServiceReadyToCallCheckerToUpdateFolderIdsWithFolderIdMapping,
                newFolderIdsByOldFolderIds.Count);

            // Save updated ids
            foreach (var check in outlookStoreIdChecks)
            {
                // Called even when the map is empty; the account checker returns early in that
                // case.
                check.UpdateFolderId(account, newFolderIdsByOldFolderIds);
            }
            _logger.LogInformation(LogConst.OutlookStoreIdServiceEndRefreshOutlookStoreIds);

            return newFolderIdsByOldFolderIds.Count;
        }
    }
}
