/*
 * Ticket category entity service for the sync. It passes the injected category service to its base
 * and adds no behaviour.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTicketCategoryService : WordPressSyncJalneLixEntityService<Module.TicketCategory>, IWordPressSyncJalneLixTicketCategoryService
    {
        public WordPressSyncJalneLixTicketCategoryService(Module.ITicketCategoryService ticketCategoryService) : base(ticketCategoryService)
        {
        }
    }
}
