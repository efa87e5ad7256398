using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// ticket-to-company link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTicketToCompany : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "TicketId")]
		public long TicketId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "CompanyId")]
		public long CompanyId { get; set; }
	}

	/// <summary>
	/// Sync header of a site ticket-to-company link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTicketToCompanySyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long TicketId { get; set; }

		[DataMember]
		public long CompanyId { get; set; }
	}

	/// <summary>
	/// Pairs a server ticket-to-company link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressTicketToCompanyHeaderPair", false, new string[] { })]
	public class WordPressTicketToCompanyHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site ticket-to-company link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTicketToCompany", false, new string[] { })]
	public class JalneLixWordPressTicketToCompany : JalneLixWordPressObject<WordPressTicketToCompany>
	{
		[Field("TicketId")]
		[DataMember]
		public long TicketId { get; set; }

		[Field("CompanyId")]
		[DataMember]
		public long CompanyId { get; set; }
	}
}
