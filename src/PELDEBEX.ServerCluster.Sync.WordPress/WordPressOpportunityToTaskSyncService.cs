/*
 * Binds the generic sync engine to links, keyed by WordPress long ids. It passes the converter,
 * both entity services and the header service straight to the base class and adds no behaviour of
 * its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToTaskSyncService : 
        SyncService<long, PELDEBEX.ServerCluster.Module.OpportunityToTask, WordPressOpportunityToTask>, 
        IWordPressOpportunityToTaskSyncService
    {
        public WordPressOpportunityToTaskSyncService(
            IWordPressSyncOpportunityToTaskConvertService syncEntityConvertService,
            IWordPressSyncJalneLixOpportunityToTaskService jalneLixEntityService,
            IWordPressOpportunityToTaskService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
