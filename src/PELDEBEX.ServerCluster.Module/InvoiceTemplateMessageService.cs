/*
 * Broadcasts an invoice-template info message to every user id the permission service returns each
 * time OnChanged is called. The constructor fixes the message type and reads the process type from
 * the ProcessType app setting. OnChanged loads the recipients, formats the text around the message
 * type, attaches the recipients to the event arguments and passes all three to
 * ProcessMessage.SendMessage.
 */
using System.Configuration;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceTemplateMessageService defines an service with <c>send</c> operations.
    /// </summary>
    public class InvoiceTemplateMessageService : IInvoiceTemplateMessageService
    {
        private readonly IPermissionService permissionService;
        private readonly string processType;
        private readonly MessageType invoiceTemplateInfoMessageType;

        public InvoiceTemplateMessageService(IPermissionService permissionService)
        {
            invoiceTemplateInfoMessageType = MessageType.InvoiceTemplateInfoMessageType;
            this.permissionService = permissionService;
            processType = ConfigurationManager.AppSettings["ProcessType"];
        }

        [Transaction(ReadOnly = true)]
        public void OnChanged()
        {
            var toUserIds = permissionService.LoadAllUserIds();

            var message = string.Format("Invoice status changed at {0}.", invoiceTemplateInfoMessageType);
            // Only the message type and the recipient list are supplied; the second constructor
            // argument is passed as null.
            var messageEventArgs = new MessageEventArgs(invoiceTemplateInfoMessageType, null) {ToUserIds = toUserIds};

            ProcessMessage.SendMessage(processType, message, messageEventArgs);
        }
    }
}
