/*
 * An empty item type over HeaderIdPair<long>; all it holds and does comes from that base.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [global::PELDEBEX.ServerCluster.Object.Item("WordPressInvoiceToContactHeaderPair", false)]
    public class WordPressInvoiceToContactHeaderPair : HeaderIdPair<long>
    {
    }
}
