/*
 * Binds the generic SyncService to categories. It supplies the converter, the JalneLix and Outlook
 * category services and the category header service. It also gives the type label, the external
 * system name and the display names the base class uses.
 */
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategorySyncService : SyncService<OutlookEntryId, OutlookSyncJalneLixCategory, OutlookSyncCategory>, IOutlookCategorySyncService
    {
        public OutlookCategorySyncService(IOutlookCategoryConverter outlookCategoryConverter, 
            IOutlookSyncJalneLixCategoryService outlookSyncJalneLixCategoryService, 
            IOutlookSyncCategoryService outlookSyncCategoryService, 
            IOutlookCategorySyncHeaderService outlookSyncCategoryHeaderService) 
            : base(outlookCategoryConverter, outlookSyncJalneLixCategoryService, outlookSyncCategoryService, outlookSyncCategoryHeaderService)
        {
        }

        protected override string EntityType => "Category";

        protected override string ExternalName => "Outlook";

        /// <summary>
        /// Uses null-conditional access, so a missing entity or category yields null instead of
        /// throwing.
        /// </summary>
        protected override string GetDisplayName(OutlookSyncCategory externalEntity)
        {
            return externalEntity?.OutlookCategory?.Name;
        }

        /// <summary>
        /// The JalneLix side is read through Entity.Category. Any missing link in that chain yields
        /// null.
        /// </summary>
        protected override string GetDisplayName(OutlookSyncJalneLixCategory jalneLixEntity)
        {
            return jalneLixEntity?.Entity?.Category?.Name;
        }
    }
}
