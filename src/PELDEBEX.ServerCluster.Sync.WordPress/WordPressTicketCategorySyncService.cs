/*
 * Composes the generic sync service for ticket categories from the category convert service, the
 * business-side and WordPress-side entity services and the shared WordPress sync header service.
 * It adds no logic of its own.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketCategorySyncService : SyncService<long, TicketCategory, WordPressTicketCategory>, IWordPressTicketCategorySyncService
    {
        public WordPressTicketCategorySyncService(IWordPressTicketCategoryConvertService syncEntityConvertService, IWordPressSyncJalneLixTicketCategoryService jalneLixEntityService, IWordPressTicketCategoryService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
