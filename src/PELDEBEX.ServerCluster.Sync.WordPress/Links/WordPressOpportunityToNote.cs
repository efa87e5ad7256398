using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Sync header of a site opportunity-to-note link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityToNoteSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long OpportunityId { get; set; }

		[DataMember]
		public long NoteId { get; set; }
	}

	/// <summary>
	/// Pairs a server opportunity-to-note link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressOpportunityToNoteHeaderPair", false, new string[] { })]
	public class WordPressOpportunityToNoteHeaderPair : HeaderIdPair<long>
	{
	}
}
