/*
 * Email flavor of the exclusion service; the base class gets the Guid-keyed and
 * Outlook-entry-keyed data services plus the entity names below.
 */
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEmailExclusionService : OutlookExclusionService
    {
        public OutlookEmailExclusionService(ILoggerFactory loggerFactory, IOutlookExclusionDataService outlookExclusionDataService, IOutlookExclusionOutlookDataService outlookExclusionOutlookDataService) : base(loggerFactory, outlookExclusionDataService, outlookExclusionOutlookDataService)
        {
        }

        /// <summary>
        /// Plural and singular names given to the base class, "email_exclusions" and
        /// "email_exclusion".
        /// </summary>
        protected override string EntityNamePlural => "email_exclusions";

        protected override string EntityName => "email_exclusion";
    }
}
