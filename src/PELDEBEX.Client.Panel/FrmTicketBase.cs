/*
 * Binds the generic editor form to TicketViewModel and Ticket, adding nothing further.
 */
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class FrmTicketBase : FrmEditor<TicketViewModel, Ticket>
    {
        public FrmTicketBase()
        {           
        }
    }
}
