/*
 * Supplies WordPress-side project priority sync headers to the shared header-service base class by
 * delegating both lookups to the injected JalneLix WordPress project priority service. Headers can
 * be fetched by a list of long ids or by a last-sync time. The distinction list for each header
 * holds only its name.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Interface;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectPriorityHeaderService : WordPressEntityHeaderService<WordPressProjectPrioritySyncHeader>, IWordPressProjectPriorityHeaderService
    {
        private readonly IJalneLixWordPressProjectPriorityService _jalneLixWordPressProjectPriorityService;

        public WordPressProjectPriorityHeaderService(IJalneLixWordPressProjectPriorityService jalneLixWordPressProjectPriorityService)
        {
            _jalneLixWordPressProjectPriorityService = jalneLixWordPressProjectPriorityService;
        }

        
        /// <summary>
        /// Returns headers keyed by their long ids; the whole lookup is done by the injected
        /// service.
        /// </summary>
        public override IDictionary<long, WordPressProjectPrioritySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return
                _jalneLixWordPressProjectPriorityService.LoadAllHeader(idList);
        }
        /// <summary>
        /// Builds a one-item list with the header's name; no other field is used to tell headers
        /// apart.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressProjectPrioritySyncHeader entityHeader)
        {
            return new List<string> { entityHeader.Name };
        }
        /// <summary>
        /// Time-based overload; passes the last sync time straight through to the injected service.
        /// </summary>
        public override IDictionary<long, WordPressProjectPrioritySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return
                _jalneLixWordPressProjectPriorityService.LoadAllHeader(lastSync);
        }
    }
}
