using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

// CRM-side sync headers and header services of record kinds that only the WordPress sync (PELDEBEX.ServerCluster.Sync.WordPress) names;
// the first commit holds none of them. Members are those the WordPress sync's files read.
namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// Sync header of a calendar to company.
	/// </summary>
	[Serializable]
	[DataContract]
	public class CalendarToCompanySyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid CalendarId { get; set; }

		[DataMember]
		public Guid CompanyId { get; set; }
	}

	/// <summary>
	/// Sync header of a calendar to contact.
	/// </summary>
	[Serializable]
	[DataContract]
	public class CalendarToContactSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid CalendarId { get; set; }

		[DataMember]
		public Guid ContactId { get; set; }
	}

	/// <summary>
	/// Sync header of a calendar to project.
	/// </summary>
	[Serializable]
	[DataContract]
	public class CalendarToProjectSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid CalendarId { get; set; }

		[DataMember]
		public Guid ProjectId { get; set; }
	}

	/// <summary>
	/// Sync header of a invoice status.
	/// </summary>
	[Serializable]
	[DataContract]
	public class InvoiceStatusSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a invoice product.
	/// </summary>
	[Serializable]
	[DataContract]
	public class InvoiceProductSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public decimal UnitPrice { get; set; }
	}

	/// <summary>
	/// Sync header of a opportunity to note.
	/// </summary>
	[Serializable]
	[DataContract]
	public class OpportunityToNoteSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid NoteId { get; set; }

		[DataMember]
		public Guid OpportunityId { get; set; }
	}

	/// <summary>
	/// Sync header of a opportunity to project.
	/// </summary>
	[Serializable]
	[DataContract]
	public class OpportunityToProjectSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid OpportunityId { get; set; }

		[DataMember]
		public Guid ProjectId { get; set; }
	}

	/// <summary>
	/// Sync header of a opportunity to task.
	/// </summary>
	[Serializable]
	[DataContract]
	public class OpportunityToTaskSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid OpportunityId { get; set; }

		[DataMember]
		public Guid TaskId { get; set; }
	}

	/// <summary>
	/// Sync header of a task priority.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TaskPrioritySyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a task status.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TaskStatusSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// Sync header of a task.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TaskSyncHeader : GuidIdSyncHeader
	{

	}

	/// <summary>
	/// Sync header of a task to company.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TaskToCompanySyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid CompanyId { get; set; }

		[DataMember]
		public Guid TaskId { get; set; }
	}

	/// <summary>
	/// Sync header of a task to contact.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TaskToContactSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid ContactId { get; set; }

		[DataMember]
		public Guid TaskId { get; set; }
	}

	/// <summary>
	/// Sync header of a task to project.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TaskToProjectSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid ProjectId { get; set; }

		[DataMember]
		public Guid TaskId { get; set; }
	}

	/// <summary>
	/// Sync header of a ticket category.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TicketCategorySyncHeader : GuidIdSyncHeader
	{

	}

	/// <summary>
	/// Sync header of a ticket status.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TicketStatusSyncHeader : GuidIdSyncHeader
	{

	}

	/// <summary>
	/// Sync header of a ticket.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TicketSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public int TicketId { get; set; }
	}

	/// <summary>
	/// Sync header of a ticket to company.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TicketToCompanySyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid CompanyId { get; set; }

		[DataMember]
		public Guid TicketId { get; set; }
	}

	/// <summary>
	/// Sync header of a ticket to contact.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TicketToContactSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid ContactId { get; set; }

		[DataMember]
		public Guid TicketId { get; set; }
	}

	/// <summary>
	/// Sync header of a waybill discount.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WaybillDiscountSyncHeader : GuidIdSyncHeader
	{

	}

	/// <summary>
	/// Sync header of a waybill to company.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WaybillToCompanySyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid CompanyId { get; set; }

		[DataMember]
		public Guid WaybillId { get; set; }
	}

	/// <summary>
	/// Sync header of a waybill to contact.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WaybillToContactSyncHeader : GuidIdSyncHeader
	{
		[DataMember]
		public Guid ContactId { get; set; }

		[DataMember]
		public Guid WaybillId { get; set; }
	}

	/// <summary>
	/// Loads CalendarToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ICalendarToCompanySyncHeaderService : IObjectHeaderService<CalendarToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads CalendarToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ICalendarToContactSyncHeaderService : IObjectHeaderService<CalendarToContactSyncHeader>
	{
	}

	/// <summary>
	/// Loads CalendarToProjectSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ICalendarToProjectSyncHeaderService : IObjectHeaderService<CalendarToProjectSyncHeader>
	{
	}

	/// <summary>
	/// Loads CompanyToCategorySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ICompanyToCategorySyncHeaderService : IObjectHeaderService<CompanyToCategorySyncHeader>
	{
	}

	/// <summary>
	/// Loads ContactToCategorySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IContactToCategorySyncHeaderService : IObjectHeaderService<ContactToCategorySyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoiceDiscountSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoiceDiscountSyncHeaderService : IObjectHeaderService<InvoiceDiscountSyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoicePaymentMethodSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoicePaymentMethodSyncHeaderService : IObjectHeaderService<InvoicePaymentMethodSyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoiceProductSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoiceProductSyncHeaderService : IObjectHeaderService<InvoiceProductSyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoiceStatusSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoiceStatusSyncHeaderService : IObjectHeaderService<InvoiceStatusSyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoiceTermSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoiceTermSyncHeaderService : IObjectHeaderService<InvoiceTermSyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoiceToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoiceToCompanySyncHeaderService : IObjectHeaderService<InvoiceToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads InvoiceToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IInvoiceToContactSyncHeaderService : IObjectHeaderService<InvoiceToContactSyncHeader>
	{
	}

	/// <summary>
	/// Loads NoteSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface INoteSyncHeaderService : IObjectHeaderService<NoteSyncHeader>
	{
	}

	/// <summary>
	/// Loads NoteToCategorySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface INoteToCategorySyncHeaderService : IObjectHeaderService<NoteToCategorySyncHeader>
	{
	}

	/// <summary>
	/// Loads NoteToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface INoteToCompanySyncHeaderService : IObjectHeaderService<NoteToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads NoteToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface INoteToContactSyncHeaderService : IObjectHeaderService<NoteToContactSyncHeader>
	{
	}

	/// <summary>
	/// Loads NoteToProjectSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface INoteToProjectSyncHeaderService : IObjectHeaderService<NoteToProjectSyncHeader>
	{
	}

	/// <summary>
	/// Loads NoteTypeSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface INoteTypeSyncHeaderService : IObjectHeaderService<NoteTypeSyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityStageSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityStageSyncHeaderService : IObjectHeaderService<OpportunityStageSyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunitySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunitySyncHeaderService : IObjectHeaderService<OpportunitySyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityToCompanySyncHeaderService : IObjectHeaderService<OpportunityToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityToContactSyncHeaderService : IObjectHeaderService<OpportunityToContactSyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityToNoteSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityToNoteSyncHeaderService : IObjectHeaderService<OpportunityToNoteSyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityToProjectSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityToProjectSyncHeaderService : IObjectHeaderService<OpportunityToProjectSyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityToTaskSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityToTaskSyncHeaderService : IObjectHeaderService<OpportunityToTaskSyncHeader>
	{
	}

	/// <summary>
	/// Loads OpportunityTypeSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IOpportunityTypeSyncHeaderService : IObjectHeaderService<OpportunityTypeSyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskToProjectSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskToProjectSyncHeaderService : IObjectHeaderService<TaskToProjectSyncHeader>
	{
	}

	/// <summary>
	/// Loads ProjectTypeSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IProjectTypeSyncHeaderService : IObjectHeaderService<ProjectTypeSyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskPrioritySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskPrioritySyncHeaderService : IObjectHeaderService<TaskPrioritySyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskStatusSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskStatusSyncHeaderService : IObjectHeaderService<TaskStatusSyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskSyncHeaderService : IObjectHeaderService<TaskSyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskToCompanySyncHeaderService : IObjectHeaderService<TaskToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskToContactSyncHeaderService : IObjectHeaderService<TaskToContactSyncHeader>
	{
	}

	/// <summary>
	/// Loads TaskTypeSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaskTypeSyncHeaderService : IObjectHeaderService<TaskTypeSyncHeader>
	{
	}

	/// <summary>
	/// Loads TaxSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITaxSyncHeaderService : IObjectHeaderService<TaxSyncHeader>
	{
	}

	/// <summary>
	/// Loads TicketCategorySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITicketCategorySyncHeaderService : IObjectHeaderService<TicketCategorySyncHeader>
	{
	}

	/// <summary>
	/// Loads TicketStatusSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITicketStatusSyncHeaderService : IObjectHeaderService<TicketStatusSyncHeader>
	{
	}

	/// <summary>
	/// Loads TicketSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITicketSyncHeaderService : IObjectHeaderService<TicketSyncHeader>
	{
	}

	/// <summary>
	/// Loads TicketToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITicketToCompanySyncHeaderService : IObjectHeaderService<TicketToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads TicketToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ITicketToContactSyncHeaderService : IObjectHeaderService<TicketToContactSyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillDiscountSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillDiscountSyncHeaderService : IObjectHeaderService<WaybillDiscountSyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillPackageTypeSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillPackageTypeSyncHeaderService : IObjectHeaderService<WaybillPackageTypeSyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillServiceTypeSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillServiceTypeSyncHeaderService : IObjectHeaderService<WaybillServiceTypeSyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillStatusSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillStatusSyncHeaderService : IObjectHeaderService<WaybillStatusSyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillSyncHeaderService : IObjectHeaderService<WaybillSyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillToCompanySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillToCompanySyncHeaderService : IObjectHeaderService<WaybillToCompanySyncHeader>
	{
	}

	/// <summary>
	/// Loads WaybillToContactSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IWaybillToContactSyncHeaderService : IObjectHeaderService<WaybillToContactSyncHeader>
	{
	}

}

namespace PELDEBEX.ServerCluster.Property
{
	/// <summary>
	/// Loads CurrencySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface ICurrencySyncHeaderService : IObjectHeaderService<CurrencySyncHeader>
	{
	}
}

// The server entities' sync headers of project statuses and priorities stand in Entity, where their callers look.
namespace PELDEBEX.ServerCluster.Entity
{
	/// <summary>
	/// Loads ProjectStatusSyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IProjectStatusSyncHeaderService : IObjectHeaderService<ProjectStatusSyncHeader>
	{
	}

	/// <summary>
	/// Loads ProjectPrioritySyncHeader headers changed since a time or by id.
	/// </summary>
	public interface IProjectPrioritySyncHeaderService : IObjectHeaderService<ProjectPrioritySyncHeader>
	{
	}
}
