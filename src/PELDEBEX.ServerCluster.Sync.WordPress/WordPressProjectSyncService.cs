/*
 * Binds the generic sync engine to projects, with long keys, ProjectLong on the JalneLix side and
 * WordPressProject on the remote side. It passes the project converter, the JalneLix project
 * service, the WordPress project service and the header service to the base class and adds no
 * logic of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectSyncService : SyncService<long, PELDEBEX.ServerCluster.Client.ProjectLong, WordPressProject>, IWordPressProjectSyncService
    {
        public WordPressProjectSyncService(IWordPressSyncProjectConvertService syncEntityConvertService
                                            , IWordPressSyncJalneLixProjectService jalneLixEntityService
                                            , IWordPressProjectService externalEntityService
                                            , IWordPressSyncHeaderService wordPressSyncHeaderService)
                                        : base(syncEntityConvertService
                                            , jalneLixEntityService
                                            , externalEntityService
                                            , wordPressSyncHeaderService)
        {
        }
    }
}
