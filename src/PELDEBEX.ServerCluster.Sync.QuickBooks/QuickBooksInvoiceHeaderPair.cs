using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// A class used to interact info between client and webserver
    /// for invoice mapping update.
    /// </summary>
    [Serializable, DataContract]
    [Item("QuickBooksInvoiceHeaderPair", false, new string[] { })]
    public class QuickBooksInvoiceHeaderPair : QuickBooksHeaderPair
    {
    }
}
