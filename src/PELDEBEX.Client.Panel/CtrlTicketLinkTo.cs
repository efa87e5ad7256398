/*
 * An empty subclass of the ticket link-to base control that adds no behavior.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTicketLinkTo : CtrlTicketLinkToBase
	{
		public CtrlTicketLinkTo()
		{
		}
	}
}
