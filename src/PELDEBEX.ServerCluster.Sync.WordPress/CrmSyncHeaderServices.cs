// The server's sync headers of the record kinds that the WordPress sync steps read (I{X}SyncHeaderService), which
// no file of the first commit holds: each reads its kind's records changed since a time, or by id, through the kind's
// DAO, as TicketSyncHeaderService reads tickets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>The records of one kind changed since a time, or by id, projected onto the kind's sync header.</summary>
	public abstract class ObjectSyncHeaderService<TObject, THeader> : IObjectHeaderService<THeader>
		where TObject : class, IObjectBase where THeader : GuidIdSyncHeader
	{
		/// <summary>
		/// The DAO that every read goes through. Both LoadAll overloads start from its GetQuery()
		/// and narrow it with Filter before any other test.
		/// </summary>
		private readonly IObjectDao<TObject> dao;

		/// <summary>
		/// Each subclass passes its own kind's DAO. The EntityRelation and ItemRelation kinds pass
		/// a DAO type that other services here also take, and they tell their rows apart only
		/// through Filter.
		/// </summary>
		protected ObjectSyncHeaderService(IObjectDao<TObject> dao)
		{
			this.dao = dao;
		}

		/// <summary>
		/// This is an expression, not a delegate, so Select on the query takes the Queryable
		/// overload and the projection stays part of the query rather than running on loaded
		/// objects. Every subclass here sets LastUpdate from Timestamp, the same column that
		/// LoadAll(DateTime) compares with lastSyncedDateTime.
		/// </summary>
		protected abstract Expression<Func<TObject, THeader>> ObjectToSyncHeader { get; }

		/// <summary>The records of the kind among the DAO's (all of them, unless a kind shares its table).</summary>
		protected virtual Expression<Func<TObject, bool>> Filter => e => true;

		/// <summary>
		/// Spring's Transaction attribute with ReadOnly set declares a read-only transaction around
		/// the query below.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, THeader> LoadAll(DateTime lastSyncedDateTime)
		{
			// Filter goes first, so a shared table yields only this kind's rows. The time test is
			// inclusive, so a record stamped exactly at lastSyncedDateTime comes back again: 10:00
			// against 10:00 is included. ToDictionary keys each header by Id and throws if two
			// headers share one.
			return dao.GetQuery().Where(Filter).Where(e => e.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(e => e.Id);
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, THeader> LoadAll(IList<Guid> idList)
		{
			// The result is filled entry by entry rather than with ToDictionary. An id that turns
			// up in more than one group therefore overwrites its earlier header instead of
			// throwing.
			var result = new Dictionary<Guid, THeader>();
			// The ids go to the query in the groups that Split(2000) returns, one database query
			// per group, rather than as a single Contains over the whole list.
			foreach (var tempIdList in idList.Split(2000))
			{
				// Contains over the captured group becomes the id test of the query. Filter still
				// applies, so an id that belongs to another kind sharing the table, or to no
				// record at all, is simply left out of the result.
				foreach (var header in dao.GetQuery().Where(Filter).Where(e => tempIdList.Contains(e.Id)).Select(ObjectToSyncHeader))
				{
					// Writing by header Id keeps one entry per record whatever order or grouping
					// the ids arrived in.
					result[header.Id] = header;
				}
			}
			// The dictionary holds only the ids that were found; an id list with no matches gives
			// an empty dictionary.
			return result;
		}
	}

	/// <summary>The category links of companies (category on the left, CategoryOf), as the company-to-category converter writes them.</summary>
	public class CompanyToCategorySyncHeaderService : ObjectSyncHeaderService<EntityRelation, CompanyToCategorySyncHeader>, ICompanyToCategorySyncHeaderService
	{
		/// <summary>
		/// Reads EntityRelation rows through the relation DAO. For example, a row with LeftType
		/// Category, RightType Company and Type CategoryOf lands here, while the same row with
		/// RightType Contact goes to ContactToCategorySyncHeaderService.
		/// </summary>
		public CompanyToCategorySyncHeaderService(IEntityRelationDao dao) : base(dao)
		{
		}

		/// <summary>
		/// All three tests are needed. Without the Type test, relations of other types between a
		/// category and a company would also be read as category links.
		/// </summary>
		protected override Expression<Func<EntityRelation, bool>> Filter =>
			e => e.LeftType == EntityType.Category && e.RightType == EntityType.Company && e.Type == EntityRelationType.CategoryOf;

		/// <summary>
		/// The category is on the left and the company on the right, so LeftId fills CategoryId and
		/// RightId fills CompanyId. Swapping them would point each link at the wrong records.
		/// </summary>
		protected override Expression<Func<EntityRelation, CompanyToCategorySyncHeader>> ObjectToSyncHeader =>
			e => new CompanyToCategorySyncHeader { Id = e.Id, CategoryId = e.LeftId, CompanyId = e.RightId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>The category links of contacts (category on the left, CategoryOf), as the contact-to-category converter writes them.</summary>
	public class ContactToCategorySyncHeaderService : ObjectSyncHeaderService<EntityRelation, ContactToCategorySyncHeader>, IContactToCategorySyncHeaderService
	{
		/// <summary>
		/// Takes the same DAO type as the company-to-category service and differs from it only in
		/// RightType Contact and the ContactId field.
		/// </summary>
		public ContactToCategorySyncHeaderService(IEntityRelationDao dao) : base(dao)
		{
		}

		/// <summary>
		/// Unlike the calendar link services below, this one also tests the relation Type.
		/// </summary>
		protected override Expression<Func<EntityRelation, bool>> Filter =>
			e => e.LeftType == EntityType.Category && e.RightType == EntityType.Contact && e.Type == EntityRelationType.CategoryOf;

		/// <summary>
		/// LeftId is the category and RightId the contact, matching the sides that Filter checks.
		/// </summary>
		protected override Expression<Func<EntityRelation, ContactToCategorySyncHeader>> ObjectToSyncHeader =>
			e => new ContactToCategorySyncHeader { Id = e.Id, CategoryId = e.LeftId, ContactId = e.RightId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>The appointment links to companys (Company on the left, Calendar on the right, the company id left and the appointment's right), as the calendar-to-company converter writes them.</summary>
	public class CalendarToCompanySyncHeaderService : ObjectSyncHeaderService<ItemRelation, CalendarToCompanySyncHeader>, ICalendarToCompanySyncHeaderService
	{
		/// <summary>
		/// Reads ItemRelation rows through a DAO type that the contact and project calendar
		/// services also take; Filter alone separates the three kinds.
		/// </summary>
		public CalendarToCompanySyncHeaderService(IItemRelationDao dao) : base(dao)
		{
		}

		/// <summary>
		/// Only the two side types are tested, not any relation type, so every Company-to-Calendar
		/// item relation counts as a link here. LeftType is compared with an EntityType and
		/// RightType with an ItemType.
		/// </summary>
		protected override Expression<Func<ItemRelation, bool>> Filter =>
			e => e.LeftType == EntityType.Company && e.RightType == ItemType.Calendar;

		/// <summary>
		/// The appointment sits on the right, so CalendarId takes RightId and CompanyId takes
		/// LeftId, the reverse of the order the fields are written in.
		/// </summary>
		protected override Expression<Func<ItemRelation, CalendarToCompanySyncHeader>> ObjectToSyncHeader =>
			e => new CalendarToCompanySyncHeader { Id = e.Id, CalendarId = e.RightId, CompanyId = e.LeftId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>The appointment links to contacts (Contact on the left, Calendar on the right, the contact id left and the appointment's right), as the calendar-to-contact converter writes them.</summary>
	public class CalendarToContactSyncHeaderService : ObjectSyncHeaderService<ItemRelation, CalendarToContactSyncHeader>, ICalendarToContactSyncHeaderService
	{
		/// <summary>
		/// Same shape as the company calendar service, with Contact as the LeftType.
		/// </summary>
		public CalendarToContactSyncHeaderService(IItemRelationDao dao) : base(dao)
		{
		}

		protected override Expression<Func<ItemRelation, bool>> Filter =>
			e => e.LeftType == EntityType.Contact && e.RightType == ItemType.Calendar;

		/// <summary>
		/// CalendarId comes from RightId and ContactId from LeftId, as Filter puts the contact on
		/// the left.
		/// </summary>
		protected override Expression<Func<ItemRelation, CalendarToContactSyncHeader>> ObjectToSyncHeader =>
			e => new CalendarToContactSyncHeader { Id = e.Id, CalendarId = e.RightId, ContactId = e.LeftId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>The appointment links to projects (Project on the left, Calendar on the right, the project id left and the appointment's right), as the calendar-to-project converter writes them.</summary>
	public class CalendarToProjectSyncHeaderService : ObjectSyncHeaderService<ItemRelation, CalendarToProjectSyncHeader>, ICalendarToProjectSyncHeaderService
	{
		/// <summary>
		/// Same shape again, with Project as the LeftType.
		/// </summary>
		public CalendarToProjectSyncHeaderService(IItemRelationDao dao) : base(dao)
		{
		}

		protected override Expression<Func<ItemRelation, bool>> Filter =>
			e => e.LeftType == EntityType.Project && e.RightType == ItemType.Calendar;

		/// <summary>
		/// CalendarId comes from RightId and ProjectId from LeftId.
		/// </summary>
		protected override Expression<Func<ItemRelation, CalendarToProjectSyncHeader>> ObjectToSyncHeader =>
			e => new CalendarToProjectSyncHeader { Id = e.Id, CalendarId = e.RightId, ProjectId = e.LeftId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// With no Filter override, every currency the DAO holds counts. The header carries Code
	/// besides the id, removal flag and time.
	/// </summary>
	public class CurrencySyncHeaderService : ObjectSyncHeaderService<Currency, CurrencySyncHeader>, ICurrencySyncHeaderService
	{
		public CurrencySyncHeaderService(ICurrencyDao dao) : base(dao)
		{
		}

		protected override Expression<Func<Currency, CurrencySyncHeader>> ObjectToSyncHeader =>
			e => new CurrencySyncHeader { Id = e.Id, Code = e.Code, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>The invoices and estimates changed since a time or by id (their kind read from the loaded record); the owner-bound reads take one owner's.</summary>
	public class InvoiceSyncHeaderService : IInvoiceSyncHeaderService
	{
		/// <summary>
		/// This class works directly against the DAO rather than through ObjectSyncHeaderService.
		/// InvoiceBase rows are loaded whole and projected in memory by Headers.
		/// </summary>
		private readonly IInvoiceBaseDao dao;

		public InvoiceSyncHeaderService(IInvoiceBaseDao dao)
		{
			this.dao = dao;
		}

		/// <summary>
		/// ToList loads the records first, then ToDictionary keys one header per record by Id, so a
		/// record seen twice throws. InvoiceType copies the record's Type, which is what separates
		/// invoices from estimates in the header.
		/// </summary>
		private static IDictionary<Guid, InvoiceSyncHeader> Headers(IEnumerable<InvoiceBase> invoices) =>
			invoices.ToList().ToDictionary(e => e.Id, e => new InvoiceSyncHeader { Id = e.Id, InvoiceNumber = e.InvoiceNumber, InvoiceType = e.Type, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp });

		/// <summary>
		/// The time test is inclusive, as in the base class. There is no kind filter, so invoices
		/// and estimates both come back.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, InvoiceSyncHeader> LoadAll(DateTime lastSyncedDateTime) => Headers(dao.GetQuery().Where(e => e.Timestamp >= lastSyncedDateTime));

		/// <summary>
		/// Each group from Split(2000) is loaded with its own ToList, and all groups are joined
		/// before Headers keys them. The ids must be unique across the list, since an id repeated
		/// in two groups yields its record twice and ToDictionary then throws.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, InvoiceSyncHeader> LoadAll(IList<Guid> idList) => Headers(idList.Split(2000).SelectMany(ids => dao.GetQuery().Where(e => ids.Contains(e.Id)).ToList()));

		/// <summary>
		/// Owner and time are both tested inside the query, so only that owner's records changed at
		/// or after the time are loaded.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, InvoiceSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime) => Headers(dao.GetQuery().Where(e => e.OwnerId == userId && e.Timestamp >= lastSyncedDateTime));

		/// <summary>
		/// First reads the ids through LoadAll(idList), inside this same transaction. It then loads
		/// each found record again with dao.Get, one call per id, and keeps those whose OwnerId
		/// matches. Ids not found in the first step never reach Get.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, InvoiceSyncHeader> LoadAll(Guid userId, IList<Guid> idList) => Headers(LoadAll(idList).Keys.Select(dao.Get).Where(e => e.OwnerId == userId));
	}

	/// <summary>
	/// No Filter override. The header takes CompanyId and InvoiceId straight from the link's own
	/// columns.
	/// </summary>
	public class InvoiceToCompanySyncHeaderService : ObjectSyncHeaderService<InvoiceToCompany, InvoiceToCompanySyncHeader>, IInvoiceToCompanySyncHeaderService
	{
		public InvoiceToCompanySyncHeaderService(IInvoiceToCompanyDao dao) : base(dao)
		{
		}

		protected override Expression<Func<InvoiceToCompany, InvoiceToCompanySyncHeader>> ObjectToSyncHeader =>
			e => new InvoiceToCompanySyncHeader { Id = e.Id, CompanyId = e.CompanyId, InvoiceId = e.InvoiceId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Same as the company link, with ContactId in place of CompanyId.
	/// </summary>
	public class InvoiceToContactSyncHeaderService : ObjectSyncHeaderService<InvoiceToContact, InvoiceToContactSyncHeader>, IInvoiceToContactSyncHeaderService
	{
		public InvoiceToContactSyncHeaderService(IInvoiceToContactDao dao) : base(dao)
		{
		}

		protected override Expression<Func<InvoiceToContact, InvoiceToContactSyncHeader>> ObjectToSyncHeader =>
			e => new InvoiceToContactSyncHeader { Id = e.Id, ContactId = e.ContactId, InvoiceId = e.InvoiceId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// The header carries Name and UnitPrice besides the id, removal flag and time.
	/// </summary>
	public class InvoiceProductSyncHeaderService : ObjectSyncHeaderService<InvoiceProduct, InvoiceProductSyncHeader>, IInvoiceProductSyncHeaderService
	{
		public InvoiceProductSyncHeaderService(IInvoiceProductDao dao) : base(dao)
		{
		}

		protected override Expression<Func<InvoiceProduct, InvoiceProductSyncHeader>> ObjectToSyncHeader =>
			e => new InvoiceProductSyncHeader { Id = e.Id, Name = e.Name, UnitPrice = e.UnitPrice, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Only Id, IsRemoved and LastUpdate are projected, so this header holds no note content;
	/// anything more needs a load of the note itself.
	/// </summary>
	public class NoteSyncHeaderService : ObjectSyncHeaderService<Note, NoteSyncHeader>, INoteSyncHeaderService
	{
		public NoteSyncHeaderService(INoteDao dao) : base(dao)
		{
		}

		protected override Expression<Func<Note, NoteSyncHeader>> ObjectToSyncHeader =>
			e => new NoteSyncHeader { Id = e.Id, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// This and the link services that follow map their two id columns from same-named properties.
	/// None of them overrides Filter, so every row of each DAO counts.
	/// </summary>
	public class NoteToCategorySyncHeaderService : ObjectSyncHeaderService<NoteToCategory, NoteToCategorySyncHeader>, INoteToCategorySyncHeaderService
	{
		public NoteToCategorySyncHeaderService(INoteToCategoryDao dao) : base(dao)
		{
		}

		protected override Expression<Func<NoteToCategory, NoteToCategorySyncHeader>> ObjectToSyncHeader =>
			e => new NoteToCategorySyncHeader { Id = e.Id, CategoryId = e.CategoryId, NoteId = e.NoteId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs NoteId with CompanyId.
	/// </summary>
	public class NoteToCompanySyncHeaderService : ObjectSyncHeaderService<NoteToCompany, NoteToCompanySyncHeader>, INoteToCompanySyncHeaderService
	{
		public NoteToCompanySyncHeaderService(INoteToCompanyDao dao) : base(dao)
		{
		}

		protected override Expression<Func<NoteToCompany, NoteToCompanySyncHeader>> ObjectToSyncHeader =>
			e => new NoteToCompanySyncHeader { Id = e.Id, CompanyId = e.CompanyId, NoteId = e.NoteId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs NoteId with ContactId.
	/// </summary>
	public class NoteToContactSyncHeaderService : ObjectSyncHeaderService<NoteToContact, NoteToContactSyncHeader>, INoteToContactSyncHeaderService
	{
		public NoteToContactSyncHeaderService(INoteToContactDao dao) : base(dao)
		{
		}

		protected override Expression<Func<NoteToContact, NoteToContactSyncHeader>> ObjectToSyncHeader =>
			e => new NoteToContactSyncHeader { Id = e.Id, ContactId = e.ContactId, NoteId = e.NoteId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs NoteId with ProjectId.
	/// </summary>
	public class NoteToProjectSyncHeaderService : ObjectSyncHeaderService<NoteToProject, NoteToProjectSyncHeader>, INoteToProjectSyncHeaderService
	{
		public NoteToProjectSyncHeaderService(INoteToProjectDao dao) : base(dao)
		{
		}

		protected override Expression<Func<NoteToProject, NoteToProjectSyncHeader>> ObjectToSyncHeader =>
			e => new NoteToProjectSyncHeader { Id = e.Id, ProjectId = e.ProjectId, NoteId = e.NoteId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// The header adds the type's Name to the id, flag and time.
	/// </summary>
	public class NoteTypeSyncHeaderService : ObjectSyncHeaderService<NoteType, NoteTypeSyncHeader>, INoteTypeSyncHeaderService
	{
		public NoteTypeSyncHeaderService(INoteTypeDao dao) : base(dao)
		{
		}

		protected override Expression<Func<NoteType, NoteTypeSyncHeader>> ObjectToSyncHeader =>
			e => new NoteTypeSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Like notes, only the id, removal flag and time are projected.
	/// </summary>
	public class OpportunitySyncHeaderService : ObjectSyncHeaderService<Opportunity, OpportunitySyncHeader>, IOpportunitySyncHeaderService
	{
		public OpportunitySyncHeaderService(IOpportunityDao dao) : base(dao)
		{
		}

		protected override Expression<Func<Opportunity, OpportunitySyncHeader>> ObjectToSyncHeader =>
			e => new OpportunitySyncHeader { Id = e.Id, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class OpportunityStageSyncHeaderService : ObjectSyncHeaderService<OpportunityStage, OpportunityStageSyncHeader>, IOpportunityStageSyncHeaderService
	{
		public OpportunityStageSyncHeaderService(IOpportunityStageDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityStage, OpportunityStageSyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityStageSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs OpportunityId with CompanyId.
	/// </summary>
	public class OpportunityToCompanySyncHeaderService : ObjectSyncHeaderService<OpportunityToCompany, OpportunityToCompanySyncHeader>, IOpportunityToCompanySyncHeaderService
	{
		public OpportunityToCompanySyncHeaderService(IOpportunityToCompanyDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityToCompany, OpportunityToCompanySyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityToCompanySyncHeader { Id = e.Id, CompanyId = e.CompanyId, OpportunityId = e.OpportunityId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class OpportunityToContactSyncHeaderService : ObjectSyncHeaderService<OpportunityToContact, OpportunityToContactSyncHeader>, IOpportunityToContactSyncHeaderService
	{
		public OpportunityToContactSyncHeaderService(IOpportunityToContactDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityToContact, OpportunityToContactSyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityToContactSyncHeader { Id = e.Id, ContactId = e.ContactId, OpportunityId = e.OpportunityId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs OpportunityId with NoteId.
	/// </summary>
	public class OpportunityToNoteSyncHeaderService : ObjectSyncHeaderService<OpportunityToNote, OpportunityToNoteSyncHeader>, IOpportunityToNoteSyncHeaderService
	{
		public OpportunityToNoteSyncHeaderService(IOpportunityToNoteDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityToNote, OpportunityToNoteSyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityToNoteSyncHeader { Id = e.Id, NoteId = e.NoteId, OpportunityId = e.OpportunityId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class OpportunityToProjectSyncHeaderService : ObjectSyncHeaderService<OpportunityToProject, OpportunityToProjectSyncHeader>, IOpportunityToProjectSyncHeaderService
	{
		public OpportunityToProjectSyncHeaderService(IOpportunityToProjectDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityToProject, OpportunityToProjectSyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityToProjectSyncHeader { Id = e.Id, OpportunityId = e.OpportunityId, ProjectId = e.ProjectId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs OpportunityId with TaskId.
	/// </summary>
	public class OpportunityToTaskSyncHeaderService : ObjectSyncHeaderService<OpportunityToTask, OpportunityToTaskSyncHeader>, IOpportunityToTaskSyncHeaderService
	{
		public OpportunityToTaskSyncHeaderService(IOpportunityToTaskDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityToTask, OpportunityToTaskSyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityToTaskSyncHeader { Id = e.Id, OpportunityId = e.OpportunityId, TaskId = e.TaskId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class OpportunityTypeSyncHeaderService : ObjectSyncHeaderService<OpportunityType, OpportunityTypeSyncHeader>, IOpportunityTypeSyncHeaderService
	{
		public OpportunityTypeSyncHeaderService(IOpportunityTypeDao dao) : base(dao)
		{
		}

		protected override Expression<Func<OpportunityType, OpportunityTypeSyncHeader>> ObjectToSyncHeader =>
			e => new OpportunityTypeSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class ProjectTypeSyncHeaderService : ObjectSyncHeaderService<ProjectType, ProjectTypeSyncHeader>, IProjectTypeSyncHeaderService
	{
		public ProjectTypeSyncHeaderService(IProjectTypeDao dao) : base(dao)
		{
		}

		protected override Expression<Func<ProjectType, ProjectTypeSyncHeader>> ObjectToSyncHeader =>
			e => new ProjectTypeSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Only the id, removal flag and time are projected.
	/// </summary>
	public class TaskSyncHeaderService : ObjectSyncHeaderService<Task, TaskSyncHeader>, ITaskSyncHeaderService
	{
		public TaskSyncHeaderService(ITaskDao dao) : base(dao)
		{
		}

		protected override Expression<Func<Task, TaskSyncHeader>> ObjectToSyncHeader =>
			e => new TaskSyncHeader { Id = e.Id, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class TaskPrioritySyncHeaderService : ObjectSyncHeaderService<TaskPriority, TaskPrioritySyncHeader>, ITaskPrioritySyncHeaderService
	{
		public TaskPrioritySyncHeaderService(ITaskPriorityDao dao) : base(dao)
		{
		}

		protected override Expression<Func<TaskPriority, TaskPrioritySyncHeader>> ObjectToSyncHeader =>
			e => new TaskPrioritySyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class TaskStatusSyncHeaderService : ObjectSyncHeaderService<TaskStatus, TaskStatusSyncHeader>, ITaskStatusSyncHeaderService
	{
		public TaskStatusSyncHeaderService(ITaskStatusDao dao) : base(dao)
		{
		}

		protected override Expression<Func<TaskStatus, TaskStatusSyncHeader>> ObjectToSyncHeader =>
			e => new TaskStatusSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs TaskId with CompanyId.
	/// </summary>
	public class TaskToCompanySyncHeaderService : ObjectSyncHeaderService<TaskToCompany, TaskToCompanySyncHeader>, ITaskToCompanySyncHeaderService
	{
		public TaskToCompanySyncHeaderService(ITaskToCompanyDao dao) : base(dao)
		{
		}

		protected override Expression<Func<TaskToCompany, TaskToCompanySyncHeader>> ObjectToSyncHeader =>
			e => new TaskToCompanySyncHeader { Id = e.Id, CompanyId = e.CompanyId, TaskId = e.TaskId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class TaskToContactSyncHeaderService : ObjectSyncHeaderService<TaskToContact, TaskToContactSyncHeader>, ITaskToContactSyncHeaderService
	{
		public TaskToContactSyncHeaderService(ITaskToContactDao dao) : base(dao)
		{
		}

		protected override Expression<Func<TaskToContact, TaskToContactSyncHeader>> ObjectToSyncHeader =>
			e => new TaskToContactSyncHeader { Id = e.Id, ContactId = e.ContactId, TaskId = e.TaskId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs TaskId with ProjectId.
	/// </summary>
	public class TaskToProjectSyncHeaderService : ObjectSyncHeaderService<TaskToProject, TaskToProjectSyncHeader>, ITaskToProjectSyncHeaderService
	{
		public TaskToProjectSyncHeaderService(ITaskToProjectDao dao) : base(dao)
		{
		}

		protected override Expression<Func<TaskToProject, TaskToProjectSyncHeader>> ObjectToSyncHeader =>
			e => new TaskToProjectSyncHeader { Id = e.Id, ProjectId = e.ProjectId, TaskId = e.TaskId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// The header and interface come from the Entity namespace, and the DAO is the generic
	/// IObjectDao&lt;ProjectStatus&gt; rather than a kind-specific interface.
	/// </summary>
	public class ProjectStatusSyncHeaderService : ObjectSyncHeaderService<ProjectStatus, Entity.ProjectStatusSyncHeader>, Entity.IProjectStatusSyncHeaderService
	{
		public ProjectStatusSyncHeaderService(IObjectDao<ProjectStatus> dao) : base(dao)
		{
		}

		protected override Expression<Func<ProjectStatus, Entity.ProjectStatusSyncHeader>> ObjectToSyncHeader =>
			e => new Entity.ProjectStatusSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Built like the project status service: Entity-namespace header and interface, with the
	/// generic DAO for ProjectPriority.
	/// </summary>
	public class ProjectPrioritySyncHeaderService : ObjectSyncHeaderService<ProjectPriority, Entity.ProjectPrioritySyncHeader>, Entity.IProjectPrioritySyncHeaderService
	{
		public ProjectPrioritySyncHeaderService(IObjectDao<ProjectPriority> dao) : base(dao)
		{
		}

		protected override Expression<Func<ProjectPriority, Entity.ProjectPrioritySyncHeader>> ObjectToSyncHeader =>
			e => new Entity.ProjectPrioritySyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class TaskTypeSyncHeaderService : ObjectSyncHeaderService<TaskType, TaskTypeSyncHeader>, ITaskTypeSyncHeaderService
	{
		public TaskTypeSyncHeaderService(ITaskTypeDao dao) : base(dao)
		{
		}

		protected override Expression<Func<TaskType, TaskTypeSyncHeader>> ObjectToSyncHeader =>
			e => new TaskTypeSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class TaxSyncHeaderService : ObjectSyncHeaderService<Tax, TaxSyncHeader>, ITaxSyncHeaderService
	{
		public TaxSyncHeaderService(ITaxDao dao) : base(dao)
		{
		}

		protected override Expression<Func<Tax, TaxSyncHeader>> ObjectToSyncHeader =>
			e => new TaxSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// The header adds WaybillNumber to the id, flag and time.
	/// </summary>
	public class WaybillSyncHeaderService : ObjectSyncHeaderService<Waybill, WaybillSyncHeader>, IWaybillSyncHeaderService
	{
		public WaybillSyncHeaderService(IWaybillDao dao) : base(dao)
		{
		}

		protected override Expression<Func<Waybill, WaybillSyncHeader>> ObjectToSyncHeader =>
			e => new WaybillSyncHeader { Id = e.Id, WaybillNumber = e.WaybillNumber, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Only the id, removal flag and time are projected.
	/// </summary>
	public class WaybillDiscountSyncHeaderService : ObjectSyncHeaderService<WaybillDiscount, WaybillDiscountSyncHeader>, IWaybillDiscountSyncHeaderService
	{
		public WaybillDiscountSyncHeaderService(IWaybillDiscountDao dao) : base(dao)
		{
		}

		protected override Expression<Func<WaybillDiscount, WaybillDiscountSyncHeader>> ObjectToSyncHeader =>
			e => new WaybillDiscountSyncHeader { Id = e.Id, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class WaybillPackageTypeSyncHeaderService : ObjectSyncHeaderService<WaybillPackageType, WaybillPackageTypeSyncHeader>, IWaybillPackageTypeSyncHeaderService
	{
		public WaybillPackageTypeSyncHeaderService(IWaybillPackageTypeDao dao) : base(dao)
		{
		}

		protected override Expression<Func<WaybillPackageType, WaybillPackageTypeSyncHeader>> ObjectToSyncHeader =>
			e => new WaybillPackageTypeSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class WaybillServiceTypeSyncHeaderService : ObjectSyncHeaderService<WaybillServiceType, WaybillServiceTypeSyncHeader>, IWaybillServiceTypeSyncHeaderService
	{
		public WaybillServiceTypeSyncHeaderService(IWaybillServiceTypeDao dao) : base(dao)
		{
		}

		protected override Expression<Func<WaybillServiceType, WaybillServiceTypeSyncHeader>> ObjectToSyncHeader =>
			e => new WaybillServiceTypeSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	public class WaybillStatusSyncHeaderService : ObjectSyncHeaderService<WaybillStatus, WaybillStatusSyncHeader>, IWaybillStatusSyncHeaderService
	{
		public WaybillStatusSyncHeaderService(IWaybillStatusDao dao) : base(dao)
		{
		}

		protected override Expression<Func<WaybillStatus, WaybillStatusSyncHeader>> ObjectToSyncHeader =>
			e => new WaybillStatusSyncHeader { Id = e.Id, Name = e.Name, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs WaybillId with CompanyId.
	/// </summary>
	public class WaybillToCompanySyncHeaderService : ObjectSyncHeaderService<WaybillToCompany, WaybillToCompanySyncHeader>, IWaybillToCompanySyncHeaderService
	{
		public WaybillToCompanySyncHeaderService(IWaybillToCompanyDao dao) : base(dao)
		{
		}

		protected override Expression<Func<WaybillToCompany, WaybillToCompanySyncHeader>> ObjectToSyncHeader =>
			e => new WaybillToCompanySyncHeader { Id = e.Id, CompanyId = e.CompanyId, WaybillId = e.WaybillId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}

	/// <summary>
	/// Pairs WaybillId with ContactId.
	/// </summary>
	public class WaybillToContactSyncHeaderService : ObjectSyncHeaderService<WaybillToContact, WaybillToContactSyncHeader>, IWaybillToContactSyncHeaderService
	{
		public WaybillToContactSyncHeaderService(IWaybillToContactDao dao) : base(dao)
		{
		}

		protected override Expression<Func<WaybillToContact, WaybillToContactSyncHeader>> ObjectToSyncHeader =>
			e => new WaybillToContactSyncHeader { Id = e.Id, ContactId = e.ContactId, WaybillId = e.WaybillId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };
	}
}
