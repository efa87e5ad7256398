/*
 * Declares no members; it gives HeaderIdPair<long> its own serializable type name and Item
 * attribute.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("WordPressTaskToProjectHeaderPair", false)]
    public class WordPressTaskToProjectHeaderPair : HeaderIdPair<long>{}
}
