/*
 * An empty subclass of the ticket assign-to base control that adds no behavior.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTicketAssignTo : CtrlTicketAssignToBase
	{
		public CtrlTicketAssignTo()
		{
		}
	}
}
