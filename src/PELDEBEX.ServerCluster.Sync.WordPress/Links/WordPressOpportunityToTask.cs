using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// opportunity-to-task link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityToTask : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "OpportunityId")]
		public long OpportunityId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "TaskId")]
		public long TaskId { get; set; }
	}

	/// <summary>
	/// Sync header of a site opportunity-to-task link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityToTaskSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long OpportunityId { get; set; }

		[DataMember]
		public long TaskId { get; set; }
	}

	/// <summary>
	/// Pairs a server opportunity-to-task link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressOpportunityToTaskHeaderPair", false, new string[] { })]
	public class WordPressOpportunityToTaskHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site opportunity-to-task link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressOpportunityToTask", false, new string[] { })]
	public class JalneLixWordPressOpportunityToTask : JalneLixWordPressObject<WordPressOpportunityToTask>
	{
		[Field("OpportunityId")]
		[DataMember]
		public long OpportunityId { get; set; }

		[Field("TaskId")]
		[DataMember]
		public long TaskId { get; set; }
	}
}
