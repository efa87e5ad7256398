/*
 * Message service for invoice terms. The base class supplies all the behaviour, and this class
 * only sets the message type to PreferenceInvoiceTerm.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
	public class InvoiceTermMessageService : ObjectMessageService
	{
		/// <summary>
		/// Hands the permission service to the base class unchanged.
		/// </summary>
		public InvoiceTermMessageService(
			IPermissionService permissionService)
            : base(permissionService)
		{
		}

        protected override MessageType MessageType
        {
            get { return MessageType.PreferenceInvoiceTerm; }
        }
    }
}
