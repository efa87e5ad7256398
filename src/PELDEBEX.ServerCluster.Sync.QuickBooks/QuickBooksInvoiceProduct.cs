/*
 * Wraps a QuickBooks Item, starting with an empty Item instance.
 */
using Intuit.Ipp.Data;
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    public class QuickBooksInvoiceProduct : BaseQuickBooksEntity<Item>
    {
        public QuickBooksInvoiceProduct()
        {
            Entity = new Item();
        }
    }
}
