/*
 * Sets up the generic SyncService for opportunity types, with long keys, the module
 * OpportunityType and WordPressOpportunityType. The constructor hands the converter, local entity
 * service, WordPress entity service and shared header service unchanged to the base constructor,
 * and the class adds no logic of its own.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityTypeSyncService : SyncService<long, OpportunityType, WordPressOpportunityType>, IWordPressOpportunityTypeSyncService
    {
        public WordPressOpportunityTypeSyncService(
            IWordPressSyncOpportunityTypeConvertService syncEntityConvertService,
            IWordPressSyncJalneLixOpportunityTypeService jalneLixEntityService,
            IWordPressOpportunityTypeService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService
            ) : base(
                syncEntityConvertService,
                jalneLixEntityService,
                externalEntityService,
                wordPressSyncHeaderService
            )
        {

        }
    }
}
