/*
 * Checks Outlook folder ids against a profile to find the store each one now resolves to. Each
 * distinct id is looked up through the profile service. The real store id is recorded per searched
 * store id, and ids whose resolved form differs are mapped old to new. Finally the per-search map
 * is inverted so each real store id lists the searched ids that led to it.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookStoreIdCheckService : IOutlookStoreIdCheckService
    {
        private readonly ILogger _logger;

        private readonly IOutlookProfileService _outlookProfileService;

        public OutlookStoreIdCheckService(IOutlookProfileService outlookProfileService)
        {
            _logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
            _outlookProfileService = outlookProfileService;
        }

        public async Task<(IDictionary<string, IList<string>> RelatedStoreIds, IDictionary<OutlookFolderId, OutlookFolderId> newFolderIdByOldFolderIdDictionary)>
            GetRelatedStoreIdsByNewStoreId(string profile, string url, IList<OutlookFolderId> outlookFolderIds)
        {
            if (outlookFolderIds == null || outlookFolderIds.Count == 0)
            {
                return (new Dictionary<string, IList<string>>(), new Dictionary<OutlookFolderId, OutlookFolderId>());
            }

            // Duplicates are dropped by the folder id type's equality, so each is looked up once.
            var outlookFolderIdDistinct = outlookFolderIds.ToHashSet();

            var storeIdBySearchedStoreId = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            var newOutlookFolderIds = new Dictionary<OutlookFolderId, OutlookFolderId>();
            foreach (var outlookFolderId in outlookFolderIdDistinct)
            {
                try
                {
                    var folder = await _outlookProfileService.GetFolder(url, profile, outlookFolderId.StoreId, outlookFolderId.FolderId);
                    // Keys compare case-insensitively; a later folder with the same searched store
                    // id overwrites the earlier result.
                    storeIdBySearchedStoreId[outlookFolderId.StoreId] = folder.Id.StoreId;
                    if (outlookFolderId != folder.Id)
                    {
                        newOutlookFolderIds[outlookFolderId] = folder.Id;
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is logged and skipped, so that id appears in neither
                    // returned dictionary.
                    _logger.LogError(ex, "Store Id is invalid: StoreId: {storeId}, FolderId: {folderId}", outlookFolderId.StoreId, outlookFolderId.FolderId);
                }
            }

            // Inverts the map: if searched stores A and B both resolved to store C, the result is
            // C -> [A, B]; a store that resolved to itself maps to a list holding its own id.
            var relatedStoreIds = new Dictionary<string, IList<string>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var storeId in storeIdBySearchedStoreId)
            {
                if (!relatedStoreIds.TryGetValue(storeId.Value, out var searchedStoreIds))
                {
                    searchedStoreIds = new List<string>();
                    relatedStoreIds[storeId.Value] = searchedStoreIds;
                }

                searchedStoreIds.Add(storeId.Key);
            }

            return (relatedStoreIds, newOutlookFolderIds);
        }
    }
}
