/*
 * Declares a serializable HeaderIdPair<long> subclass, tagged with Item, that adds no members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Item("WordPressContactToCompanyHeaderPair", false)]
    [DataContract]
    public class WordPressContactToCompanyHeaderPair : HeaderIdPair<long>
    {
    }
}
