/*
 * Sends a notice that invoice products changed to every user id the permission service returns.
 * The message subject is read from configuration once, at construction. Each call to OnChanged
 * builds a fresh message string and event arguments before sending.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using NHibernate;


using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceProductMessageService : IInvoiceProductMessageService
    {
        private readonly IPermissionService m_permissionService;
        private readonly string m_subject;
        private readonly MessageType m_msgType;

        public InvoiceProductMessageService(IPermissionService permissionService)
        {
            m_msgType = MessageType.InvoiceProduct;
            m_permissionService = permissionService;
            // This is read only once, so a later change to the Node setting is not picked up; if
            // the key is absent, the subject stays null for every send.
            m_subject = ConfigurationManager.AppSettings["Node"];
        }

        #region IInvoiceProductMessageService Members

        /// <summary>
        /// The transaction is read-only because the method only loads user ids and sends a message.
        /// </summary>
        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public void OnChanged()
        {
            #region method impl

            IList<Guid> userIds = m_permissionService.LoadAllUserIds();
            string message = String.Format("InvoiceProduct_{0}", m_msgType);
            Message.Delegate.MessageEventArgs messageEventArgs = new Message.Delegate.MessageEventArgs(m_msgType, null);
            messageEventArgs.ToUserIds = userIds;

            PELDEBEX.ServerCluster.Message.Delegate.ProcessMessage.SendMessage(m_subject, message, messageEventArgs);

            #endregion
        }

        #endregion
    }
}
