/*
 * Wires the note convert service, the local note service, the WordPress note service and the sync
 * header service into the generic sync service for long-keyed notes; the sync itself runs in the
 * base class.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressNoteSyncService"/>
    public class WordPressNoteSyncService : SyncService<long, Note, WordPressNote>, IWordPressNoteSyncService
    {
        public WordPressNoteSyncService(IWordPressNoteConvertService syncEntityConvertService,
            IWordPressSyncJalneLixNoteService jalneLixEntityService,
            IWordPressNoteService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
            //Nothing to do here
        }
    }
}
