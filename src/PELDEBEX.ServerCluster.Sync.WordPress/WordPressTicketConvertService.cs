namespace PELDEBEX.ServerCluster.Sync.WordPress {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Extensions.Logging;
    using ServerCluster.Module;
    using ServerCluster.Object;
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// Implementation of a <code>ExternalServiceTicketConvertService</code>, responsible for converting objects
    /// between <code>ExternalServiceTickets</code> and <code>Ticket</code>.
    /// </summary>
    public class WordPressTicketConvertService : SyncEntityConvertService<long, Ticket, WordPressTicket>, IWordPressSyncTicketConvertService
    {
        /// <summary>
        /// Field used to log debug messages for this class.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Field used to access service methods of WordPress object to <code>ExternalServiceUser</code> type.
        /// </summary>
        private readonly IWordPressUserPairService _wordPressUserPairService;

        /// <summary>
        /// Field used to access for current UTC date and time information.
        /// </summary>
        private readonly IDateTime _dateTime;

        /// <summary>
        /// Field used to access service methods of <code>TicketStatus</code> type.
        /// </summary>
        private readonly ITicketStatusService _ticketStatusService;

        /// <summary>
        /// Field used to access service methods of <code>TicketCategory</code> type.
        /// </summary>
        private readonly ITicketCategoryService _ticketCategoryService;

        /// <summary>
        /// Field used to hold all ticket statuses.
        /// </summary>
        private IList<TicketStatus> _statuses;

        /// <summary>
        /// Field used to hold all ticket categories.
        /// </summary>
        private IList<TicketCategory> _categories;

        /// <summary>
        /// Gets all ticket statuses.
        /// </summary>
        private IList<TicketStatus> Statuses => _statuses ?? (_statuses =
            _ticketStatusService.LoadAll(new PageSortFilter()).Data);

        /// <summary>
        /// Gets all ticket categories.
        /// </summary>
        private IList<TicketCategory> Categories => _categories ?? (_categories =
            _ticketCategoryService.LoadAll(new PageSortFilter()).Data);

        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressTicketConvertService"/> class.
        /// </summary>
        /// <param name="wordPressUserPairService">Object that will be used to access
        /// methods of the <code>ExternalServiceUser</code> type.</param>
        /// <param name="ticketStatusService">Object that will be used to access
        /// methods of the <code>TicketStatus</code> type.</param>
        /// <param name="ticketCategoryService">Object that will be used to access
        /// methods of the <code>TicketCategory</code> type.</param>
        public WordPressTicketConvertService(
            IWordPressUserPairService wordPressUserPairService, ITicketStatusService ticketStatusService,
            ITicketCategoryService ticketCategoryService)
        {
            _wordPressUserPairService = wordPressUserPairService;
            _ticketStatusService = ticketStatusService;
            _ticketCategoryService = ticketCategoryService;
            _dateTime = new DateTimeSystem();
        }

        /// <summary>
        /// Converts the given <code>ExternalServiceTicket</code> into an <code>Ticket</code> object.
        /// </summary>
        /// <param name="wordPressTicket">Object that will be converted.</param>
        /// <param name="ticket">Optional object that will be modified instead of creating a new one.</param>
        /// <returns>New converted <code>Ticket</code> object.</returns>
        public Ticket ConvertWordPressToJalneLix(WordPressTicket wordPressTicket, Ticket ticket = null)
        {
            // Both users must map to a known user; an id of Guid.Empty means no pairing was found,
            // and the conversion stops before anything on the target is changed.
            var createdBy = _wordPressUserPairService.GetJalneLixUserId(wordPressTicket.CreatedBy);

            var modifiedBy = _wordPressUserPairService.GetJalneLixUserId(wordPressTicket.ModifiedBy);

            // The check runs before the target ticket is created or touched, so a failed lookup
            // leaves a passed-in ticket unmodified.
            if (createdBy == Guid.Empty || modifiedBy == Guid.Empty)
            {
                var errorMsg = "No User found";
                Logger.LogError(GetName(wordPressTicket) + Environment.NewLine + errorMsg);
                throw new ApplicationException(errorMsg);
            }

            // Owner and creator are set only when a new ticket is built; an existing ticket keeps
            // its original owner and creator across updates.
            if (ticket == null)
            {
                ticket = new Ticket()
                {
                    OwnerId = createdBy,
                    CreatedOn = wordPressTicket.Timestamp,
                    CreatedBy = createdBy
                };
            }

            // CreatedOn is always taken from the ticket's CreateDate, for new and existing tickets
            // alike.
            ticket.CreatedOn = wordPressTicket.CreateDate;
            ticket.TicketId = wordPressTicket.TicketId;
            ticket.FirstName = wordPressTicket.FirstName;
            ticket.LastName = wordPressTicket.LastName;
            ticket.EmailAddress = wordPressTicket.EmailAddress;
            ticket.PhoneNumber = wordPressTicket.PhoneNumber;
            ticket.Subject = wordPressTicket.Subject;
            ticket.IsReplied = wordPressTicket.IsReplied;
            ticket.IsCreateEntry = wordPressTicket.IsCreateEntry;
            ticket.OnBehalf = wordPressTicket.OnBehalf;
            ticket.TicketUrl = wordPressTicket.TicketUrl;
            // Statuses are matched by name with EqualsInvariant. If two statuses share a name, the
            // first one returned by LoadAll wins.
            var status = Statuses.FirstOrDefault(e => e.Name.EqualsInvariant(wordPressTicket.TicketStatus));
            // An unknown status name throws, and the ticket is left partly updated: the fields
            // above have already been copied.
            if (status == null)
            {
                var errorMsg = "TicketStatus name not found";
                Logger.LogError(GetName(wordPressTicket) + Environment.NewLine + errorMsg);
                throw new ApplicationException(errorMsg);
            }

            ticket.Status = status;

            // Categories are matched the same way as statuses: by name, first match wins.
            var category = Categories.FirstOrDefault(e => e.Name.EqualsInvariant(wordPressTicket.Category));
            // An unknown category name throws after the status and plain fields were already
            // written to the ticket.
            if (category == null)
            {
                var errorMsg = "TicketCategory name not found";
                Logger.LogError(GetName(wordPressTicket) + Environment.NewLine + errorMsg);
                throw new ApplicationException(errorMsg);
            }

            ticket.Category = category;
            ticket.ModifiedBy = modifiedBy;
            // ModifiedOn is the time of this conversion, not the time the ticket changed on the
            // other side.
            ticket.ModifiedOn = _dateTime.UtcNow;
            // Any WordPress status other than Deleted leaves the ticket not removed.
            ticket.IsRemoved = wordPressTicket.Status == WordPressStatus.Trash;
            return ticket;
        }

        /// <summary>
        /// Converts the given <code>Ticket</code> into an <code>WordPressTicket</code> object.
        /// </summary>
        /// <param name="ticket">Object that will be converted.</param>
        /// <param name="wordPressTicket">Optional object that will be modified instead of creating a new one.</param>
        /// <returns>New converted <code>WordPressTicket</code> object.</returns>
        internal WordPressTicket ConvertJalneLixToWordPress(Ticket ticket, WordPressTicket wordPressTicket = null)
        {
            // Unlike the opposite direction, this method rejects a null source ticket explicitly.
            if (ticket == null)
            {
                throw new ApplicationException("Ticket object is null");
            }

            var createdBy = _wordPressUserPairService.GetWordPressUserName(ticket.CreatedBy);
            var modifiedBy = _wordPressUserPairService.GetWordPressUserName(ticket.ModifiedBy);
            // Both user names must resolve to non-blank values; otherwise the conversion throws
            // before the target is created or modified.
            if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
            {
                var errorMsg = "No User found";
                Logger.LogError(GetName(ticket) + Environment.NewLine + errorMsg);
                throw new ApplicationException(errorMsg);
            }

            if (wordPressTicket == null)
            {
                // CreatedBy is set only on a new WordPress ticket; an existing one keeps its
                // creator.
                wordPressTicket = new WordPressTicket() {CreatedBy = createdBy};
            }

            // IsRemoved maps to exactly two states: Deleted or Active.
            wordPressTicket.Status = ticket.IsRemoved ? WordPressStatus.Trash : WordPressStatus.Active;
            wordPressTicket.CreateDate = ticket.CreatedOn;
            wordPressTicket.TicketId = ticket.TicketId;
            wordPressTicket.FirstName = ticket.FirstName;
            wordPressTicket.LastName = ticket.LastName;
            wordPressTicket.EmailAddress = ticket.EmailAddress;
            wordPressTicket.PhoneNumber = ticket.PhoneNumber;
            // A missing category or status becomes a null name here. Converting that back would
            // throw, because no lookup matches a null name.
            wordPressTicket.Category = ticket.Category?.Name;
            wordPressTicket.TicketStatus = ticket.Status?.Name;
            wordPressTicket.Subject = ticket.Subject;
            wordPressTicket.IsReplied = ticket.IsReplied;
            wordPressTicket.IsCreateEntry = ticket.IsCreateEntry;
            wordPressTicket.OnBehalf = ticket.OnBehalf;
            wordPressTicket.TicketUrl = ticket.TicketUrl;
            wordPressTicket.ModifiedBy = modifiedBy;
            // Timestamp is stamped with the conversion time, so every outgoing ticket looks
            // freshly changed.
            wordPressTicket.Timestamp = _dateTime.UtcNow;
            return wordPressTicket;
        }

        /// <summary>
        /// Converts the given <code>ExternalEntity</code> into an <code>JalneLixEntity</code> object.
        /// </summary>
        /// <param name="syncConfig">Configuration data for the entity sync process.</param>
        /// <param name="externalEntity">External entity object that will be converted.</param>
        /// <param name="jalneLixEntity">Optional object that will be used to set the value. If not set,
        /// then a new entity will be initialized and returned.</param>
        /// <returns>Converted entity object from provided <code>externalEntity</code>.</returns>
        public override Ticket ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTicket externalEntity, Ticket jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Converts the given <code>JalneLixEntity</code> into an <code>ExternalEntity</code> object.
        /// </summary>
        /// <param name="syncConfig">Configuration data for the entity sync process.</param>
        /// <param name="jalneLixEntity">JalneLix entity object that will be converted.</param>
        /// <param name="externalEntity">Optional object that will be used to set the value. If not set,
        /// then a new external entity will be initialized and returned.</param>
        /// <returns>Converted external entity object from provided <code>jalneLixEntity</code>.</returns>
        public override WordPressTicket ConvertJalneLixToExternal(SyncConfig syncConfig, Ticket jalneLixEntity, WordPressTicket externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }

        /// <summary>
        /// Initializes this convert service using the provided <code>SyncConfig</code> configuration data.
        /// </summary>
        /// <param name="syncConfig">Configuration data for the entity sync process.</param>
        public override void Initialize(SyncConfig syncConfig)
        {
            // The lookups are cleared on every Initialize, so each sync run reloads statuses and
            // categories once and picks up new ones.
            base.Initialize(syncConfig);

            // Reset cached lookups
            _categories = null;
            _statuses = null;
        }

        /// <summary>
        /// Gets the debug output name of <code>Ticket</code>.
        /// </summary>
        /// <param name="ticket"><code>Ticket</code> entity object to create the debug output name from.
        /// If given object is <code>null</code> then the name of this type is returned.</param>
        /// <returns><code>Ticket</code> debug output name of the provided object or the name of this type
        /// if given object is <code>null</code>.</returns>
        private string GetName(Ticket ticket)
        {
            // Used only to prefix error log lines; a null ticket logs just the type name.
            return ticket == null ? GetType().Name : GetType().Name + ticket.DisplayName + ")";
        }

        /// <summary>
        /// Gets the debug output name of <code>WordPressTicket</code>.
        /// </summary>
        /// <param name="wordPressTicket"><code>WordPressTicket</code> entity object to create the debug output name from.
        /// If given object is <code>null</code> then the name of this type is returned.</param>
        /// <returns><code>WordPressTicket</code> debug output name of the provided object or the name of this type
        /// if given object is <code>null</code>.</returns>
        private string GetName(WordPressTicket wordPressTicket)
        {
            return wordPressTicket == null ? GetType().Name :
                GetType().Name + wordPressTicket.Subject + ")";
        }
    }
}
