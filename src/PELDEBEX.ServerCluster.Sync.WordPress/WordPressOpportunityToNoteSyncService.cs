/*
 * Binds the generic SyncService, keyed by long, to opportunity-to-note links. All sync behaviour
 * comes from the base class. This type only forwards the note convert service, the JalneLix note
 * service, the WordPress note service and the shared header service.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToNoteSyncService :
        SyncService<long, OpportunityToNote, WordPressOpportunityToNote>,
        IWordPressOpportunityToNoteSyncService
    {
        public WordPressOpportunityToNoteSyncService(
            IWordPressSyncOpportunityToNoteConvertService syncEntityConvertService,
            IWordPressSyncJalneLixOpportunityToNoteService jalneLixEntityService,
            IWordPressOpportunityToNoteService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
