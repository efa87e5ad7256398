using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     WordPress Calendar To Company Header Service
    /// </summary>
    public class WordPressCalendarToCompanyHeaderService : WordPressEntityHeaderService<WordPressCalendarToCompanySyncHeader>, IWordPressCalendarToCompanyHeaderService
    {
        private readonly IJalneLixWordPressCalendarToCompanyService m_jalneLixWordPressCalendarToCompanyService;
        private readonly IWordPressCalendarHeaderPairRepositoryService m_wordPressCalendarHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService m_wordPressCompanyHeaderPairRepositoryService;

    
        public WordPressCalendarToCompanyHeaderService(IJalneLixWordPressCalendarToCompanyService jalneLixWordPressCalendarToCompanyService, IWordPressCalendarHeaderPairRepositoryService wordPressCalendarHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            m_jalneLixWordPressCalendarToCompanyService = jalneLixWordPressCalendarToCompanyService;
            m_wordPressCalendarHeaderPairRepositoryService = wordPressCalendarHeaderPairRepositoryService;
            m_wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        /// <summary>
        /// Loads the WordPress-side headers changed since lastSync, keyed by WordPress id, from the
        /// stored JalneLix copies.
        /// </summary>
        public override IDictionary<long, WordPressCalendarToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return m_jalneLixWordPressCalendarToCompanyService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressCalendarToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return m_jalneLixWordPressCalendarToCompanyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Reports the pair by JalneLix ids so it reads the same as the JalneLix-side distinction; an
        /// id with no stored pair shows as an empty Guid.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressCalendarToCompanySyncHeader externalSyncHeader)
        {
            var calendarId = m_wordPressCalendarHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CalendarId);
            var companyId = m_wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CompanyId);
         
            var details = $"Calendar Id '{calendarId}' Company Id '{companyId}'  ";
            return new List<string> { details };
         }
    }
}
