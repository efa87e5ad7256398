/*
 * Runs the sync of company-to-project links between website entries keyed by long ids and the
 * business system's EntityRelation records. The converter, both entity services and the header
 * service are handed to the generic SyncService, which holds all of the logic.
 */
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Utils;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyToProjectSyncService : SyncService<long, EntityRelation, WordPressCompanyToProject>, IWordPressCompanyToProjectSyncService
    {
        public WordPressCompanyToProjectSyncService(IWordPressCompanyToProjectConvertService syncEntityConvertService, IWordPressSyncJalneLixCompanyToProjectService jalneLixEntityService, IWordPressCompanyToProjectService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
            //Intentionally left blank
        }

    }
}
