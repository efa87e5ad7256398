using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Wires the opportunity converter, the JalneLix opportunity meta service and the WordPress
    /// custom field service into the generic custom field sync.
    /// </summary>
    public class WordPressOpportunityCustomFieldSyncService : WordPressCustomFieldSyncService<OpportunityMeta>, IWordPressOpportunityCustomFieldSyncService
    {

        public WordPressOpportunityCustomFieldSyncService(IWordPressSyncOpportunityCustomFieldConvertService syncEntityConvertService, IWordPressSyncJalneLixOpportunityCustomFieldService jalneLixEntityService, IWordPressOpportunityCustomFieldService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {

        }
    }
}
