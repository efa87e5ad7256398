/*
 * Binds the generic sync service to project types, using long keys, the local ProjectType and the
 * WordPress project type. It passes the base the converter, the local and WordPress entity
 * services and the header service, and adds no behavior of its own.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectTypeSyncService :
        SyncService<long, ProjectType, WordPressProjectType>,
        IWordPressProjectTypeSyncService
    {
        public WordPressProjectTypeSyncService(IWordPressProjectTypeConvertService syncEntityConvertService,
            IWordPressSyncJalneLixProjectTypeService jalneLixEntityService,
            IWordPressProjectTypeService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService,
                wordPressSyncHeaderService)
        {
        }
    }
}
