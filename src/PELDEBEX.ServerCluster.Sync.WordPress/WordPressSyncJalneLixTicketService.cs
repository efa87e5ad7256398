using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for synchronizing WordPress objects with JalneLix objects.
    /// </summary>
    public class WordPressSyncJalneLixTicketService : WordPressSyncJalneLixEntityService<Ticket>, IWordPressSyncJalneLixTicketService
    {
        /// <summary>
        /// All work is done by the base class over the given ticket service.
        /// </summary>
        public WordPressSyncJalneLixTicketService(ITicketService ticketService) : base(ticketService)
        {
        }
    }
}
