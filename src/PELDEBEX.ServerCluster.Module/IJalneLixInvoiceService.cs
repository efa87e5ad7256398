using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	/// <summary>
	/// Implements both object-service forms, so callers can reach invoices by the generic contract
	/// or by Guid key.
	/// </summary>
	public interface IJalneLixInvoiceService : IObjectService<JalneLixInvoice>,
		IObjectService<JalneLixInvoice, Guid> {
		/// <summary>
		/// Null date bounds leave that side of the range open; isShowInvoice is passed straight
		/// through as a filter flag.
		/// </summary>
		IList<JalneLixInvoice> LoadAll(string vendor, string invoiceType, DateTime? orderDateFrom, DateTime? orderDateTo,
			DateTime? createdOnFrom, DateTime? createdOnTo, bool isShowInvoice);

		/// <summary>
		/// Takes the pay-invoice type, not JalneLixInvoice, so it differs from the inherited save
		/// methods.
		/// </summary>
		void SaveOrUpdate(JalneLixPayInvoice jalneLixPayInvoice);
	}
}
