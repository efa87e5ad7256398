using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for synchronizing WordPress objects with JalneLix objects.
    /// </summary>
    public class WordPressTicketToContactHeaderService : WordPressEntityHeaderService<WordPressTicketToContactSyncHeader>, IWordPressTicketToContactHeaderService
    {
        private readonly IJalneLixWordPressTicketToContactService _jalneLixWordPressTicketToContactService;
        private readonly IWordPressTicketHeaderPairRepositoryService _wordPressTicketHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        public WordPressTicketToContactHeaderService(
            IJalneLixWordPressTicketToContactService jalneLixWordPressTicketToContactService,
            IWordPressTicketHeaderPairRepositoryService wordPressTicketHeaderPairRepositoryService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _jalneLixWordPressTicketToContactService = jalneLixWordPressTicketToContactService;
            _wordPressTicketHeaderPairRepositoryService = wordPressTicketHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }
        /// <summary>
        /// Both overloads load headers from the JalneLix-side store of WordPress records, not from
        /// the WordPress API directly.
        /// </summary>
        public override IDictionary<Int64, WordPressTicketToContactSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTicketToContactService.LoadAllHeader(lastSync);
        }
        public override IDictionary<Int64, WordPressTicketToContactSyncHeader> LoadAllHeaders(IList<Int64> idList)
        {
            return _jalneLixWordPressTicketToContactService.LoadAllHeader(idList);
        }
        /// <summary>
        /// WordPress ids are mapped back to JalneLix ids so the key matches the JalneLix side's
        /// "ticket-contact" format. An unmapped id gives Guid.Empty here, so such a link cannot
        /// match any JalneLix link.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTicketToContactSyncHeader entityHeader)
        {
            var contactJalneLixId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(entityHeader.ContactId);
            var ticketJalneLixId = _wordPressTicketHeaderPairRepositoryService.GetJalneLixId(entityHeader.TicketId);
            var distinction = $"{ticketJalneLixId}-{contactJalneLixId}";
            return new List<string> { distinction };
        }
    }
}
