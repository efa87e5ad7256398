/*
 * Supplies WordPress-side sync headers for note-to-contact links. Headers are loaded by id list or
 * by last sync time through the JalneLix note-to-contact service. To describe a header, its
 * WordPress note and contact ids are mapped back to JalneLix ids through the note and contact pair
 * repositories.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToContactHeaderService : WordPressEntityHeaderService<WordPressNoteToContactSyncHeader>, IWordPressNoteToContactHeaderService
    {
        private readonly IJalneLixWordPressNoteToContactService _jalneLixWordPressNoteToContactService;
        private readonly IWordPressNoteHeaderPairRepositoryService _wordPressNoteHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        public WordPressNoteToContactHeaderService(IJalneLixWordPressNoteToContactService jalneLixWordPressNoteToContactService,
                                                   IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
                                                   IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _jalneLixWordPressNoteToContactService = jalneLixWordPressNoteToContactService;

            _wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        /// <summary>
        /// Loading is delegated entirely to the JalneLix service; the result is keyed by the long
        /// WordPress-side ids.
        /// </summary>
        public override IDictionary<long, WordPressNoteToContactSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressNoteToContactService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Returns one string. The contact and note ids are first resolved to JalneLix ids, so the
        /// description refers to records as they are known in JalneLix.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressNoteToContactSyncHeader externalSyncHeader)
        {
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ContactId);
            var noteId = _wordPressNoteHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.NoteId);

            var displayString = string.Format("note id = {0}, contact id = {1}", noteId, contactId);
            return new List<string>
            {
                displayString
            };
        }

        /// <summary>
        /// Time-based counterpart of the id-list overload, forwarded to the same service.
        /// </summary>
        public override IDictionary<long, WordPressNoteToContactSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressNoteToContactService.LoadAllHeader(lastSync);
        }
    }
}
