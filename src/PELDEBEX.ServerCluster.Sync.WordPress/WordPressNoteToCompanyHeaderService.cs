/*
 * Supplies sync headers for note-to-company links on the WordPress side. Header loading, either by
 * id list or by last sync time, goes to the JalneLix note-to-company service. When a readable
 * description of a header is built, the company and note header-pair repositories translate the
 * header's WordPress company and note ids back to JalneLix ids.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToCompanyHeaderService : WordPressEntityHeaderService<WordPressNoteToCompanySyncHeader>, IWordPressNoteToCompanyHeaderService
    {
        private readonly IJalneLixWordPressNoteToCompanyService _jalneLixWordPressNoteToCompanyService;
        private readonly IWordPressNoteHeaderPairRepositoryService _wordPressNoteHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

        public WordPressNoteToCompanyHeaderService(IJalneLixWordPressNoteToCompanyService jalneLixWordPressNoteToCompanyService,
                                                   IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
                                                   IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _jalneLixWordPressNoteToCompanyService = jalneLixWordPressNoteToCompanyService;

            _wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        /// <summary>
        /// Returns headers keyed by long WordPress-side ids, and leaves all loading to the JalneLix
        /// note-to-company service.
        /// </summary>
        public override IDictionary<long, WordPressNoteToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressNoteToCompanyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Produces a single-entry list. Both ids are first looked up through the pair
        /// repositories, so the text shows JalneLix ids rather than the raw WordPress numbers
        /// stored in the header.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressNoteToCompanySyncHeader externalSyncHeader)
        {
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CompanyId);
            var noteId = _wordPressNoteHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.NoteId);

            var displayString = string.Format("note id = {0}, company id = {1}", noteId, companyId);
            return new List<string>
            {
                displayString
            };
        }

        /// <summary>
        /// Works like the id-list overload, but selects headers by the last sync time instead.
        /// </summary>
        public override IDictionary<long, WordPressNoteToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressNoteToCompanyService.LoadAllHeader(lastSync);
        }
    }
}
