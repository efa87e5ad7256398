/*
 * Message service for invoice payment methods: it supplies only the InvoicePaymentMethodChanged
 * type and passes the permission service to ObjectMessageService, which does the rest.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoicePaymentMethod 消息服务类</summary>
    public class InvoicePaymentMethodMessageService : ObjectMessageService
    {
        protected override MessageType MessageType => MessageType.InvoicePaymentMethodChanged;

        public InvoicePaymentMethodMessageService(IPermissionService permissionService) : base(permissionService)
        { }
    }
}
