/*
 * Fixes the generic bindable control to the ticket reply view model and entity types.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel;

public class CtrlTicketReplyDetailsBase : CtrlBindable<TicketReplyViewModel, TicketReply>
{
}
