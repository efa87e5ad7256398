/*
 * Specializes the generic panel base for ticket list view models, ticket list views and tickets.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlTicketBasePanelBase : CtrlBasePanel<TicketListViewModel, TicketListView, Ticket>
    {

    }
}
