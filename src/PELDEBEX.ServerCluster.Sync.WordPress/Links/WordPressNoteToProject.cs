using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// note-to-project link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToProject : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "NoteId")]
		public long NoteId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "ProjectId")]
		public long ProjectId { get; set; }
	}

	/// <summary>
	/// Sync header of a site note-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToProjectSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long NoteId { get; set; }

		[DataMember]
		public long ProjectId { get; set; }
	}

	/// <summary>
	/// Pairs a server note-to-project link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressNoteToProjectHeaderPair", false, new string[] { })]
	public class WordPressNoteToProjectHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site note-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressNoteToProject", false, new string[] { })]
	public class JalneLixWordPressNoteToProject : JalneLixWordPressObject<WordPressNoteToProject>
	{
		[Field("NoteId")]
		[DataMember]
		public long NoteId { get; set; }

		[Field("ProjectId")]
		[DataMember]
		public long ProjectId { get; set; }
	}
}
