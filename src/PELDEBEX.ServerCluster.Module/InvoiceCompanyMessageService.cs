/*
 * Broadcasts a change notice for the invoice company record to every user id the permission
 * service returns. The constructor fixes the message type to InvoiceCompanyChanged and reads the
 * target process name from the ProcessName app setting. OnChanged then builds the text and event
 * arguments and hands them to ProcessMessage.SendMessage.
 */
using System.Configuration;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceCompanyMessageService : IInvoiceCompanyMessageService
    {
        private readonly IPermissionService m_permissionService;
        private readonly string m_processName;
        private readonly MessageType m_messageType;
        public InvoiceCompanyMessageService(IPermissionService permissionService)
        {
            m_messageType = MessageType.InvoiceCompanyChanged;
            m_permissionService = permissionService;
            // Read once here, so this instance keeps the value it saw at construction.
            m_processName = ConfigurationManager.AppSettings["ProcessName"];
        }

        /// <summary>修改对象事件</summary>
        /// <param name="invoiceCompany">修改对象</param>
        [Transaction(ReadOnly = true)]
        public void OnChanged(InvoiceCompany invoiceCompany)
        {
            var toIds = m_permissionService.LoadAllUserIds();
            string message = string.Format("对象 {0} 发生信息修改", m_messageType);
            MessageEventArgs messageEventArgs = new MessageEventArgs(m_messageType, invoiceCompany)
            {
                ToUserIds = toIds
            };
            //向所有消息中心发消息
            ProcessMessage.SendMessage(m_processName, message, messageEventArgs);
        }
    }
}
