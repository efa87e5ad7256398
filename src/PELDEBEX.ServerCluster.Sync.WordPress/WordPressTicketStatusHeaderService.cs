/*
 * Feeds the sync engine ticket status headers keyed by 64-bit site ids, loaded either by an
 * explicit id list or by change time. Both lookups go to the same service, which returns the
 * dictionaries directly. A status name is the only distinction.
 */
#region Packages

using System;
using System.Collections.Generic;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Header source for ticket statuses read from the site side; both loaders forward to the
    /// JalneLix WordPress ticket status service.
    /// </summary>
    public class WordPressTicketStatusHeaderService : WordPressEntityHeaderService<WordPressTicketStatusSyncHeader>,
        IWordPressTicketStatusHeaderService
    {
        #region Properties

        private readonly IJalneLixWordPressTicketStatusService _jalneLixWordPressTicketStatusService;

        #endregion

        #region Constructors

        public WordPressTicketStatusHeaderService(IJalneLixWordPressTicketStatusService
            jalneLixWordPressTicketStatusService)
        {
            _jalneLixWordPressTicketStatusService = jalneLixWordPressTicketStatusService;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Id-list loader: returns the headers for the given site ids.
        /// </summary>
        public override IDictionary<Int64, WordPressTicketStatusSyncHeader> LoadAllHeaders(IList<Int64> idList)
        {
            return _jalneLixWordPressTicketStatusService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Single-element list holding the status name; two statuses with the same name produce
        /// equal distinctions.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTicketStatusSyncHeader entityHeader)
        {
            return new List<string>
                { entityHeader.Name };
        }

        #endregion
        
        #region Loaders

        /// <summary>
        /// Timestamp loader: returns headers changed since lastSync.
        /// </summary>
        public override IDictionary<Int64, WordPressTicketStatusSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTicketStatusService.LoadAllHeader(lastSync);
        }

        #endregion
    }
}
