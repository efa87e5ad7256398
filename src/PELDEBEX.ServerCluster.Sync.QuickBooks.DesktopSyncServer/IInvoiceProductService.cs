/*
 * Declares an invoice-product contract that has members shaped like IItemService's but does not
 * inherit IEntityService; here LoadAll requires a non-null modifiedAfter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QBFC13Lib;
using System.Collections;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IInvoiceProductService
    {
        Task<IList<QuickBooksInvoiceProductSyncHeader>> LoadAll(DateTime modifiedAfter);
        Task<QuickBooksInvoiceProductAgent> Get(string id);
        Task<QuickBooksInvoiceProductAgent> Save(QuickBooksInvoiceProductAgent entity);
        Task<QuickBooksInvoiceProductAgent> Update(QuickBooksInvoiceProductAgent entity);
        Task Delete(string id);
        /// <summary>
        /// Unlike IItemService's version, this returns the string directly rather than a Task.
        /// </summary>
        string FindOrSaveEmptyItem();
    }
}
