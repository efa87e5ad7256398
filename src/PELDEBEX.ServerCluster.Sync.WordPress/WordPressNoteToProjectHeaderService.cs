using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Reads WordPress note-to-project headers and builds keys in JalneLix id terms so they match
    /// the JalneLix side.
    /// </summary>
    public class WordPressNoteToProjectHeaderService : WordPressEntityHeaderService<WordPressNoteToProjectSyncHeader>,
        IWordPressNoteToProjectHeaderService
    {
        private readonly IJalneLixWordPressNoteToProjectService jalneLixWordPressNoteToProjectService;
        private readonly IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService;

        public WordPressNoteToProjectHeaderService(
            IJalneLixWordPressNoteToProjectService jalneLixWordPressNoteToProjectService,
            IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
            IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            this.jalneLixWordPressNoteToProjectService = jalneLixWordPressNoteToProjectService;
            this.wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            this.wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressNoteToProjectSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return jalneLixWordPressNoteToProjectService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The key uses the mapped JalneLix ids in note/project order, matching the key built from
        /// JalneLix headers, so both sides pair up.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressNoteToProjectSyncHeader externalSyncHeader)
        {
            // An unmapped id comes back as Guid.Empty, giving a key like
            // "00000000-0000-0000-0000-000000000000/..." that will not match a real JalneLix link.
            var projectId = wordPressProjectHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ProjectId);

            var noteId = wordPressNoteHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.NoteId);

            var name = $"{noteId}/{projectId}";

            return new List<string> { name };
        }

        /// <summary>
        /// Headers are selected relative to the last sync time kept for note-to-project links.
        /// </summary>
        public override IDictionary<long, WordPressNoteToProjectSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return jalneLixWordPressNoteToProjectService.LoadAllHeader(lastSync);
        }
    }
}
