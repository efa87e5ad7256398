using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// note-to-company link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToCompany : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "NoteId")]
		public long NoteId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "CompanyId")]
		public long CompanyId { get; set; }
	}

	/// <summary>
	/// Sync header of a site note-to-company link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressNoteToCompanySyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long NoteId { get; set; }

		[DataMember]
		public long CompanyId { get; set; }
	}

	/// <summary>
	/// Pairs a server note-to-company link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressNoteToCompanyHeaderPair", false, new string[] { })]
	public class WordPressNoteToCompanyHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site note-to-company link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressNoteToCompany", false, new string[] { })]
	public class JalneLixWordPressNoteToCompany : JalneLixWordPressObject<WordPressNoteToCompany>
	{
		[Field("NoteId")]
		[DataMember]
		public long NoteId { get; set; }

		[Field("CompanyId")]
		[DataMember]
		public long CompanyId { get; set; }
	}
}
