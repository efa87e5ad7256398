using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Loads headers of links on the WordPress side and builds the keys that are compared against
    /// the JalneLix side.
    /// </summary>
    public class WordPressOpportunityToTaskHeaderService : WordPressEntityHeaderService<WordPressOpportunityToTaskSyncHeader>,
        IWordPressOpportunityToTaskHeaderService
    {
        private readonly IJalneLixWordPressOpportunityToTaskService _jalneLixWordPressOpportunityToTaskService;
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;

        public WordPressOpportunityToTaskHeaderService(
            IJalneLixWordPressOpportunityToTaskService jalneLixWordPressOpportunityToTaskService,
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService,
            IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService)
        {
            _jalneLixWordPressOpportunityToTaskService = jalneLixWordPressOpportunityToTaskService;
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressOpportunityToTaskSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityToTaskService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressOpportunityToTaskSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityToTaskService.LoadAllHeader(idList);
        }
        /// <summary>
        /// The key must match the JalneLix side's format exactly, "o{opportunityGuid}_t{taskGuid}",
        /// so the WordPress ids are first mapped back to Guids. An id with no pair maps to
        /// Guid.Empty and so gives an all-zero Guid in the key.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressOpportunityToTaskSyncHeader entityHeader)
        {
            Guid taskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(entityHeader.TaskId);
            Guid opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(entityHeader.OpportunityId);

            var s = String.Format("o{0}_t{1}", opportunityId, taskId);
            return new List<string> { s };
        }
    }
}
