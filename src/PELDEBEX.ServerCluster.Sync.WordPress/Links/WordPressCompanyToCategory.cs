using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// company-to-category link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressCompanyToCategory : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "CompanyId")]
		public long CompanyId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "CategoryId")]
		public long CategoryId { get; set; }
	}

	/// <summary>
	/// Sync header of a site company-to-category link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressCompanyToCategorySyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long CompanyId { get; set; }

		[DataMember]
		public long CategoryId { get; set; }
	}

	/// <summary>
	/// Pairs a server company-to-category link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressCompanyToCategoryHeaderPair", false, new string[] { })]
	public class WordPressCompanyToCategoryHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site company-to-category link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressCompanyToCategory", false, new string[] { })]
	public class JalneLixWordPressCompanyToCategory : JalneLixWordPressObject<WordPressCompanyToCategory>
	{
		[Field("CompanyId")]
		[DataMember]
		public long CompanyId { get; set; }

		[Field("CategoryId")]
		[DataMember]
		public long CategoryId { get; set; }
	}
}
