/*
 * Supplies WordPress-side sync headers for opportunity-to-note links, keyed by WordPress long id,
 * and derives a distinction key for each header. Loading is delegated to the JalneLix WordPress
 * opportunity-to-note service, either by last sync time or by an id list. The key is built from
 * the JalneLix Guids that the two header pair repositories return for the header's WordPress ids.
 * This gives it the same "opportunityId-noteId" form as the JalneLix-side opportunity-to-note
 * header service, so headers from both sides can be compared.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToNoteHeaderService :
        WordPressEntityHeaderService<WordPressOpportunityToNoteSyncHeader>,
        IWordPressOpportunityToNoteHeaderService
    {
        private readonly IJalneLixWordPressOpportunityToNoteService _jalneLixWordPressOpportunityToNoteService;
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressNoteHeaderPairRepositoryService _wordPressNoteHeaderPairRepositoryService;

        public WordPressOpportunityToNoteHeaderService(
            IJalneLixWordPressOpportunityToNoteService jalneLixWordPressOpportunityToNoteService,
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService,
            IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService)
        {
            _jalneLixWordPressOpportunityToNoteService = jalneLixWordPressOpportunityToNoteService;
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
        }

        /// <summary>
        /// Returns headers that the delegated service selects by lastSync. The dictionary is keyed
        /// by WordPress id.
        /// </summary>
        public override IDictionary<long, WordPressOpportunityToNoteSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressOpportunityToNoteService.LoadAllHeader(lastSync);
        }

        /// <summary>
        /// Returns headers for the given WordPress ids only.
        /// </summary>
        public override IDictionary<long, WordPressOpportunityToNoteSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityToNoteService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Translates both WordPress ids to Guids before joining them, opportunity first and note
        /// second. For example, WordPress opportunity 12 and note 40 become "&lt;opportunity
        /// Guid&gt;-&lt;note Guid&gt;". That order must stay in line with the JalneLix-side key.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressOpportunityToNoteSyncHeader entityHeader)
        {
            var noteId = _wordPressNoteHeaderPairRepositoryService.GetJalneLixId(entityHeader.NoteId);
            var opportunityId =
                _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(entityHeader.OpportunityId);
            var distinctions = new List<string>();
            var distinction = $"{opportunityId}-{noteId}";
            distinctions.Add(distinction);
            return distinctions;
        }
    }
}
