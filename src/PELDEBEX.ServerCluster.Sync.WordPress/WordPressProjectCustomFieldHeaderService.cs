/*
 * Supplies WordPress-side project custom-field sync headers keyed by long id, either those changed
 * since a given time or those for a list of ids, by forwarding both lookups to the JalneLix
 * WordPress project custom-field service.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectCustomFieldHeaderService : WordPressEntityHeaderService<WordPressProjectCustomFieldSyncHeader>, IWordPressProjectCustomFieldHeaderService
    {
        private readonly IJalneLixWordPressProjectCustomFieldService _jalneLixWordPressProjectCustomFieldService;
        #region Constructors

        public WordPressProjectCustomFieldHeaderService(IJalneLixWordPressProjectCustomFieldService jalneLixWordPressProjectCustomFieldService)
        {
            _jalneLixWordPressProjectCustomFieldService = jalneLixWordPressProjectCustomFieldService;
        }

        #endregion

        public override IDictionary<long, WordPressProjectCustomFieldSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressProjectCustomFieldService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressProjectCustomFieldSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressProjectCustomFieldService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Each header is distinguished by its field name alone, so the list always holds exactly
        /// one entry, the header's Name, which is null if the header has no name; a null header
        /// throws.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressProjectCustomFieldSyncHeader entityHeader)
        {
            return new List<string>{entityHeader.Name};
        }
    }
}
