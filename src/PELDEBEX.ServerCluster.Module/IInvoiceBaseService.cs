/*
 * WCF service contract for InvoiceBase records that joins the generic entity and object service
 * contracts for InvoiceBase, keyed by Guid, and adds two operations of its own.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	[ServiceContract]
	public interface IInvoiceBaseService : IEntityService<InvoiceBase, InvoiceBaseListView>,
		IEntityService<InvoiceBase>,
		IObjectService<InvoiceBase>,
		IObjectService<InvoiceBase, Guid> {
		[OperationContract]
		IList<Object.Entity> LoadAllEntitiesByInvoiceId(Guid invoiceId);
		[OperationContract]
		IList<InvoiceBase> LoadAllPendingOverDue();
	}
}
