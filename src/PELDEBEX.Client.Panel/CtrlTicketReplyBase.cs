/*
 * Serves as the shared base for ticket reply controls: a control bound to a TicketViewModel over a
 * Ticket that gives subclasses fixed TicketReply property names as field names and adds no
 * behavior of its own.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Global;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The field names come from nameof, so renaming a TicketReply property updates these strings
    /// at compile time.
    /// </summary>
    public class CtrlTicketReplyBase : CtrlBindable<TicketViewModel, Ticket>
    {
        // The reply fields that the grid's columns show.
        protected const string UserCode = nameof(TicketReply.PostBy),
            SendDateTime = nameof(TicketReply.Date), Message = nameof(TicketReply.Message), AttachmentName = nameof(TicketReply.AttachmentName);

        public CtrlTicketReplyBase()
        {

        }
    }
}
