using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// opportunity-to-project link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityToProject : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "OpportunityId")]
		public long OpportunityId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "ProjectId")]
		public long ProjectId { get; set; }
	}

	/// <summary>
	/// Sync header of a site opportunity-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityToProjectSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long OpportunityId { get; set; }

		[DataMember]
		public long ProjectId { get; set; }
	}

	/// <summary>
	/// Pairs a server opportunity-to-project link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressOpportunityToProjectHeaderPair", false, new string[] { })]
	public class WordPressOpportunityToProjectHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site opportunity-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressOpportunityToProject", false, new string[] { })]
	public class JalneLixWordPressOpportunityToProject : JalneLixWordPressObject<WordPressOpportunityToProject>
	{
		[Field("OpportunityId")]
		[DataMember]
		public long OpportunityId { get; set; }

		[Field("ProjectId")]
		[DataMember]
		public long ProjectId { get; set; }
	}
}
