/*
 * Binds the generic CtrlAssignTo to Ticket and TicketAssignee and adds no members.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTicketAssignToBase : CtrlAssignTo<Ticket, TicketAssignee>
	{
		public CtrlTicketAssignToBase()
		{
		}
	}
}
