/*
 * Specializes the shared exclusion service for categories, passing both exclusion data services to
 * the base and naming the entity in plural and singular form from resources.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Global.System_Constant_cs;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategoryExclusionService : OutlookExclusionService
    {
        public OutlookCategoryExclusionService(ILoggerFactory loggerFactory, IOutlookExclusionDataService outlookExclusionDataService, IOutlookExclusionOutlookDataService outlookExclusionOutlookDataService)
            : base(loggerFactory, outlookExclusionDataService, outlookExclusionOutlookDataService) { }

        protected override string EntityNamePlural => Resources.Category_ClientName;

        protected override string EntityName => Resources.CategoryCatalogue;
    }
}
