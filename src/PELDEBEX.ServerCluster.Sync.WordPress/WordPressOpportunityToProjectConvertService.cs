/*
 * Translates opportunity-to-project links between the JalneLix form, which refers to both ends by
 * Guid, and the WordPress form, which refers to them by long external IDs. Each direction looks up
 * both ends in the opportunity and project header-pair repositories. If either end has no mapping,
 * it logs an error and throws an ApplicationException. The two SyncEntityConvertService overrides
 * only forward to these methods. Callers may pass an existing target object to be updated in
 * place; otherwise a new one is built.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToProjectConvertService :
        SyncEntityConvertService<long, OpportunityToProject, WordPressOpportunityToProject>,
        IWordPressSyncOpportunityToProjectConvertService
    {
        /// <summary>
        /// Logger shared by all instances, named after this class through reflection.
        /// </summary>
        private static readonly ILogger sLog = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        public WordPressOpportunityToProjectConvertService(IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService, IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        /// <summary>
        /// Builds or updates the WordPress record from a JalneLix link, and a null source throws
        /// before any lookup. A GetExternalId result of zero or below counts as a missing mapping:
        /// if the opportunity maps to 12 but the project lookup returns 0, the call throws instead
        /// of writing a link to ID 0.
        /// </summary>
        internal WordPressOpportunityToProject ConvertJalneLixToWordPress(OpportunityToProject opportunityToProject, WordPressOpportunityToProject wordPressOpportunityToProject = null)
        {
            if (opportunityToProject == null)
            {
                throw new ApplicationException("OpportunityToProject is required");
            }

            long opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetExternalId(opportunityToProject.OpportunityId);
            long projectId = _wordPressProjectHeaderPairRepositoryService.GetExternalId(opportunityToProject.ProjectId);
            if (projectId <= 0 || opportunityId <= 0)
            {
                var errMsg = "Missing mapping: " + $"AccountId={opportunityToProject.OpportunityId}" + $" CandidateId={opportunityToProject.ProjectId}";
                sLog.LogError($"{GetType().Name}: {errMsg}");
                throw new ApplicationException(errMsg);
            }
            // Only a newly created record gets the Active status; an existing one keeps its
            // status and just has its IDs and timestamp overwritten.
            if (wordPressOpportunityToProject == null)
            {
                // Only a new record gets the Active status here.
                wordPressOpportunityToProject = new WordPressOpportunityToProject()
                {
                    Status = WordPressStatus.Active,
                };
            }
            // Both IDs are overwritten even on an existing record, and the timestamp becomes the
            // current UTC time on every conversion.
            wordPressOpportunityToProject.ProjectId = projectId;
            wordPressOpportunityToProject.OpportunityId = opportunityId;
            wordPressOpportunityToProject.Timestamp = DateTime.UtcNow;

            return wordPressOpportunityToProject;
        }

        /// <summary>
        /// Reverse direction, where Guid.Empty from either lookup counts as a missing mapping. The
        /// assignments come after the check, so when a mapping is missing a passed-in target is
        /// left unmodified.
        /// </summary>
        public OpportunityToProject ConvertWordPressToJalneLix(WordPressOpportunityToProject wordPressOpportunityToProject, OpportunityToProject opportunityToProject = null)
        {
            if (opportunityToProject == null)
            {
                opportunityToProject = new OpportunityToProject();
            }

            var opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToProject.OpportunityId);
            var projectId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToProject.ProjectId);
            if (opportunityId == Guid.Empty || projectId == Guid.Empty)
            {
                var errMsg = "Missing mapping: " + $"AccountId={wordPressOpportunityToProject.OpportunityId}" + $" CandidateId={wordPressOpportunityToProject.ProjectId}";
                sLog.LogError($"{GetType().Name}: {errMsg}");
                throw new ApplicationException(errMsg);
            }

            opportunityToProject.OpportunityId = opportunityId;
            opportunityToProject.ProjectId = projectId;
            return opportunityToProject;
        }

        /// <summary>
        /// Entry points called by the generic sync pipeline; the SyncConfig argument is not
        /// consulted in either direction.
        /// </summary>
        public override OpportunityToProject ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressOpportunityToProject externalEntity, OpportunityToProject jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressOpportunityToProject ConvertJalneLixToExternal(SyncConfig syncConfig, OpportunityToProject jalneLixEntity, WordPressOpportunityToProject externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
