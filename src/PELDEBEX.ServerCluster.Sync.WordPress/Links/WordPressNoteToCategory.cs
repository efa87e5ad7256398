using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// note-to-category link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToCategory : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "NoteId")]
		public long NoteId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "CategoryId")]
		public long CategoryId { get; set; }
	}

	/// <summary>
	/// Sync header of a site note-to-category link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToCategorySyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long NoteId { get; set; }

		[DataMember]
		public long CategoryId { get; set; }
	}

	/// <summary>
	/// Pairs a server note-to-category link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressNoteToCategoryHeaderPair", false, new string[] { })]
	public class WordPressNoteToCategoryHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site note-to-category link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressNoteToCategory", false, new string[] { })]
	public class JalneLixWordPressNoteToCategory : JalneLixWordPressObject<WordPressNoteToCategory>
	{
		[Field("NoteId")]
		[DataMember]
		public long NoteId { get; set; }

		[Field("CategoryId")]
		[DataMember]
		public long CategoryId { get; set; }
	}
}
