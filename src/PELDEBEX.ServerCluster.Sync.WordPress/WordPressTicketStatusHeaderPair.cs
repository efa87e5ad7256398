/*
 * Ticket status subclass of HeaderIdPair<Int64> that adds no members, so all its data and equality
 * come from that base.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	#region WordPressTicketStatusHeaderPair

	[Serializable]
	[Item("WordPressTicketStatusHeaderPair")]
	[DataContract]
	public class WordPressTicketStatusHeaderPair : HeaderIdPair<Int64>
	{
	}

	#endregion
}
