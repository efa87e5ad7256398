/*
 * Pairs the ticket reply form with its view model for the generic entity display.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel;

public class ShowTicketReply : ShowEntity<FrmTicketReply, TicketReplyViewModel>
{
}
