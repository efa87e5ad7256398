/*
 * Exposes the ticket status service through the generic property object proxy, paired with an
 * object message service, adding no members.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketStatusServiceProxy : PropertyObjectServiceProxy<TicketStatus, ITicketStatusService, IObjectMessageService>, ITicketStatusService
	{
        public TicketStatusServiceProxy(ITicketStatusService ticketStatusService, IObjectMessageService objectMessageService)
            : base(ticketStatusService, objectMessageService)
		{
		}
	}
}
