/*
 * Binds the generic sync engine to calendar-to-contact links. The convert service translates
 * records, the JalneLix entity service reads and writes ItemRelations, the WordPress entity
 * service handles the WordPress side, and the header service supplies headers. All behavior is
 * inherited.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Pairs JalneLix item relations, keyed by Guid, with WordPress calendar-to-contact records,
    /// keyed by long.
    /// </summary>
    public class WordPressCalendarToContactSyncService : SyncService<long, ItemRelation, WordPressCalendarToContact>, IWordPressCalendarToContactSyncService
    {
        public WordPressCalendarToContactSyncService(
            IWordPressCalendarToContactConvertService syncEntityConvertService,
            IWordPressSyncJalneLixCalendarToContactService jalneLixEntityService,
            IWordPressCalendarToContactService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService
            ) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
