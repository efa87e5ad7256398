/*
 * Broadcasts an invoice-status info message to every user id the permission service returns
 * whenever OnChanged is called. The constructor fixes the message type and reads the process type
 * once from the ProcessType app setting. OnChanged then loads the recipients, builds the text and
 * event arguments, and hands all three to ProcessMessage.SendMessage.
 */
using System.Configuration;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceStatusMessageService defines an service with <c>send</c> operations.
    /// </summary>
    public class InvoiceStatusMessageService : IInvoiceStatusMessageService
    {
        private readonly IPermissionService permissionService;
        private readonly string processType;
        private readonly MessageType invoiceStatusInfoMessageType;

        public InvoiceStatusMessageService(IPermissionService permissionService)
        {
            invoiceStatusInfoMessageType = MessageType.InvoiceStatusInfoMessageType;
            this.permissionService = permissionService;
            // Read only once, at construction; if the ProcessType key is absent this stays null
            // for every later send.
            processType = ConfigurationManager.AppSettings["ProcessType"];
        }

        /// <summary>
        /// The read-only transaction spans both the user-id lookup and the send.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public void OnChanged()
        {
            var toUserIds = permissionService.LoadAllUserIds();

            var message = string.Format("Invoice status changed at {0}.", invoiceStatusInfoMessageType);
            var messageEventArgs = new MessageEventArgs(invoiceStatusInfoMessageType, null) {ToUserIds = toUserIds};

            ProcessMessage.SendMessage(processType, message, messageEventArgs);
        }
    }
}
