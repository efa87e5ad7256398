using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The NoteToProject sync service
    /// </summary>
    public class WordPressNoteToProjectSyncService : SyncService<long, NoteToProject, WordPressNoteToProject>,
        IWordPressNoteToProjectSyncService
    {
        /// <summary>
        /// Constructor for initializing the service objects.
        /// </summary>
        /// <param name="syncEntityConvertService">Central object for converting between jalnelix and external objects. </param>
        /// <param name="jalneLixEntityService">The service object for performing data updates on jalnelix destination.</param>
        /// <param name="externalEntityService">The service object for performing data updates on WordPress destination.</param>
        /// <param name="wordPressSyncHeaderService">The delegate service for performing sync specific updates.</param>
        public WordPressNoteToProjectSyncService(
            IWordPressNoteToProjectConvertService syncEntityConvertService,
            IWordPressSyncJalneLixNoteToProjectService jalneLixEntityService,
            IWordPressNoteToProjectService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
