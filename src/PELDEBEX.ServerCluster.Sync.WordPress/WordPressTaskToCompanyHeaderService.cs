using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Supplies WordPress-side task-to-company headers and expresses them in JalneLix ids so they
    /// can be matched against JalneLix links.
    /// </summary>
    public class WordPressTaskToCompanyHeaderService : WordPressEntityHeaderService<WordPressTaskToCompanySyncHeader>, IWordPressTaskToCompanyHeaderService
    {
        private readonly IJalneLixWordPressTaskToCompanyService _jalneLixWordPressTaskToCompanyService;
        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

        public WordPressTaskToCompanyHeaderService(IJalneLixWordPressTaskToCompanyService jalneLixWordPressTaskToCompanyService,
            IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _jalneLixWordPressTaskToCompanyService = jalneLixWordPressTaskToCompanyService;
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        /// <summary>
        /// Only headers changed since lastSync are returned.
        /// </summary>
        public override IDictionary<long, WordPressTaskToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTaskToCompanyService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTaskToCompanyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The WordPress ids are mapped back to JalneLix guids so the key has the same format as the
        /// one built on the JalneLix side. If a task or company is unpaired, its lookup yields that
        /// side's unpaired value and the keys will not match.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTaskToCompanySyncHeader entityHeader)
        {
            var jalneLixCompanyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(entityHeader.CompanyId);
            var jalneLixTaskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(entityHeader.TaskId);

            // For example: "task_id={task guid}&company_id={company guid}".
            var distinction = $"task_id={jalneLixTaskId}&company_id={jalneLixCompanyId}";

            return new List<string>
            {
                distinction
            };
        }
    }
}
