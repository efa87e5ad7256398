using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class WordPressInvoicePaymentMethodHeaderPair.
    /// Implements the <see cref="HeaderIdPair{T}" />
    /// </summary>
    /// <seealso cref="HeaderIdPair{T}" />
    [Serializable]
    [Item("WordPressInvoicePaymentMethodHeaderPair")]
    [DataContract]
    public class WordPressInvoicePaymentMethodHeaderPair: HeaderIdPair<long>
    {
    }
}
