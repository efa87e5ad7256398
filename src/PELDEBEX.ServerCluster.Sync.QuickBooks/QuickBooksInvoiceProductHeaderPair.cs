/*
 * Header id pair for invoice products, registered under its own Item name.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [Item("QuickBooksInvoiceProductHeaderPair", false, new string[] { })]
    [DataContract]
    public class QuickBooksInvoiceProductHeaderPair : QuickBooksHeaderPair
    {
    }
}
