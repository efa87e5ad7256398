/*
 * Provides the sync engine with WordPress contact-to-company link headers and one matching key per
 * header. Headers are fetched from the JalneLix contact-to-company service, either by an id list
 * or by the last sync time. The key maps the header's WordPress contact and company ids to server
 * Guids through the two header-pair repositories. It can then be compared with keys built from
 * server ids.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCompanyHeaderService : WordPressEntityHeaderService<WordPressContactToCompanySyncHeader>, IWordPressContactToCompanyHeaderService
    {
        private readonly IJalneLixWordPressContactToCompanyService _jalneLixWordPressContactToCompanyService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

        public WordPressContactToCompanyHeaderService(IJalneLixWordPressContactToCompanyService jalneLixWordPressContactToCompanyService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _jalneLixWordPressContactToCompanyService = jalneLixWordPressContactToCompanyService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressContactToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressContactToCompanyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Example: contact Guid G1 and company Guid G2 give one key "G1G2". Each Guid prints as 36
        /// characters, so the key is 72 characters long. An unmapped side, which the convert
        /// service treats as Guid.Empty, lets links that share the other side end up with the same
        /// key.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressContactToCompanySyncHeader externalSyncHeader)
        {
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ContactId);
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CompanyId);
            var distinction = $"{contactId}{companyId}";
            return new List<string>(){distinction};
        }

        public override IDictionary<long, WordPressContactToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressContactToCompanyService.LoadAllHeader(lastSync);
        }
    }
}
