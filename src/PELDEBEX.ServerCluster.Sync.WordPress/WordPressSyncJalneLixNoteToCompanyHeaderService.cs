/*
 * Provides JalneLix-side sync headers for note-to-company links, keyed by Guid. Loading goes to
 * the module's note-to-company header service, either by last sync time or by id list.
 * Descriptions are built straight from the header's own ids.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixNoteToCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService<Module.NoteToCompanySyncHeader>, IWordPressSyncJalneLixNoteToCompanyHeaderService
    {
        private readonly Module.INoteToCompanySyncHeaderService _noteToCompanySyncHeaderService;

        public WordPressSyncJalneLixNoteToCompanyHeaderService(Module.INoteToCompanySyncHeaderService noteToCompanySyncHeaderService)
        {
            _noteToCompanySyncHeaderService = noteToCompanySyncHeaderService;
        }

        /// <summary>
        /// No pair lookup is needed here, because the header already holds JalneLix ids; the list
        /// always has exactly one entry.
        /// </summary>
        public override IList<string> GetDistinctions(Module.NoteToCompanySyncHeader jalneLixSyncHeader)
        {
            var displayString = string.Format("note id = {0}, company id = {1}", jalneLixSyncHeader.NoteId, jalneLixSyncHeader.CompanyId);
            return new List<string>
            {
                displayString
            };
        }

        /// <summary>
        /// Selects headers by time through the LoadAll overload that takes the last sync date.
        /// </summary>
        public override IDictionary<Guid, Module.NoteToCompanySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _noteToCompanySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, Module.NoteToCompanySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _noteToCompanySyncHeaderService.LoadAll(idList);
        }
    }
}
