/*
 * Sync service for note-to-category links. It wires the convert service, the local entity service,
 * the WordPress entity service and the WordPress sync header service into the generic SyncService,
 * which drives the sync.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressNoteToCategorySyncService : ISyncService
    {        
    }

    #endregion

    #region Class

    public class WordPressNoteToCategorySyncService : SyncService<long, NoteToCategory, WordPressNoteToCategory>, IWordPressNoteToCategorySyncService
    {
        #region Constructor

        /// <summary>
        /// Arguments are passed to the base in its parameter order: converter, local service,
        /// external service, header service.
        /// </summary>
        public WordPressNoteToCategorySyncService(IWordPressNoteToCategoryConvertService syncEntityConvertService,
                                                IWordPressSyncJalneLixNoteToCategoryService jalneLixEntityService,
                                                IWordPressNoteToCategoryService externalEntityService,
                                                IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }

        #endregion
    }

    #endregion

}
