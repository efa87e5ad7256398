/*
 * Invoice entity service that loads invoice headers by modification time or by an id list, reads
 * terms, items and tax codes, and exposes the Intuit ServiceContext.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksInvoiceEntityService : IQuickBooksEntityService<QuickBooksInvoice>
    {
        Task<IList<QuickBooksInvoiceHeader>> LoadAllHeaders(System.DateTime modifiedAfter);

        Task<IList<QuickBooksInvoiceHeader>> LoadAllHeaders(IList<string> entityIds);

        /// <summary>
        /// These three list loaders are synchronous, unlike GetTerm.
        /// </summary>
        IList<Term> LoadAllInvoiceTerm();

        Task<Term> GetTerm(string id);

        IList<Item> LoadAllInvoiceItem();

        IList<TaxCode> LoadAllTaxCode();

        ServiceContext ServiceContext { get; }
    }
}
