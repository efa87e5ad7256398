/*
 * Supplies WordPress-side opportunity type sync headers, keyed by long id. It delegates both
 * lookups, by last-sync time or by id list, to the injected opportunity type service. It reports
 * each header's Name as its only distinction.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityTypeHeaderService : WordPressEntityHeaderService<WordPressOpportunityTypeSyncHeader>, IWordPressOpportunityTypeHeaderService
    {
        private readonly IJalneLixWordPressOpportunityTypeService _jalneLixWordPressOpportunityTypeService;

        public WordPressOpportunityTypeHeaderService(IJalneLixWordPressOpportunityTypeService jalneLixWordPressOpportunityTypeService)
        {
            _jalneLixWordPressOpportunityTypeService = jalneLixWordPressOpportunityTypeService;
        }

        public override IDictionary<long, WordPressOpportunityTypeSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityTypeService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressOpportunityTypeSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityTypeService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The list always holds exactly one entry, so two headers give equal distinctions exactly
        /// when their Name values are equal; a null Name is added as is.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressOpportunityTypeSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name,
            };
        }
    }
}
