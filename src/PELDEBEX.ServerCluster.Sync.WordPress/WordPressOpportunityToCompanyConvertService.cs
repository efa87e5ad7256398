/*
 * Converts opportunity-to-company links in both directions by translating IDs rather than copying
 * fields. CRM Guid IDs become WordPress long IDs through the opportunity and company header-pair
 * repositories, and the reverse direction maps them back. Each direction looks up both IDs first;
 * if either is missing, it logs an error and throws ApplicationException. A link therefore
 * converts only when both its ends already have pairs. The two overrides are the entry points the
 * sync framework calls, and both ignore syncConfig.
 */
#pragma warning disable CS0612

using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToCompanyConvertService : SyncEntityConvertService<long, global::PELDEBEX.ServerCluster.Module.OpportunityToCompany, WordPressOpportunityToCompany>, IWordPressSyncOpportunityToCompanyConvertService
    {
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;

        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

        /// <summary>
        /// One static logger shared by all instances, named after this class through reflection on
        /// the declaring type.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public WordPressOpportunityToCompanyConvertService(IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            this._wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            this._wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        internal WordPressOpportunityToCompany ConvertJalneLixToWordPress(global::PELDEBEX.ServerCluster.Module.OpportunityToCompany opportunityToCompany, WordPressOpportunityToCompany wordPressOpportunityToCompany = null)
        {
            if (opportunityToCompany == null)
            {
                throw new ApplicationException("Missing OpportunityToCompany.");
            }

            // Both IDs are resolved before the target is created or touched, so a failed lookup
            // leaves a supplied target unchanged.
            long wordPressOpportunityId = this._wordPressOpportunityHeaderPairRepositoryService.GetExternalId(opportunityToCompany.OpportunityId);
            long wordPressCompanyId = this._wordPressCompanyHeaderPairRepositoryService.GetExternalId(opportunityToCompany.CompanyId);

            // Any ID of zero or below counts as unpaired. For example, opportunity 57 with company
            // 0 throws, and the message names both values.
            if (wordPressCompanyId <= 0 || wordPressOpportunityId <= 0)
            {
                string errorMessage = $"Missing external IDs: WordPress Opportunity ID={wordPressOpportunityId}, WordPress Company ID={wordPressCompanyId}";

                logger.LogError($"{this.GetType().Name}: {errorMessage}");

                throw new ApplicationException(errorMessage);
            }

            // A new link starts Active, while a supplied one keeps its existing Status.
            if (wordPressOpportunityToCompany == null)
            {
                wordPressOpportunityToCompany = new WordPressOpportunityToCompany()
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressOpportunityToCompany.CompanyId = wordPressCompanyId;
            wordPressOpportunityToCompany.OpportunityId = wordPressOpportunityId;
            // Takes the time from DateTime.UtcNow directly, not from an injected clock.
            wordPressOpportunityToCompany.Timestamp = DateTime.UtcNow;

            return wordPressOpportunityToCompany;
        }


        /// <summary>
        /// A null wordPressOpportunityToCompany is dereferenced at the first ID lookup below, which
        /// raises NullReferenceException rather than ApplicationException.
        /// </summary>
        public global::PELDEBEX.ServerCluster.Module.OpportunityToCompany ConvertWordPressToJalneLix(WordPressOpportunityToCompany wordPressOpportunityToCompany, global::PELDEBEX.ServerCluster.Module.OpportunityToCompany opportunityToCompany = null)
        {
            
            if (opportunityToCompany == null)
            {
                opportunityToCompany = new global::PELDEBEX.ServerCluster.Module.OpportunityToCompany();
            }

            // A lookup that returns Guid.Empty is treated as unpaired by the check below.
            Guid opportunityId = this._wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToCompany.OpportunityId);
            Guid companyId = this._wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToCompany.CompanyId);

            if (opportunityId == Guid.Empty || companyId == Guid.Empty)
            {
                string errorMessage = $"Missing external IDs: WordPress Opportunity ID={opportunityId}, WordPress Company ID={companyId}";

                logger.LogError($"{this.GetType().Name}: {errorMessage}");

                throw new ApplicationException(errorMessage);
            }


            // Only the two IDs are set in this direction; no Timestamp or status field is written.
            opportunityToCompany.OpportunityId = opportunityId;
            opportunityToCompany.CompanyId = companyId;

            return opportunityToCompany;
        }

        public override global::PELDEBEX.ServerCluster.Module.OpportunityToCompany ConvertExternalToJalneLix(
            SyncConfig syncConfig, WordPressOpportunityToCompany externalEntity,
            PELDEBEX.ServerCluster.Module.OpportunityToCompany jalneLixEntity = null)
        {
            return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressOpportunityToCompany ConvertJalneLixToExternal(
            SyncConfig syncConfig, PELDEBEX.ServerCluster.Module.OpportunityToCompany jalneLixEntity,
            WordPressOpportunityToCompany externalEntity = null)
        {
            return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
