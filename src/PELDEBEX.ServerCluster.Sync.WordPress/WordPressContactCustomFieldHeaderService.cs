using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// A header service class that returns a Contact Custom Field header object with a Contact Custom Field Name for sync.
    /// </summary>
    public class WordPressContactCustomFieldHeaderService : WordPressEntityHeaderService<WordPressContactCustomFieldSyncHeader>, IWordPressContactCustomFieldHeaderService
    {
        private readonly IJalneLixWordPressContactCustomFieldService _jalneLixWordPressContactCustomFieldService;

        public WordPressContactCustomFieldHeaderService(IJalneLixWordPressContactCustomFieldService jalneLixWordPressContactCustomFieldService)
        {
            this._jalneLixWordPressContactCustomFieldService = jalneLixWordPressContactCustomFieldService;
        }

        /// <summary>
        /// Loads headers for the given ids only; ids with no stored field are left to the
        /// underlying service.
        /// </summary>
        public override IDictionary<long, WordPressContactCustomFieldSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressContactCustomFieldService.LoadAllHeader(idList);
        }


        /// <summary>
        /// The field name alone is the distinction, so two fields with the same name are treated as
        /// the same field when matching.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressContactCustomFieldSyncHeader entityHeader)
        {
            return new List<string>() { entityHeader.Name };
        }

        /// <summary>
        /// Loads all headers changed since the last sync.
        /// </summary>
        /// <param name="lastSync">Last sync time</param>
        /// <returns>Headers by id</returns>
        public override IDictionary<long, WordPressContactCustomFieldSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            // Only headers changed since lastSync are returned, which keeps each run limited to
            // new changes.
            return _jalneLixWordPressContactCustomFieldService.LoadAllHeader(lastSync);
        }

    }
}
