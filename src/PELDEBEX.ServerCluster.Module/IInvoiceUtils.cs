/*
 * Works out an invoice's balance as a decimal and its status as a Guid.
 */
using System;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceUtils {
		decimal CalculateBalance(InvoiceBase invoiceBase);
		Guid CalculateStatus(InvoiceBase invoiceBase);
	}
}
