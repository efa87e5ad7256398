/*
 * Declares a serializable HeaderIdPair<long> specialization with its own Item attribute and no
 * added members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("WordPressProjectTypeHeaderPair", false, new string[] { })]
    public class WordPressProjectTypeHeaderPair : HeaderIdPair<long>
    {
    }
}
