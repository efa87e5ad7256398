/*
 * Supplies website-side headers of company-to-project links to the header sync and builds a key
 * for each one. Headers are loaded through the business-system link service, either by id list or
 * by last-sync time. The key relies on the company and project header-pair repositories to turn
 * website ids into business-system Guids, so those pairs must already be stored for the key to
 * line up with the business side.
 */
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.SyncImpl;
using PELDEBEX.ServerCluster.Utils;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyToProjectHeaderService : WordPressEntityHeaderService<WordPressCompanyToProjectSyncHeader>, IWordPressCompanyToProjectHeaderService
    {
        /// <summary>
        /// Held under its own interface and cast to the generic object service whenever headers are
        /// loaded.
        /// </summary>
        private readonly IJalneLixWordPressCompanyToProjectService _jalneLixWordPressCompanyToProjectService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        public WordPressCompanyToProjectHeaderService(IJalneLixWordPressCompanyToProjectService jalneLixWordPressCompanyToProjectService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService, IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _jalneLixWordPressCompanyToProjectService = jalneLixWordPressCompanyToProjectService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressCompanyToProjectSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            // The cast throws InvalidCastException if the injected service does not implement the
            // generic object-service interface with these three type arguments.
            return ((IJalneLixWordPressObjectService<JalneLixWordPressCompanyToProject, WordPressCompanyToProject, WordPressCompanyToProjectSyncHeader>)_jalneLixWordPressCompanyToProjectService).LoadAllHeader(idList);
        }

        /// <summary>
        /// The key must match, character for character, the one built in
        /// WordPressSyncJalneLixCompanyToProjectHeaderService, or equal links are not paired.
        /// Website ids are first translated to business-system Guids so both sides key on the same
        /// values.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressCompanyToProjectSyncHeader externalSyncHeader)
        {
            Guid companyId;
            Guid projectId;

            companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CompanyId);
            projectId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ProjectId);

            // Example: a header with website company id 12 and project id 40 yields the Guids
            // stored for those ids, giving CompanyId:{companyGuid};ProjectId:{projectGuid}.
            string distinction = $"CompanyId:{companyId};ProjectId:{projectId}";
            return new List<string> { distinction };
        }

        /// <summary>
        /// Uses the same cast as the id-list overload, but selects headers by last-sync time
        /// instead of by ids.
        /// </summary>
        public override IDictionary<long, WordPressCompanyToProjectSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return ((IJalneLixWordPressObjectService<JalneLixWordPressCompanyToProject, WordPressCompanyToProject, WordPressCompanyToProjectSyncHeader>)_jalneLixWordPressCompanyToProjectService).LoadAllHeader(lastSync);
        }
    }
}
