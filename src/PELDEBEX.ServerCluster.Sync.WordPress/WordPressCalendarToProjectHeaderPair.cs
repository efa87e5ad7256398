/*
 * Declares a serializable HeaderIdPair with long ids for calendar-to-project links, adding no
 * members of its own.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("WordPressCalendarToProjectHeaderPair", false)]
    public class WordPressCalendarToProjectHeaderPair : HeaderIdPair<long>
    {
    }
}
