/*
 * Translates ticket-to-company links between the JalneLix form, which refers to a ticket and a
 * company by Guid, and the site form, which refers to them by long ids. Both directions resolve
 * each id through the ticket and company header-pair repositories and, when either id has no
 * mapping, log an error and throw an ApplicationException, so tickets and companies must already
 * be paired before their links convert. A passed-in target object is updated in place; otherwise a
 * new one is created. The interface overrides ignore the sync config and forward to the internal
 * converters.
 */
#region Packages

using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketToCompanyConvertService :
        SyncEntityConvertService<long, TicketToCompany, WordPressTicketToCompany>,
        IWordPressSyncTicketToCompanyConvertService
    
    
    {
        #region Properties
        /// <summary>
        /// Logger named after the declaring type, shared by all instances.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Translate ticket ids between Guid and long forms in both directions.
        /// </summary>
        private readonly IWordPressTicketHeaderPairRepositoryService _wordPressTicketHeaderPairRepositoryService;
        /// <summary>
        /// Translate company ids between Guid and long forms in both directions.
        /// </summary>
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;


        #endregion

        #region Constructors

        public WordPressTicketToCompanyConvertService(
            IWordPressTicketHeaderPairRepositoryService wordPressTicketHeaderPairRepositoryService,
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _wordPressTicketHeaderPairRepositoryService = wordPressTicketHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// JalneLix to site: each Guid is mapped to its site id, and a result of zero or less
        /// counts as missing.
        /// </summary>
        internal WordPressTicketToCompany ConvertJalneLixToWordPress(TicketToCompany ticketToCompany,
            WordPressTicketToCompany wordPressTicketToCompany = null)
        {
            // A null source is rejected before any lookup.
            if (ticketToCompany == null)
            {
                throw new ApplicationException("ticketToCompany is null");
            }

            var ticketId = _wordPressTicketHeaderPairRepositoryService.GetExternalId(ticketToCompany.TicketId);
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetExternalId(ticketToCompany.CompanyId);
            // If either mapped id is 0 or below, e.g. ticket 42 and company 0, the error is logged
            // with both Guids and thrown, and no target object is touched.
            if (companyId <= 0 || ticketId <= 0)
            {
                var message = "Missing Mapping" +
                              $" TicketId: {ticketToCompany.TicketId}" +
                              $" CompanyId: {ticketToCompany.CompanyId}";
                Logger.LogError(GetType().Name + " " + message);
                throw new ApplicationException(message);
            }

            // New site objects start Active; a passed-in object keeps its existing status.
            if (wordPressTicketToCompany == null)
            {
                wordPressTicketToCompany = new WordPressTicketToCompany
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressTicketToCompany.CompanyId = companyId;
            wordPressTicketToCompany.TicketId = ticketId;
            // Every conversion stamps the current UTC time, even when the ids did not change.
            wordPressTicketToCompany.Timestamp = DateTime.UtcNow;

            return wordPressTicketToCompany;
        }

        /// <summary>
        /// Site to JalneLix: long ids map back to Guids, and Guid.Empty counts as a missing
        /// mapping.
        /// </summary>
        public TicketToCompany ConvertWordPressToJalneLix(WordPressTicketToCompany wordPressTicketToCompany,
            TicketToCompany ticketToCompany = null)
        {
            // The target is created before the mapping check, but the id assignments come after
            // it, so a passed-in target stays unchanged when the check fails.
            if (ticketToCompany == null)
            {
                ticketToCompany = new TicketToCompany();
            }

            var ticketId = _wordPressTicketHeaderPairRepositoryService.GetJalneLixId(wordPressTicketToCompany.TicketId);
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressTicketToCompany.CompanyId);
            // Either id coming back as Guid.Empty stops the conversion with a logged error naming
            // both site ids.
            if (companyId == Guid.Empty || ticketId == Guid.Empty)
            {
                var message = "Missing Mapping" +
                              $" TicketId: {wordPressTicketToCompany.TicketId}" +
                              $" CompanyId: {wordPressTicketToCompany.CompanyId}";
                Logger.LogError(GetType().Name + " " + message);
                throw new ApplicationException(message);
            }
            ticketToCompany.TicketId = ticketId;
            ticketToCompany.CompanyId = companyId;

            return ticketToCompany;
        }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Sync config is unused; forwards to the site-to-JalneLix converter.
        /// </summary>
        public override TicketToCompany ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressTicketToCompany externalEntity,
            TicketToCompany jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(wordPressTicketToCompany: externalEntity,
                ticketToCompany: jalneLixEntity);
        }

        /// <summary>
        /// Sync config is unused; forwards to the JalneLix-to-site converter.
        /// </summary>
        public override WordPressTicketToCompany ConvertJalneLixToExternal(SyncConfig syncConfig,
            TicketToCompany jalneLixEntity,
            WordPressTicketToCompany externalEntity = null)
        {
            return ConvertJalneLixToWordPress(ticketToCompany: jalneLixEntity,
                wordPressTicketToCompany: externalEntity);
        }

        #endregion
    }
}
