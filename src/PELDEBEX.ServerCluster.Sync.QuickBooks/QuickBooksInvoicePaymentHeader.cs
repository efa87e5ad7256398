/*
 * Sync header with a string Id for a QuickBooks payment, adding an InvoiceId field.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksInvoicePaymentHeader : SyncHeader<string>
    {
        [DataMember]
        public string InvoiceId { get; set; }
    }
}
