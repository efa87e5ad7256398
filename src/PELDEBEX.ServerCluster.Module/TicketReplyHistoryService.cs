/*
 * Connects ticket reply history records to the shared object history logic by giving the base
 * class a ticket reply history DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketReplyHistoryService : ObjectHistoryService<TicketReplyHistory>, ITicketReplyHistoryService
    {
        public TicketReplyHistoryService(ITicketReplyHistoryDao ticketReplyHistoryDao)
            : base(ticketReplyHistoryDao)
        {
        }
    }
}
