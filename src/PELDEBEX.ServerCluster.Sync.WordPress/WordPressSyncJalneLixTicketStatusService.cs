/*
 * Ticket status entity service for the sync. It hands the injected status service to its base
 * unchanged.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTicketStatusService : WordPressSyncJalneLixEntityService<Module.TicketStatus>, IWordPressSyncJalneLixTicketStatusService
    {
        public WordPressSyncJalneLixTicketStatusService(Module.ITicketStatusService ticketStatusService) : base(ticketStatusService)
        {
        }
    }
}
