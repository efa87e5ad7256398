/*
 * Supplies WordPress-side user sync headers keyed by WordPress id. It reads them through
 * IJalneLixWordPressUserService rather than calling WordPress directly. One overload filters by
 * last sync time and the other by a list of ids, and headers are told apart by username.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserHeaderService :
        WordPressEntityHeaderService<WordPressUserSyncHeader>,
        IWordPressUserHeaderService
    {
        #region Fields

        private readonly IJalneLixWordPressUserService m_jalneLixWordPressUserService;

        #endregion Fields

        #region Constructor

        public WordPressUserHeaderService(IJalneLixWordPressUserService jalneLixWordPressUserService)
        {
            m_jalneLixWordPressUserService = jalneLixWordPressUserService;
        }

        #endregion Constructor

        #region ISyncEntityHeaderService<long,WordPressUserSyncHeader>

        /// <summary>
        /// Passes lastSync through, unlike the JalneLix header service, which ignores its filters.
        /// </summary>
        public override IDictionary<long, WordPressUserSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return m_jalneLixWordPressUserService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressUserSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return m_jalneLixWordPressUserService.LoadAllHeader(idList);
        }

        #endregion ISyncEntityHeaderService<long,WordPressUserSyncHeader>
        
        public override IList<string> GetDistinctions(WordPressUserSyncHeader entityHeader)
        {
            // Uses the same distinction key as the JalneLix user header service.
            return new List<string> { entityHeader.Username };
        }
    }
}
