/*
 * Supplies sync headers for WordPress opportunity-to-contact links to the generic header logic of
 * its base class, keyed by their long WordPress id. Both LoadAllHeaders overloads pass straight to
 * the JalneLix WordPress link service, one filtering by last sync time and the other by an id
 * list. GetDistinctions maps the header's two WordPress ids to JalneLix ids through the contact
 * and opportunity pair repositories and joins them into a single key.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToContactHeaderService : WordPressEntityHeaderService<WordPressOpportunityToContactSyncHeader>, IWordPressOpportunityToContactHeaderService
    {
        private readonly IJalneLixWordPressOpportunityToContactService _jalneLixWordPressOpportunityToContactService;
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        public WordPressOpportunityToContactHeaderService(
            IJalneLixWordPressOpportunityToContactService jalneLixWordPressOpportunityToContactService, 
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService, 
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _jalneLixWordPressOpportunityToContactService = jalneLixWordPressOpportunityToContactService;
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressOpportunityToContactSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityToContactService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressOpportunityToContactSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityToContactService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressOpportunityToContactSyncHeader entityHeader)
        {
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(entityHeader.ContactId);
            var opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(entityHeader.OpportunityId);

            // Opportunity comes first, then contact, joined by a comma, so Guids A and B give
            // "A,B". The order must stay fixed, because a swapped order gives a different string
            // for the same link.
            var distinction = $"{opportunityId},{contactId}";

            return new List<string>{ distinction };
        }
    }
}
