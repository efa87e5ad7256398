using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// TaskType as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTaskType : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex { get; set; }
	}

	/// <summary>
	/// ProjectPriority as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProjectPriority : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IconIndex")]
		public int IconIndex { get; set; }
	}

	/// <summary>
	/// OpportunityType as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityType : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex { get; set; }
	}

	/// <summary>
	/// WaybillStatus as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillStatus : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "StatusColor")]
		public string StatusColor { get; set; }
	}

	/// <summary>
	/// Server-side record of a site TaskType.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTaskType", false, new string[] { })]
	public class JalneLixWordPressTaskType : JalneLixWordPressObject<WordPressTaskType>
	{
		[Field("Name")]
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Server-side record of a site ProjectPriority.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressProjectPriority", false, new string[] { })]
	public class JalneLixWordPressProjectPriority : JalneLixWordPressObject<WordPressProjectPriority>
	{
		[Field("Name")]
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Server-side record of a site OpportunityType.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressOpportunityType", false, new string[] { })]
	public class JalneLixWordPressOpportunityType : JalneLixWordPressObject<WordPressOpportunityType>
	{
		[Field("Name")]
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Server-side record of a site WaybillStatus.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressWaybillStatus", false, new string[] { })]
	public class JalneLixWordPressWaybillStatus : JalneLixWordPressObject<WordPressWaybillStatus>
	{
		[Field("Name")]
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Server-side record of a site Product.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressProduct", false, new string[] { })]
	public class JalneLixWordPressProduct : JalneLixWordPressObject<WordPressProduct>
	{
		[Field("Title")]
		[DataMember]
		public string Title { get; set; }

		[Field("UnitPrice")]
		[DataMember]
		public decimal UnitPrice { get; set; }
	}
}
