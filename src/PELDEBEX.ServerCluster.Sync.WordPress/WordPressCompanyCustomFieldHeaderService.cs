/*
 * Supplies company custom field sync headers to the generic WordPressEntityHeaderService. Loading
 * is delegated to the injected IJalneLixWordPressCompanyCustomFieldService, either for a list of
 * ids or for everything since a last-sync time, and each header is distinguished by its Name
 * alone.
 */
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;
using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{

    public class WordPressCompanyCustomFieldHeaderService : WordPressEntityHeaderService<WordPressCompanyCustomFieldSyncHeader>, IWordPressCompanyCustomFieldHeaderService
    {
        /// <summary>
        /// Only source of header data; both LoadAllHeaders overloads call its LoadAllHeader.
        /// </summary>
        private readonly IJalneLixWordPressCompanyCustomFieldService _jalneLixWordPressCompanyCustomFieldService;

        public WordPressCompanyCustomFieldHeaderService(IJalneLixWordPressCompanyCustomFieldService jalneLixWordPressCompanyCustomFieldService)
        {
            this._jalneLixWordPressCompanyCustomFieldService = jalneLixWordPressCompanyCustomFieldService;
        }

        public override IDictionary<long, WordPressCompanyCustomFieldSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressCompanyCustomFieldService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Returns a one-element list holding only Name; a null Name goes into the list unchanged,
        /// while a null entityHeader throws NullReferenceException.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressCompanyCustomFieldSyncHeader entityHeader)
        {
            return new List<string>()
            {
                entityHeader.Name
            };
        }

        public override IDictionary<long, WordPressCompanyCustomFieldSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressCompanyCustomFieldService.LoadAllHeader(lastSync);
        }
    }
}
