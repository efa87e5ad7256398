/*
 * Binds the generic CtrlLinkTo to Ticket and adds no members.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTicketLinkToBase : CtrlLinkTo<Ticket>
	{
		public CtrlTicketLinkToBase()
		{
		}
	}
}
