/*
 * Supplies sync headers for custom fields on the WordPress side, keyed by the long WordPress id.
 * Both lookups delegate to IJalneLixWordPressTaskCustomFieldService.LoadAllHeader, one by last
 * sync time and one by a list of ids. As in the JalneLix-side header service, a header's Name is
 * its only distinction value.
 */
using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskCustomFieldHeaderService : WordPressEntityHeaderService<WordPressTaskCustomFieldSyncHeader>, IWordPressTaskCustomFieldHeaderService
    {
        private readonly IJalneLixWordPressTaskCustomFieldService jalneLixWordPressTaskCustomFieldService;

        public WordPressTaskCustomFieldHeaderService(IJalneLixWordPressTaskCustomFieldService jalneLixWordPressTaskCustomFieldService)
        {
            this.jalneLixWordPressTaskCustomFieldService = jalneLixWordPressTaskCustomFieldService;
        }

        public override IDictionary<long, WordPressTaskCustomFieldSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return jalneLixWordPressTaskCustomFieldService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskCustomFieldSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return jalneLixWordPressTaskCustomFieldService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressTaskCustomFieldSyncHeader entityHeader)
        {
            return new List<string>() { entityHeader.Name };
        }
    }
}
