/*
 * A task-specific HeaderIdPair<long>, tagged as a data contract, with no members of its own.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    [Item("WordPressTaskHeaderPair")]
    public class WordPressTaskHeaderPair : HeaderIdPair<long>
    {
    }
}
