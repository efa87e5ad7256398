/*
 * Plain data carrier for an invoice product: its id, timestamps, name, description and decimal
 * unit price.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksInvoiceProductAgent
    {
        public string Id { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
