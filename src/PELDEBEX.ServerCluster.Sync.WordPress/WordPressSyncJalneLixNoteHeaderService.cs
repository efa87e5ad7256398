/*
 * Feeds local note sync headers to the WordPress sync by forwarding header loads to the note sync
 * header service. GetDistinctions returns a new empty list for every header.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressSyncJalneLixNoteHeaderService"/>
    public class WordPressSyncJalneLixNoteHeaderService : WordPressSyncJalneLixEntityHeaderService<NoteSyncHeader>, IWordPressSyncJalneLixNoteHeaderService
    {
        private readonly INoteSyncHeaderService mNoteSyncHeaderService;

        public WordPressSyncJalneLixNoteHeaderService(INoteSyncHeaderService noteSyncHeaderService)
        {
            mNoteSyncHeaderService = noteSyncHeaderService;
        }

        /// <inheritdoc cref="ISyncHeaderService{TE}.GetDistinctions"/>
        public override IList<string> GetDistinctions(NoteSyncHeader entityHeader)
        {
            return new List<string>();
        }

        /// <inheritdoc cref="WordPressSyncJalneLixEntityHeaderService{TE}.LoadAllHeaders(Guid,DateTime)"/>
        public override IDictionary<Guid, NoteSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // The userId argument is ignored here and in LoadAllHeadersById, so results are not
            // narrowed to one user; they are filtered only by last sync time or by the id list.
            return mNoteSyncHeaderService.LoadAll(lastSync);
        }

        /// <inheritdoc cref="WordPressSyncJalneLixEntityHeaderService{TE}.LoadAllHeadersById(Guid,IList{Guid})"/>
        public override IDictionary<Guid, NoteSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return mNoteSyncHeaderService.LoadAll(idList);
        }
    }
}
