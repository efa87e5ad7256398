/*
 * Converts ticket-contact links between JalneLix, which uses Guid ids, and WordPress, which uses
 * Int64 ids. Each direction looks up the ticket id in the ticket header pair repository and the
 * contact id in the contact header pair repository. If either lookup fails its check, the method
 * logs the error and throws ApplicationException. The two base-class overrides at the end ignore
 * the sync config and call the matching direction method.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for converting WordPress object to entity.
    /// </summary>
    public class WordPressTicketToContactConvertService : SyncEntityConvertService<Int64, TicketToContact, WordPressTicketToContact>, IWordPressSyncTicketToContactConvertService
    {
        #region ***Variables***
        /// <summary>
        /// The logger is static, so every instance shares it, and it is created for the declaring
        /// type found through reflection.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IWordPressTicketHeaderPairRepositoryService _wordPressTicketHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        #endregion ***Variables***
        #region ***Constructors***
        /// <summary>
        /// Create a service to convert a TicketToContact of JalneLix to a WordPressTicketToContact
        /// </summary>
        public WordPressTicketToContactConvertService(
            IWordPressTicketHeaderPairRepositoryService wordPressTicketHeaderPairRepositoryService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _wordPressTicketHeaderPairRepositoryService = wordPressTicketHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;            
        }
        #endregion

        #region ***TicketToContactToWordPress***
        /// <summary>
        /// Convert a TicketToContact to a WordPressTicketToContact.
        /// </summary>
        internal WordPressTicketToContact ConvertJalneLixToWordPress(TicketToContact ticketToContact, WordPressTicketToContact wordPressTicketToContact = null)
        {
            // A null link is rejected before any lookup, because its ids are read below. Unlike a
            // mapping failure, this case is not logged.
            if (ticketToContact == null)
            {
                throw new ApplicationException("TicketToContact is required");         
            }

            // Both ids are looked up before either is checked, so a single error message can
            // report both JalneLix ids.
            var ticketPairId = _wordPressTicketHeaderPairRepositoryService.GetExternalId(ticketToContact.TicketId);
            var contactPairId = _wordPressContactHeaderPairRepositoryService.GetExternalId(ticketToContact.ContactId);

            // A zero or negative result for either id rejects the link. For example, if the ticket
            // gives 42 but the contact gives 0, the error is logged and thrown, and any passed-in
            // WordPress object is left unchanged.
            if(contactPairId <= 0 || ticketPairId <= 0)
            {
                var errorMessage = "Failed to convert" +
                    $" TicketId = {ticketToContact.TicketId}" +
                    $" ContactId = {ticketToContact.ContactId}";
                Logger.LogError($"{GetType().Name} => Convert from JalneLix entity to External entity. ERROR = {errorMessage}");
                throw new ApplicationException(errorMessage);
            }

            // Only a newly created object is set to Active. A passed-in object keeps its existing
            // Status.
            if(wordPressTicketToContact == null)
            {
                wordPressTicketToContact = new WordPressTicketToContact { Status = WordPressStatus.Active };
            }

            // The ids are overwritten even on a passed-in object, so the result always points at
            // the currently paired WordPress ids.
            wordPressTicketToContact.ContactId = contactPairId;
            wordPressTicketToContact.TicketId = ticketPairId;

            // The timestamp is set to the current UTC time on every conversion, not copied from
            // JalneLix.
            wordPressTicketToContact.Timestamp = DateTime.UtcNow;
            // When the caller passed an object, this is that same instance, now modified.
            return wordPressTicketToContact;
        }
        #endregion

        #region ***WordPressToTicketToContact***
        /// <summary>
        /// Convert a WordPressTicketToContact to a TicketToContact.
        /// </summary>
        public TicketToContact ConvertWordPressToJalneLix(WordPressTicketToContact wordPressTicketToContact, TicketToContact ticketToContact = null)
        {
            // Unlike the other direction, the target object is created before the ids are checked,
            // so a failure throws away this new instance.
            if (ticketToContact == null)
            {
                ticketToContact = new TicketToContact();
            }
            var ticketPairId = _wordPressTicketHeaderPairRepositoryService.GetJalneLixId(wordPressTicketToContact.TicketId);
            var contactPairId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressTicketToContact.ContactId);
            
            // Guid.Empty for either id rejects the link. The error message reports the WordPress
            // ids, because no JalneLix ids were found.
            if (ticketPairId == Guid.Empty || contactPairId == Guid.Empty)
            {
                var errorMessage = "Failed to convert" +
                    $" TicketId = {wordPressTicketToContact.TicketId}" +
                    $" ContactId = {wordPressTicketToContact.ContactId}";
                Logger.LogError($"{GetType().Name} => Convert from External entity to JalneLix entity. ERROR = {errorMessage}");
                throw new ApplicationException(errorMessage);
            }

            // Only the two ids are set. Any other fields of a passed-in TicketToContact stay as
            // they were, and no status or timestamp is mapped in this direction.
            ticketToContact.TicketId = ticketPairId;
            ticketToContact.ContactId = contactPairId;

            return ticketToContact;
        }
        #endregion

        #region ***implemented from ISyncEntityConvertService***
        /// <summary>
        /// The syncConfig parameter is not used by either override.
        /// </summary>
        public override TicketToContact ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTicketToContact externalEntity, TicketToContact jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }
        public override WordPressTicketToContact ConvertJalneLixToExternal(SyncConfig syncConfig, TicketToContact jalneLixEntity, WordPressTicketToContact externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
        #endregion
    }
}
