/*
 * Contract for invoice product records covering paged listing, batch and single updates, save,
 * delete by Guid and lookup.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceProductService : IObjectService {
		ListResponse<InvoiceProduct> LoadAll(PageSortFilter pageSortFilter);
		/// <summary>
		/// Batch overload that takes and returns an UpdateBag of products, alongside the
		/// single-item Update below.
		/// </summary>
		UpdateBag<InvoiceProduct> Update(UpdateBag<InvoiceProduct> invoiceProducts);
		InvoiceProduct Save(InvoiceProduct invoiceProduct);
		InvoiceProduct Update(InvoiceProduct invoiceProduct);
		void Delete(Guid id);
		InvoiceProduct Get(Guid id);
	}
}
