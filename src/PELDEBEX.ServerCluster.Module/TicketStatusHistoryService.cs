/*
 * Serves ticket status history through the generic object history service over the given DAO,
 * adding nothing.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketStatusHistoryService : ObjectHistoryService<TicketStatusHistory>, ITicketStatusHistoryService
	{
        public TicketStatusHistoryService(ITicketStatusHistoryDao ticketStatusHistoryDao)
            : base(ticketStatusHistoryDao)
		{
		}
	}
}
