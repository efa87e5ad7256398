/*
 * Declares the lookup records for task statuses, project types, payment methods and discounts as
 * the site holds them, plus an opportunity-to-note link and a server-side company-to-project
 * record. Each site entity derives from WordPressEntity and only carries data: every property has
 * a DataMember for contract serialization and a WordPressMapping whose AdminLabel repeats the
 * property name. The server-side record wraps a WordPressCompanyToProject through
 * JalneLixWordPressObject and stores two extra ids under Field attributes.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Task status as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTaskStatus : WordPressEntity
	{
		/// <summary>
		/// The AdminLabel is a plain string, so renaming a property leaves its label unchanged; the
		/// two must be kept in step by hand.
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IconIndex")]
		public int IconIndex { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IsCompleted")]
		public bool IsCompleted { get; set; }

		/// <summary>
		/// IsDefault and OrderIndex appear with the same labels on the status, project type,
		/// payment method and discount lookups.
		/// </summary>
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
	/// Project type as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProjectType : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IconIndex")]
		public int IconIndex { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex { get; set; }
	}

	/// <summary>
	/// Invoice payment method as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoicePaymentMethod : WordPressEntity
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
	/// Invoice discount as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoiceDiscount : WordPressEntity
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
		[WordPressMapping(AdminLabel = "Type")]
		public WordPressInvoiceDiscountType Type { get; set; }

		/// <summary>
		/// Value is a decimal, so a discount amount keeps its exact decimal digits through
		/// serialization.
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "Value")]
		public decimal Value { get; set; }
	}

	/// <summary>
	/// Opportunity-to-note link as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityToNote : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "OpportunityId")]
		public long OpportunityId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "NoteId")]
		public long NoteId { get; set; }
	}

	/// <summary>
	/// Server-side record of a company-to-project link paired with the site.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressCompanyToProject", false, new string[] { })]
	public class JalneLixWordPressCompanyToProject : JalneLixWordPressObject<WordPressCompanyToProject>
	{
		// Each Field label equals its property name; these two ids are stored beside the wrapped
		// WordPressCompanyToProject.
		[Field("CompanyId")]
		[DataMember]
		public long CompanyId { get; set; }

		[Field("ProjectId")]
		[DataMember]
		public long ProjectId { get; set; }
	}
}
