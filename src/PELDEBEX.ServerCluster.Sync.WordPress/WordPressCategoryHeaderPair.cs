using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Existed category header pair in WordPress
    /// </summary>
    /// <remarks>
    /// The WordPress category header pair id is WordPress category id.
    /// The id is long type.
    /// It is designed in this way is to keeping this category header pair as group unique.
    /// </remarks>
    [Serializable]
    [DataContract]
    [Item("WordPressCategoryHeaderPair")]
    public class WordPressCategoryHeaderPair : HeaderIdPair<long>
    {
    }
}
