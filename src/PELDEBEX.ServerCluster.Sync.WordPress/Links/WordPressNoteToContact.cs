using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// note-to-contact link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToContact : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "NoteId")]
		public long NoteId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "ContactId")]
		public long ContactId { get; set; }
	}

	/// <summary>
	/// Sync header of a site note-to-contact link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToContactSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long NoteId { get; set; }

		[DataMember]
		public long ContactId { get; set; }
	}

	/// <summary>
	/// Pairs a server note-to-contact link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressNoteToContactHeaderPair", false, new string[] { })]
	public class WordPressNoteToContactHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site note-to-contact link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressNoteToContact", false, new string[] { })]
	public class JalneLixWordPressNoteToContact : JalneLixWordPressObject<WordPressNoteToContact>
	{
		[Field("NoteId")]
		[DataMember]
		public long NoteId { get; set; }

		[Field("ContactId")]
		[DataMember]
		public long ContactId { get; set; }
	}
}
