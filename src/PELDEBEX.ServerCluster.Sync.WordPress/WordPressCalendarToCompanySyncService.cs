using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress Calendar To Company Sync Service
    /// </summary>
    public class WordPressCalendarToCompanySyncService : SyncService<long, Relation.ItemRelation, WordPressCalendarToCompany>, IWordPressCalendarToCompanySyncService
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public WordPressCalendarToCompanySyncService(IWordPressCalendarToCompanyConvertService syncEntityConvertService, IWordPressSyncJalneLixCalendarToCompanyService jalneLixEntityService, IWordPressCalendarToCompanyService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
