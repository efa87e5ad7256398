/*
 * Binds the generic previewer control to TicketListView and Ticket, adding only an empty
 * constructor and no other members.
 */
using PELDEBEX.Client.Language;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.ServerCluster.Port.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTicketPreviewerBase : CtrlBasePreviewer<TicketListView, Ticket>
	{
		public CtrlTicketPreviewerBase()
		{
		}
	}
}
