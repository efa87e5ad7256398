/*
 * Message service for invoice discounts: it supplies only the InvoiceDiscountChanged type and
 * passes the permission service to ObjectMessageService, which does the rest.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceDiscount 消息服务类</summary>
    public class InvoiceDiscountMessageService : ObjectMessageService
    {
        protected override MessageType MessageType => MessageType.InvoiceDiscountChanged;

        public InvoiceDiscountMessageService(IPermissionService permissionService) : base(permissionService)
        { }
    }
}
