using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class WordPressInvoiceDiscountHeaderPair.
    /// Implements the <see cref="HeaderIdPair{T}" />
    /// </summary>
    /// <seealso cref="HeaderIdPair{T}" />
    [Serializable]
    [Item("WordPressInvoiceDiscountHeaderPair")]
    [DataContract]
    public class WordPressInvoiceDiscountHeaderPair: HeaderIdPair<long>
    {
    }
}
