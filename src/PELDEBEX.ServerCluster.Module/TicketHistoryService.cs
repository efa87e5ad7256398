/*
 * Connects ticket history records to the shared entity history logic by giving the base class a
 * ticket history DAO.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketHistoryService : EntityHistoryService<TicketHistory>, ITicketHistoryService
    {
        public TicketHistoryService(ITicketHistoryDao ticketHistoryDao)
            : base(ticketHistoryDao)
        {
        }
    }
}
