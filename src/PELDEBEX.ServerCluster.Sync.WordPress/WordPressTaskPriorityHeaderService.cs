/*
 * Supplies WordPress-side task-priority sync headers keyed by long ids, fetching them by change
 * time or by id list through the injected IJalneLixWordPressTaskPriorityService, and reports each
 * header's Name as its only distinction.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskPriorityHeaderService : WordPressEntityHeaderService<WordPressTaskPrioritySyncHeader>,
        IWordPressTaskPriorityHeaderService
    {
        private readonly IJalneLixWordPressTaskPriorityService _jalneLixWordPressTaskPriorityService;

        public WordPressTaskPriorityHeaderService(IJalneLixWordPressTaskPriorityService jalneLixWordPressTaskPriorityService)
        {
            this._jalneLixWordPressTaskPriorityService = jalneLixWordPressTaskPriorityService;
        }

        public override IDictionary<long, WordPressTaskPrioritySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return this._jalneLixWordPressTaskPriorityService.LoadAllHeader(lastSync);
        }

        /// <summary>
        /// This overload selects headers by their long ids instead of by change time.
        /// </summary>
        public override IDictionary<long, WordPressTaskPrioritySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return this._jalneLixWordPressTaskPriorityService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The list holds one item, so headers are told apart by Name alone.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTaskPrioritySyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name,
            };
        }
    }
}
