/*
 * Binds the generic FrmEditor to TicketReplyViewModel and TicketReply and adds nothing else.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
	public class FrmTicketReplyBase : FrmEditor<TicketReplyViewModel, TicketReply>
	{
		public FrmTicketReplyBase()
		{
		}
	}
}
