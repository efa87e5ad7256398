/*
 * Supplies company sync headers to the generic header service. Headers are loaded either by an id
 * list or as changes since a last-sync time, and both loads are delegated to the company service.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyHeaderService
        :WordPressEntityHeaderService<WordPressCompanySyncHeader>, IWordPressCompanyHeaderService
    {
        
        private readonly IJalneLixWordPressCompanyService m_jalneLixWordPressCompanyService;

        public WordPressCompanyHeaderService(IJalneLixWordPressCompanyService jalneLixWordPressCompanyService)
        {
            m_jalneLixWordPressCompanyService = jalneLixWordPressCompanyService;
        }

        public override IDictionary<long, WordPressCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return m_jalneLixWordPressCompanyService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressCompanySyncHeader entityHeader)
        {
            return entityHeader.EmailAddresses.Select(e => $"{entityHeader.OwnerId}_{e}").ToList();
        }

        public override IDictionary<long, WordPressCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return m_jalneLixWordPressCompanyService.LoadAllHeader(lastSync);
        }
    }
}
