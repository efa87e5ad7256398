/*
 * Feeds WordPress-side project status sync headers into the shared header-service base class. Both
 * header lookups are delegated to the injected JalneLix WordPress project status service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Interface;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectStatusHeaderService : WordPressEntityHeaderService<WordPressProjectStatusSyncHeader>, IWordPressProjectStatusHeaderService
    {
        private readonly IJalneLixWordPressProjectStatusService _jalneLixWordPressProjectStatusService;

        public WordPressProjectStatusHeaderService(IJalneLixWordPressProjectStatusService jalneLixWordPressProjectStatusService)
        {
            _jalneLixWordPressProjectStatusService = jalneLixWordPressProjectStatusService;
        }

        
        /// <summary>
        /// Headers for the given long ids, keyed by id in the form the injected service returns
        /// them.
        /// </summary>
        public override IDictionary<long, WordPressProjectStatusSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return
                _jalneLixWordPressProjectStatusService.LoadAllHeader(idList);
        }
        /// <summary>
        /// Builds a one-item list with the header's name; no other field is used to tell headers
        /// apart.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressProjectStatusSyncHeader entityHeader)
        {
            return new List<string> { entityHeader.Name };
        }
        /// <summary>
        /// Time-based overload; forwards the last sync time unchanged.
        /// </summary>
        public override IDictionary<long, WordPressProjectStatusSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return
                _jalneLixWordPressProjectStatusService.LoadAllHeader(lastSync);
        }
    }
}
