using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Server-side record of a site project status.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressProjectStatus", false, new string[] { })]
	public class JalneLixWordPressProjectStatus : JalneLixWordPressObject<WordPressProjectStatus>
	{
		[Field("Name")]
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Server-side record of a site company custom field.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressCompanyCustomField", false, new string[] { })]
	public class JalneLixWordPressCompanyCustomField : JalneLixWordPressObject<WordPressCustomField>
	{
		[Field("FieldName")]
		[DataMember]
		public string FieldName { get; set; }
	}

	/// <summary>
	/// Server-side record of a site ticket.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTicket", false, new string[] { })]
	public class JalneLixWordPressTicket : JalneLixWordPressEntity<WordPressTicket>
	{
		[Field("TicketId")]
		[DataMember]
		public int TicketId { get; set; }
	}

	/// <summary>
	/// Server-side record of a site task.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTask", false, new string[] { })]
	public class JalneLixWordPressTask : JalneLixWordPressEntity<WordPressTask>
	{
		[Field("Subject")]
		[DataMember]
		public string Subject { get; set; }

		[Field("StartDate")]
		[DataMember]
		public DateTime StartDate { get; set; }

		[Field("EndDate")]
		[DataMember]
		public DateTime EndDate { get; set; }
	}

	/// <summary>
	/// Server-side record of a site contact.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressContact", false, new string[] { })]
	public class JalneLixWordPressContact : JalneLixWordPressEntity<WordPressContact>
	{
		[Field("FirstName")]
		[DataMember]
		public string FirstName { get; set; }

		[Field("MiddleName")]
		[DataMember]
		public string MiddleName { get; set; }

		[Field("LastName")]
		[DataMember]
		public string LastName { get; set; }

		[Field("EmailAddresses")]
		[DataMember]
		public IList<string> EmailAddresses { get; set; }
	}

	/// <summary>
	/// Sync header of a site ticket status.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTicketStatusSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Project as held on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProject : WordPressEntityWithExtension
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "ProjectName")]
		public string ProjectName { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "PercentComplete")]
		public decimal PercentComplete { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "Comment")]
		public string Comment { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "TicketId")]
		public string TicketId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "StartDate")]
		public DateTime StartDate { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "DueDate")]
		public DateTime DueDate { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "TypeId")]
		public long TypeId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "StatusId")]
		public long StatusId { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "PriorityId")]
		public long PriorityId { get; set; }
	}

	/// <summary>
	/// Server-side record of a site project.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressProject", false, new string[] { })]
	public class JalneLixWordPressProject : JalneLixWordPressEntity<WordPressProject>
	{
		[Field("TicketId")]
		[DataMember]
		public string TicketId { get; set; }
	}

	/// <summary>
	/// Sync header of a site project.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressProjectSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string TicketId { get; set; }
	}
}
