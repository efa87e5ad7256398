/*
 * Supplies WordPress-side task status headers keyed by long id, either those changed since a given
 * sync time or those in a given id list. Each request is passed on to
 * IJalneLixWordPressTaskStatusService, and statuses are matched across systems by name alone.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskStatusHeaderService : WordPressEntityHeaderService<WordPressTaskStatusSyncHeader>, IWordPressTaskStatusHeaderService
    {
        private readonly IJalneLixWordPressTaskStatusService _jalneLixWordPressTaskStatusService;

        public WordPressTaskStatusHeaderService(IJalneLixWordPressTaskStatusService jalneLixWordPressTaskStatusService)
        {
            _jalneLixWordPressTaskStatusService = jalneLixWordPressTaskStatusService;
        }

        public override IDictionary<long, WordPressTaskStatusSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTaskStatusService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskStatusSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTaskStatusService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The single key is the status name, so two headers whose names are equal produce the same
        /// distinction and cannot be told apart when matching.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTaskStatusSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name
            };
        }
    }
}
