/*
 * Fixes HeaderIdPair's id type to long under its own name and Item attribute, adding no members.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Item("WordPressCompanyToProjectHeaderPair", false, new string[] { })]
    [DataContract]
    [Serializable]
    public class WordPressCompanyToProjectHeaderPair : HeaderIdPair<long>
    {

    }
}
