/*
 * Outlook-side category entity service built on the generic entity service with the category
 * service and the category header service, adding only how entities are distinguished.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncCategoryService : OutlookSyncEntityService<OutlookCategory, OutlookCategoryHeader, OutlookSyncCategory, OutlookSyncCategoryHeader>, IOutlookSyncCategoryService
    {
        public OutlookSyncCategoryService(IOutlookCategoryService outlookCategoryService, IOutlookSyncCategoryHeaderService outlookSyncCategoryHeaderService) : base(outlookCategoryService, outlookSyncCategoryHeaderService)
        {
        }

        public override System.Collections.Generic.IList<string> GetDistinction(OutlookSyncCategory entity)
        {
            string displayName = entity?.OutlookCategory?.Name;

            var distinctions = new System.Collections.Generic.List<string>();
            // Uses the category name alone. A null entity or a missing, empty or whitespace-only
            // name yields an empty list, so callers get a list in every case.
            if (!string.IsNullOrWhiteSpace(displayName))
            {
                distinctions.Add(displayName);
            }

            return distinctions;
        }
    }    
}
