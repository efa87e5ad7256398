/*
 * Binds the generic sync engine to companies keyed by long ids. It passes the company convert
 * service, the internal and WordPress company services, and the sync header service to the base
 * class, and adds no behavior of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanySyncService
        :SyncService<long,PELDEBEX.ServerCluster.Client.CompanyLong, WordPressCompany>, IWordPressCompanySyncService
    {
        public WordPressCompanySyncService(IWordPressCompanyConvertService syncEntityConvertService,
            IWordPressSyncJalneLixCompanyService jalneLixEntityService,
            IWordPressCompanyService externalEntityService, 
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            :base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
