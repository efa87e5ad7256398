/*
 * Declares a serializable HeaderIdPair<long> specialization that adds no members, only its own
 * type and Item attribute.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("WordPressProjectToCategoryHeaderPair", false, new string[] { })]
    public class WordPressProjectToCategoryHeaderPair : HeaderIdPair<long>
    {
    }
}
