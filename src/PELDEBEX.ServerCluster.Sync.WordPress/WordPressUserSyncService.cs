/*
 * Binds the generic SyncService to users, with SystemUser on the JalneLix side and WordPressUser
 * keyed by a long id on the WordPress side. It is wired to the user converter, both user entity
 * services and the shared WordPress header service.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserSyncService :
        SyncService<long, Permission.SystemUser, WordPressUser>,
        IWordPressUserSyncService
    {
        #region Constructor

        public WordPressUserSyncService(
            IWordPressSyncUserConvertService syncEntityConvertService,
            IWordPressSyncJalneLixUserService jalneLixEntityService,
            IWordPressUserService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }

        #endregion Constructor
    }
}
