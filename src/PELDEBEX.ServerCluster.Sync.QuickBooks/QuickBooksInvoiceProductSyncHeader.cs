/*
 * Sync header with a string Id for an invoice product, carrying its name, unit price and
 * QuickBooks item type.
 */
using Intuit.Ipp.Data;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksInvoiceProductSyncHeader : SyncHeader<string>
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public decimal UnitPrice { get; set; }
        [DataMember]
        public ItemTypeEnum Type { get; set; }
    }
}
