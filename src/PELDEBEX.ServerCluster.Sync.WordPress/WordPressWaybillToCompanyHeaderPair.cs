/*
 * Serializable header pair specialising HeaderIdPair<long>; the class body adds no members of its
 * own.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Item("WordPressWaybillToCompanyHeaderPair")]
    [DataContract]
    public class WordPressWaybillToCompanyHeaderPair : HeaderIdPair<long>
    {
    }
}
