/*
 * Gives the generic WordPress sync header base the JalneLix note type headers, loaded through
 * INoteTypeSyncHeaderService by change time or by id list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixNoteTypeHeaderService :
    WordPressSyncJalneLixEntityHeaderService<NoteTypeSyncHeader>,
    IWordPressSyncJalneLixNoteTypeHeaderService
    {
        private readonly INoteTypeSyncHeaderService _noteTypeSyncHeaderService;

        public WordPressSyncJalneLixNoteTypeHeaderService(INoteTypeSyncHeaderService noteTypeSyncHeaderService)
        {
            _noteTypeSyncHeaderService = noteTypeSyncHeaderService;
        }

        /// <summary>
        /// Note types are distinguished by Name only.
        /// </summary>
        public override IList<string> GetDistinctions(NoteTypeSyncHeader entityHeader) => new List<string>
        {
            entityHeader.Name
        };

        /// <summary>
        /// The header service is called with lastSync alone; userId does not affect the result.
        /// </summary>
        public override IDictionary<Guid, NoteTypeSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync) =>
            _noteTypeSyncHeaderService.LoadAll(lastSync);

        /// <summary>
        /// Likewise only the id list is passed on.
        /// </summary>
        public override IDictionary<Guid, NoteTypeSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList) =>
            _noteTypeSyncHeaderService.LoadAll(idList);
    }
}
