namespace PELDEBEX.ServerCluster.Sync.WordPress {
    using System;
    using System.Collections.Generic;
    using ServerCluster.Sync;

    /// <summary>
    /// Implementation of a service that represents an object for handling and managing of
    /// <code>WordPressTicketSyncHeader</code> type.
    /// </summary>
    public class WordPressTicketHeaderService : WordPressEntityHeaderService<WordPressTicketSyncHeader>,
        IWordPressTicketHeaderService {

        /// <summary>
        /// Field used to access service methods of WordPress object  to <code>JalneLixWordPressTicket</code>
        /// type for current JalneLix instance.
        /// </summary>
        private readonly IJalneLixWordPressTicketService _jalneLixWordPressTicketService;

        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressTicketHeaderService"/> class.
        /// </summary>
        /// <param name="jalneLixWordPressTicketService">Object that will be used to access
        /// methods of the <code>JalneLixWordPressTicket</code> type.</param>
        public WordPressTicketHeaderService(IJalneLixWordPressTicketService jalneLixWordPressTicketService) {
            _jalneLixWordPressTicketService = jalneLixWordPressTicketService;
        }

        /// <summary>
        /// Gets a list containing all existing WordPress headers that were added/ modified after provided date and
        /// time.
        /// <para>
        /// Retrieved header pair includes <code>WordPressTicketSyncHeader</code>, <code>UserId</code> and
        /// <code>JalneLixWordPressTicket</code>.
        /// </para>
        /// </summary>
        /// <param name="lastSync">Date and time that is used to filter headers that existed or were
        /// added after it.</param>
        /// <returns>List containing all existing WordPress headers that were
        /// added after provided date and time.</returns>
        public override IDictionary<long, WordPressTicketSyncHeader> LoadAllHeaders(DateTime lastSync) {
            // Selecting headers by time is delegated entirely to the ticket service; this class
            // adds no filtering.
            return _jalneLixWordPressTicketService.LoadAllHeader(lastSync);
        }

        /// <summary>
        /// Gets a list containing all existing WordPress headers that id equals to ids in the list provider.
        /// <para>
        /// Retrieved header pair includes <code>WordPressTicketSyncHeader</code> mapped with  <code>UserId </code> and
        /// <code>JalneLixWordPressTicket</code>.
        /// </para>
        /// </summary>
        /// <param name="idList">Ids that is used to filter headers.</param>
        /// <returns>List containing all existing WordPress headers that it is added and are in the id list.</returns>
        public override IDictionary<long, WordPressTicketSyncHeader> LoadAllHeaders(IList<long> idList) {
            // Only ids that have a stored header appear in the result; ids without one are absent
            // rather than null.
            return _jalneLixWordPressTicketService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Gets a list of string distinctions that will be used to determine the entity uniqueness.
        /// </summary>
        /// <param name="entityHeader"></param>
        /// <returns>List of string distinctions for the provided <code>ExternalHeader</code>.</returns>
        public override IList<string> GetDistinctions(WordPressTicketSyncHeader entityHeader) {
            // Uniqueness rests on TicketId alone, so two headers with the same TicketId count as
            // the same entity. A null header throws here.
            return new List<string> { entityHeader.TicketId.ToString() };
        }
    }
}
