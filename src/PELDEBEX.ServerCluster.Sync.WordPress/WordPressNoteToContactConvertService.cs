/*
 * Converts note-to-contact links between the JalneLix model and WordPress. Neither direction
 * copies ids as they are; each side's note id and contact id are translated through the note and
 * contact header-pair repositories. If a pair is missing in either lookup, the failure is logged
 * and raised as an ApplicationException. The two SyncEntityConvertService overrides ignore the
 * SyncConfig and forward to the WordPress-named methods.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;

using PELDEBEX.Utils.Common;
using Module = PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToContactConvertService : SyncEntityConvertService<long, Module.NoteToContact, WordPressNoteToContact>, IWordPressNoteToContactConvertService
    {
        /// <summary>
        /// Static logger shared by every instance, created for the declaring type of this class.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IWordPressNoteHeaderPairRepositoryService _wordPressNoteHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        public WordPressNoteToContactConvertService(IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
                                                    IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        /// <summary>
        /// If an existing WordPress entity is passed in, it is updated in place and returned;
        /// otherwise a new Active one is created. Only the two ids and the timestamp are written.
        /// </summary>
        public WordPressNoteToContact ConvertJalneLixToWordPress(Module.NoteToContact noteToContact, WordPressNoteToContact wordPressNoteToContact = null)
        {
            if (noteToContact == null)
            {
                throw new ApplicationException("Note To Company was not found.");
            }

            var wordpressNoteId = _wordPressNoteHeaderPairRepositoryService.GetExternalId(noteToContact.NoteId);
            var wordpressContactId = _wordPressContactHeaderPairRepositoryService.GetExternalId(noteToContact.ContactId);

            // A result of zero or less means no pair exists. For example, if the note maps to 42
            // but the contact has no pair and gives 0, the whole conversion fails before anything
            // is created or changed.
            if (wordpressContactId <= 0 || wordpressNoteId <= 0)
            {
                var errMsg = $"WordPressNoteHeaderPair not found for NoteId = {noteToContact.NoteId}." +
                             $"WordPressContactHeaderPair not found for CompanyId = {noteToContact.ContactId}.";
                Logger.LogError($"{GetType().Name}.ConvertJalneLixToWordPress: " + errMsg);
                throw new ApplicationException(errMsg);
            }

            if (wordPressNoteToContact == null)
            {
                wordPressNoteToContact = new WordPressNoteToContact
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressNoteToContact.ContactId = wordpressContactId;
            wordPressNoteToContact.NoteId = wordpressNoteId;

            // Stamped with the current UTC time on every conversion, whether the entity is new or
            // reused.
            wordPressNoteToContact.Timestamp = DateTime.UtcNow;

            return wordPressNoteToContact;
        }

        /// <summary>
        /// The JalneLix target is created, if absent, before the lookups run. A failed lookup
        /// therefore leaves a passed-in object untouched and simply drops a newly created one.
        /// </summary>
        public Module.NoteToContact ConvertWordPressToJalneLix(WordPressNoteToContact wordPressNoteToContact, Module.NoteToContact noteToContact = null)
        {
            if (noteToContact == null)
            {
                noteToContact = new Module.NoteToContact();
            }

            var noteId = _wordPressNoteHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToContact.NoteId);
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToContact.ContactId);
            // Guid.Empty from either lookup marks a missing pair; both ids must resolve before
            // anything is written to the target.
            if (noteId == Guid.Empty || contactId == Guid.Empty)
            {
                var errMsg = "WordPressNoteToContactConvertService.ConvertWordPressToJalneLix: " +
                             $"WordPressNoteHeaderPair not found for NoteId = {wordPressNoteToContact.NoteId}." +
                             $"WordPressContactHeaderPair not found for CompanyId = {wordPressNoteToContact.ContactId}.";
                Logger.LogError($"{GetType().Name}.ConvertJalneLixToWordPress: " + errMsg);
                throw new ApplicationException(errMsg);
            }

            noteToContact.NoteId = noteId;
            noteToContact.ContactId = contactId;

            return noteToContact;
        }

        /// <summary>
        /// Neither override uses the SyncConfig; both simply forward to the direction-specific
        /// method.
        /// </summary>
        public override Module.NoteToContact ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressNoteToContact externalEntity, Module.NoteToContact jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressNoteToContact ConvertJalneLixToExternal(SyncConfig syncConfig, Module.NoteToContact jalneLixEntity, WordPressNoteToContact externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
