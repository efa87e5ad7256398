/*
 * Supplies WordPress-side sync headers for contact-to-project memberships, keyed by WordPress long
 * id, and the distinction keys used to match them with business-side headers. Headers come from
 * the JalneLixWordPressContactToProject service, either for a list of ids or as those changed
 * since a time. Distinctions first translate both WordPress ids through the contact and project
 * header-pair repositories.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToProjectHeaderService :
        WordPressEntityHeaderService<WordPressContactToProjectSyncHeader>,
        IWordPressContactToProjectHeaderService
    {
        /// <summary>
        /// Source of both LoadAllHeaders overloads; no WordPress API service is involved here.
        /// </summary>
        private readonly IJalneLixWordPressContactToProjectService _jalneLixWordPressContactToProjectService;
        /// <summary>
        /// Used only by GetDistinctions to turn WordPress ids into business-side Guids.
        /// </summary>
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        public WordPressContactToProjectHeaderService(
            IJalneLixWordPressContactToProjectService jalneLixWordPressContactToProjectService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService,
            IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _jalneLixWordPressContactToProjectService = jalneLixWordPressContactToProjectService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        /// <summary>
        /// Returns headers for the given WordPress ids, keyed by those ids.
        /// </summary>
        public override IDictionary<long, WordPressContactToProjectSyncHeader> LoadAllHeaders(
            IList<long> idList)
        {
            return _jalneLixWordPressContactToProjectService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The WordPress IDs are mapped to business-side IDs so the "ContactId.ProjectId" key
        /// matches the one built from business-side headers. An unpaired end maps to whatever
        /// GetJalneLixId returns, so the key will not match.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressContactToProjectSyncHeader externalSyncHeader)
        {
            Guid contactJalneLixId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ContactId);
            Guid projectJalneLixId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ProjectId);
            string distinction = string.Format("{0}.{1}", contactJalneLixId, projectJalneLixId);
            return new List<string>() { distinction };
        }

        /// <summary>
        /// Returns headers changed since lastSync; what counts as changed is decided by
        /// LoadAllHeader.
        /// </summary>
        public override IDictionary<long, WordPressContactToProjectSyncHeader> LoadAllHeaders(
            DateTime lastSync)
        {
            return _jalneLixWordPressContactToProjectService.LoadAllHeader(lastSync);
        }
    }
}
