/*
 * Serves ticket-to-company history through the generic object history service over the given DAO,
 * adding nothing.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketToCompanyHistoryService : ObjectHistoryService<TicketToCompanyHistory>, ITicketToCompanyHistoryService
	{
        public TicketToCompanyHistoryService(ITicketToCompanyHistoryDao ticketToCompanyHistoryDao)
            : base(ticketToCompanyHistoryDao)
		{
		}
	}
}
