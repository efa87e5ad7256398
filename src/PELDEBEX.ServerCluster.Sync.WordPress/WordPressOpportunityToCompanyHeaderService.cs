/*
 * Supplies sync headers for WordPress opportunity-to-company links to the generic header logic of
 * its base class, keyed by their long WordPress id. Both LoadAllHeaders overloads pass straight to
 * the JalneLix WordPress link service, one filtering by last sync time and the other by an id
 * list. GetDistinctions maps the header's two WordPress ids to JalneLix ids through the
 * opportunity and company pair repositories and joins them into one key string.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToCompanyHeaderService : WordPressEntityHeaderService<WordPressOpportunityToCompanySyncHeader>, IWordPressOpportunityToCompanyHeaderService
    {
        private readonly IJalneLixWordPressOpportunityToCompanyService _jalneLixWordPressOpportunityToCompanyService;
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

        public WordPressOpportunityToCompanyHeaderService(
            IJalneLixWordPressOpportunityToCompanyService jalneLixWordPressOpportunityToCompanyService, 
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService, 
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _jalneLixWordPressOpportunityToCompanyService = jalneLixWordPressOpportunityToCompanyService;
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressOpportunityToCompanySyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityToCompanyService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressOpportunityToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityToCompanyService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressOpportunityToCompanySyncHeader entityHeader)
        {
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(entityHeader.CompanyId);
            var opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(entityHeader.OpportunityId);

            // Opportunity comes first, then company, joined by a comma, which is the same layout
            // WordPressSyncJalneLixOpportunityToCompanyHeaderService builds from JalneLix headers,
            // so a link seen on both sides yields equal strings: for example, opportunity Guid A
            // and company Guid B give "A,B".
            var distinction = $"{opportunityId},{companyId}";

            return new List<string>{ distinction };
        }
    }
}
