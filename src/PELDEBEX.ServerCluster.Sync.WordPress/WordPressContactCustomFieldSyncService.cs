/*
 * Binds the generic WordPress custom field sync base to ContactMeta entities and adds no logic of
 * its own.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contact Custom Field sync service class for syncing Contact Custom Field data entities between JalneLix and WordPress
    /// </summary>
    public class WordPressContactCustomFieldSyncService : WordPressCustomFieldSyncService<MetaData.ContactMeta>, IWordPressContactCustomFieldSyncService
    {
        /// <summary>
        /// Gives the base the contact meta converter, the JalneLix contact custom field service,
        /// the WordPress contact custom field service and the shared sync header service; the base
        /// does all the sync work.
        /// </summary>
        public WordPressContactCustomFieldSyncService(IWordPressContactCustomFieldConvertService syncEntityConvertService,
                                                      IWordPressSyncJalneLixContactCustomFieldService jalneLixEntityService,
                                                      IWordPressContactCustomFieldService externalEntityService,
                                                      IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
