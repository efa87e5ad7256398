using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// ticket-to-contact link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTicketToContact : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "TicketId")]
		public long TicketId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "ContactId")]
		public long ContactId { get; set; }
	}

	/// <summary>
	/// Sync header of a site ticket-to-contact link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTicketToContactSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long TicketId { get; set; }

		[DataMember]
		public long ContactId { get; set; }
	}

	/// <summary>
	/// Pairs a server ticket-to-contact link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressTicketToContactHeaderPair", false, new string[] { })]
	public class WordPressTicketToContactHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site ticket-to-contact link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTicketToContact", false, new string[] { })]
	public class JalneLixWordPressTicketToContact : JalneLixWordPressObject<WordPressTicketToContact>
	{
		[Field("TicketId")]
		[DataMember]
		public long TicketId { get; set; }

		[Field("ContactId")]
		[DataMember]
		public long ContactId { get; set; }
	}
}
