using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Header id pair for waybill-to-contact links. All of its state and behaviour come from
    /// HeaderIdPair&lt;long&gt;.
    /// </summary>
    [Serializable]
    [Item("WordPressWaybillToContactHeaderPair")]
    [DataContract]
    public class WordPressWaybillToContactHeaderPair : HeaderIdPair<long>
    {
    }
}
