/*
 * Supplies WordPress-side sync headers for opportunity-to-project links to the generic header
 * machinery. Headers are loaded either by last-sync time or by ID list, and both loads are
 * delegated to the JalneLix WordPress link service. The two header-pair repositories translate
 * each header's WordPress IDs back to JalneLix Guids to build its distinction key.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToProjectHeaderService :
        WordPressEntityHeaderService<WordPressOpportunityToProjectSyncHeader>,
        IWordPressOpportunityToProjectHeaderService
    {
        private readonly IJalneLixWordPressOpportunityToProjectService _jalneLixWordPressOpportunityToProjectService;
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        public WordPressOpportunityToProjectHeaderService(IJalneLixWordPressOpportunityToProjectService jalneLixWordPressOpportunityToProjectService, IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService, IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _jalneLixWordPressOpportunityToProjectService =
                jalneLixWordPressOpportunityToProjectService;
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressOpportunityToProjectSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityToProjectService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressOpportunityToProjectSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityToProjectService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Builds a single key of the form opportunity-project from the mapped JalneLix IDs, in the
        /// same order as the JalneLix-side header service, so the two sides of one link produce
        /// equal keys; for example, Guids A and B give "A-B".
        /// </summary>
        public override IList<string> GetDistinctions(WordPressOpportunityToProjectSyncHeader entityHeader)
        {
            // The lookup results are not checked, so whatever the repository returns for an
            // unmapped ID becomes part of the key.
            var candidateId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(entityHeader.ProjectId);
            var contactId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(entityHeader.OpportunityId);
            string distinction = $"{contactId}-{candidateId}";
            return new List<string>()
            {
                distinction
            };
        }
    }
}
