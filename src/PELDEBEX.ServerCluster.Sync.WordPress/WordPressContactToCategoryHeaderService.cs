/*
 * Supplies the sync engine with WordPress contact-to-category link headers and one matching key
 * for each. Headers come from the JalneLix contact-to-category service, fetched either by an id
 * list or by the last sync time, and are keyed by long ids. Each key is built by translating the
 * header's WordPress contact and category ids into server ids through the two header-pair
 * repositories. A WordPress link can then be compared with keys built from server ids.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCategoryHeaderService : WordPressEntityHeaderService<WordPressContactToCategorySyncHeader>, IWordPressContactToCategoryHeaderService
    {
        private readonly IJalneLixWordPressContactToCategoryService _jalneLixWordPressContactToCategoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        private readonly IWordPressCategoryHeaderPairRepositoryService _wordPressCategoryHeaderPairRepositoryService;

        public WordPressContactToCategoryHeaderService(IJalneLixWordPressContactToCategoryService jalneLixWordPressContactToCategoryService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService, IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
        {
            _jalneLixWordPressContactToCategoryService = jalneLixWordPressContactToCategoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
            _wordPressCategoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
        }

        /// <summary>
        /// Passes the given ids to LoadAllHeader, and the dictionary is keyed by the long ids that
        /// the JalneLix service returns.
        /// </summary>
        public override IDictionary<long, WordPressContactToCategorySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressContactToCategoryService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressContactToCategorySyncHeader externalSyncHeader)
        {
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ContactId);
            var categoryId = _wordPressCategoryHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CategoryId);
            // An id with no mapping shows up here as whatever GetJalneLixId returns for a miss, so
            // unmapped links can share a key.
            var distinction = $"{contactId}{categoryId}";
            return new List<string>(){distinction};
        }

        public override IDictionary<long, WordPressContactToCategorySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressContactToCategoryService.LoadAllHeader(lastSync);
        }
    }
}
