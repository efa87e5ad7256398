using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// contact-to-project link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressContactToProject : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "ContactId")]
		public long ContactId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "ProjectId")]
		public long ProjectId { get; set; }
	}

	/// <summary>
	/// Sync header of a site contact-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressContactToProjectSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long ContactId { get; set; }

		[DataMember]
		public long ProjectId { get; set; }
	}

	/// <summary>
	/// Pairs a server contact-to-project link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressContactToProjectHeaderPair", false, new string[] { })]
	public class WordPressContactToProjectHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site contact-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressContactToProject", false, new string[] { })]
	public class JalneLixWordPressContactToProject : JalneLixWordPressObject<WordPressContactToProject>
	{
		[Field("ContactId")]
		[DataMember]
		public long ContactId { get; set; }

		[Field("ProjectId")]
		[DataMember]
		public long ProjectId { get; set; }
	}
}
