/*
 * Wires the generic custom-field sync for ProjectMeta, handing the project convert service, the
 * local project custom-field service, the WordPress project custom-field service and the shared
 * header service to the base, which runs the sync.
 */
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectCustomFieldSyncService : WordPressCustomFieldSyncService<ProjectMeta>, IWordPressProjectCustomFieldSyncService
    {
        #region Constructors

        public WordPressProjectCustomFieldSyncService(IWordPressSyncProjectCustomFieldConvertService syncEntityConvertService,
            IWordPressSyncJalneLixProjectCustomFieldService jalneLixEntityService,
            IWordPressProjectCustomFieldService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
        #endregion
    }
}
