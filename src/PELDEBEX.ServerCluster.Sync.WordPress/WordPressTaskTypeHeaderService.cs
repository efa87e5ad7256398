/*
 * Loads WordPress task type sync headers keyed by long id, either those changed since a last-sync
 * time or those in a given id list. Both loads are passed to the JalneLix WordPress task type
 * service. Each header's distinction comes from its Name.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskTypeHeaderService : WordPressEntityHeaderService<WordPressTaskTypeSyncHeader>, IWordPressTaskTypeHeaderService
    {
        private readonly IJalneLixWordPressTaskTypeService _jalneLixWordPressTaskTypeService;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jalneLixWordPressTaskTypeService"></param>
        public WordPressTaskTypeHeaderService(IJalneLixWordPressTaskTypeService jalneLixWordPressTaskTypeService)
        {
            _jalneLixWordPressTaskTypeService = jalneLixWordPressTaskTypeService;
        }


        public override IDictionary<long, WordPressTaskTypeSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTaskTypeService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskTypeSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTaskTypeService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressTaskTypeSyncHeader entityHeader)
        {
            // The Name is the only distinction; a null Name is added to the list as a null entry,
            // and a null header throws.
            return new List<string> {entityHeader.Name};
        }
    }
}
