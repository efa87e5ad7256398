/*
 * Binds the generic WordPressCustomFieldSyncService to CompanyMeta. It passes in the company
 * custom field converter, the JalneLix-side entity service, the WordPress-side service and the
 * sync header service, and adds no behavior of its own.
 */
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Utils;
using PELDEBEX.ServerCluster.WordPress.Servlet;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The four constructor arguments go to the base in the order they are received.
    /// </summary>
    public class WordPressCompanyCustomFieldSyncService : WordPressCustomFieldSyncService<CompanyMeta>, IWordPressCompanyCustomFieldSyncService
    {

        // just dependency injection for parameters
        public WordPressCompanyCustomFieldSyncService(
                IWordPressCompanyCustomFieldConvertService syncEntityConvertService,
                IWordPressSyncJalneLixCompanyCustomFieldService jalneLixEntityService,
                IWordPressCompanyCustomFieldService externalEntityService,
                IWordPressSyncHeaderService wordPressSyncHeaderService
            ) :
            base(
                syncEntityConvertService,
                jalneLixEntityService,
                externalEntityService,
                wordPressSyncHeaderService
            )
        {

        }
    }
}
