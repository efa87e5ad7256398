using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

/// <summary>
/// Runs company-to-category synchronisation by joining the converter, JalneLix side, website side
/// and header service in the base SyncService.
/// </summary>
public class WordPressCompanyToCategorySyncService : SyncService<long, EntityRelation, WordPressCompanyToCategory>, IWordPressCompanyToCategorySyncService
{
    public WordPressCompanyToCategorySyncService(IWordPressCompanyToCategoryConvertService syncEntityConvertService, IWordPressSyncJalneLixCompanyToCategoryService jalneLixEntityService, IWordPressCompanyToCategoryService externalEntityService,
        IWordPressSyncHeaderService wordPressSyncHeaderService)
        : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
    {
    }
}
