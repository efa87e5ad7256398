using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Sync header of a site TaskType.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTaskTypeSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site ProjectPriority.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProjectPrioritySyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site WaybillStatus.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillStatusSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site TaskStatus.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTaskStatusSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site ProjectType.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProjectTypeSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site InvoicePaymentMethod.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoicePaymentMethodSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site WaybillServiceType.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillServiceTypeSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a site Product.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProductSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public decimal UnitPrice { get; set; }
	}

	/// <summary>
	/// Sync header of a site CompanyCustomField.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressCompanyCustomFieldSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Type { get; set; }
	}

	/// <summary>
	/// Sync header of a site ProjectCustomField.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProjectCustomFieldSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Type { get; set; }
	}

	/// <summary>
	/// Pairs a server TaskType with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressTaskTypeHeaderPair", false, new string[] { })]
	public class WordPressTaskTypeHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server ProjectPriority with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressProjectPriorityHeaderPair", false, new string[] { })]
	public class WordPressProjectPriorityHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server OpportunityType with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressOpportunityTypeHeaderPair", false, new string[] { })]
	public class WordPressOpportunityTypeHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server WaybillStatus with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressWaybillStatusHeaderPair", false, new string[] { })]
	public class WordPressWaybillStatusHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server TaskStatus with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressTaskStatusHeaderPair", false, new string[] { })]
	public class WordPressTaskStatusHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server Product with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressProductHeaderPair", false, new string[] { })]
	public class WordPressProductHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server CompanyCustomField with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressCompanyCustomFieldHeaderPair", false, new string[] { })]
	public class WordPressCompanyCustomFieldHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server Invoice with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressInvoiceHeaderPair", false, new string[] { })]
	public class WordPressInvoiceHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server Project with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressProjectHeaderPair", false, new string[] { })]
	public class WordPressProjectHeaderPair : HeaderIdPair<long>
	{
	}

	/// <summary>
	/// Pairs a server ProjectStatus with its site id.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressProjectStatusHeaderPair", false, new string[] { })]
	public class WordPressProjectStatusHeaderPair : HeaderIdPair<long>
	{
	}
}
