/*
 * Supplies WordPress-side opportunity sync headers keyed by long id, either those changed since a
 * given time or those for a list of ids, by forwarding both lookups unchanged to the JalneLix
 * WordPress opportunity service.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityHeaderService : WordPressEntityHeaderService<WordPressOpportunitySyncHeader>, IWordPressOpportunityHeaderService
    {
        private readonly IJalneLixWordPressOpportunityService _jalneLixWordPressOpportunityService;
        
        #region Constructors

        public WordPressOpportunityHeaderService(IJalneLixWordPressOpportunityService jalneLixWordPressOpportunityService)
        {
            _jalneLixWordPressOpportunityService = jalneLixWordPressOpportunityService;
        }

        #endregion

        public override IDictionary<long, WordPressOpportunitySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressOpportunitySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Opportunity headers report no distinguishing values, so an empty list is returned for
        /// every header, unlike the project custom-field header service, which returns the field
        /// name.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressOpportunitySyncHeader entityHeader)
        {
            return new List<string>();
        }
    }
}
