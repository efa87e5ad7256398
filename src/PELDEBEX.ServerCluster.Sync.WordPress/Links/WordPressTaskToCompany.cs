using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// task-to-company link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTaskToCompany : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "TaskId")]
		public long TaskId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "CompanyId")]
		public long CompanyId { get; set; }
	}

	/// <summary>
	/// Pairs a server task-to-company link with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressTaskToCompanyHeaderPair", false, new string[] { })]
	public class WordPressTaskToCompanyHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Server-side record of a site task-to-company link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTaskToCompany", false, new string[] { })]
	public class JalneLixWordPressTaskToCompany : JalneLixWordPressObject<WordPressTaskToCompany>
	{
		[Field("TaskId")]
		[DataMember]
		public long TaskId { get; set; }

		[Field("CompanyId")]
		[DataMember]
		public long CompanyId { get; set; }
	}
}
