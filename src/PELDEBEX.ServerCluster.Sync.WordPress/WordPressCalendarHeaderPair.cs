using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Existed calendar in WordPress
    /// </summary>
    /// <remarks>
    /// The WordPress calendar header pair id is WordPress calendar id.
    /// The id is long type.
    /// It is designed in this way is to keeping this calendar header pair as group unique.
    /// </remarks>
    [Serializable]
    [DataContract]
    [Item("WordPressCalendarHeaderPair")]
    public class WordPressCalendarHeaderPair : HeaderIdPair<long>
    {
    }
}
