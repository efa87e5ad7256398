/*
 * QuickBooks Payment wrapped in BaseQuickBooksEntity, created with an empty Payment so Entity is
 * never null initially.
 */
using Intuit.Ipp.Data;
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksInvoicePayment : BaseQuickBooksEntity<Payment>
    {
        public QuickBooksInvoicePayment()
        {
            Entity = new Payment();
        }
    }
}
