/*
 * Outlook-category header service built on the generic header service with the category and folder
 * services. Its only addition is how two headers are told apart.
 */
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.Client.Outlook.Manager;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncCategoryHeaderService : OutlookSyncEntityHeaderService<OutlookCategory, OutlookCategoryHeader,OutlookSyncCategoryHeader >, IOutlookSyncCategoryHeaderService
    {
        public OutlookSyncCategoryHeaderService(IOutlookCategoryService outlookCategoryService, IOutlookFolderService outlookFolderService) : base(outlookCategoryService, outlookFolderService)
        {
        }

        public override System.Collections.Generic.IList<string> GetDistinctions(OutlookSyncCategoryHeader entityHeader)
        {
            string displayName = entityHeader?.OutlookCategoryHeader?.Name;

            var distinctions = new System.Collections.Generic.List<string>();
            // The category name is the sole distinction. A null header, a missing category header
            // or a blank name gives an empty list rather than null.
            if (!string.IsNullOrWhiteSpace(displayName))
            {
                distinctions.Add(displayName);
            }

            return distinctions;
        }
    }
}
