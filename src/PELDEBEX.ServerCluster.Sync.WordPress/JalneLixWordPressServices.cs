// The local-copy services of the site records (IJalneLixWordPress{X}Service), which no file of the first
// commit holds: each keeps its kind's cache table through its DAO and projects a row onto the kind's sync
// header (the site id, the cache time, removal and the header's own columns).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>Local copies of site Calendar records.</summary>
	public class JalneLixWordPressCalendarService : JalneLixWordPressObjectService<JalneLixWordPressCalendar, WordPressCalendar, WordPressCalendarSyncHeader>, IJalneLixWordPressCalendarService
	{
		/// <summary>
		/// Passes the Calendar DAO to the generic base along with a newly built DateTimeSystem.
		/// Each service instance gets its own DateTimeSystem and shares none.
		/// </summary>
		public JalneLixWordPressCalendarService(IJalneLixWordPressCalendarDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Returned as an expression tree, not a compiled delegate, so a LINQ provider can turn it
		/// into a column projection; it only reads properties. Id comes from ExternalId, not a
		/// local key, and LastUpdate comes from ModifiedOn. Subject, StartTime and EndTime are
		/// copied unchanged.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCalendar, WordPressCalendarSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCalendarSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Subject = e.Subject, StartTime = e.StartTime, EndTime = e.EndTime };
	}

	/// <summary>Local copies of site CalendarToCompany records.</summary>
	public class JalneLixWordPressCalendarToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressCalendarToCompany, WordPressCalendarToCompany, WordPressCalendarToCompanySyncHeader>, IJalneLixWordPressCalendarToCompanyService
	{
		/// <summary>
		/// Same wiring as the other plain services: the link DAO plus a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressCalendarToCompanyService(IJalneLixWordPressCalendarToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A link row projects to its two ends, CalendarId and CompanyId, next to the three common
		/// fields. Both ids are copied as stored, and the linked rows are not looked up.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCalendarToCompany, WordPressCalendarToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCalendarToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, CalendarId = e.CalendarId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site CalendarToContact records.</summary>
	public class JalneLixWordPressCalendarToContactService : JalneLixWordPressObjectService<JalneLixWordPressCalendarToContact, WordPressCalendarToContact, WordPressCalendarToContactSyncHeader>, IJalneLixWordPressCalendarToContactService
	{
		/// <summary>
		/// Callers supply only the DAO; the DateTimeSystem is created inside this constructor.
		/// </summary>
		public JalneLixWordPressCalendarToContactService(IJalneLixWordPressCalendarToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects CalendarId and ContactId. The projection filters nothing itself, and IsRemoved
		/// is copied straight from the row.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCalendarToContact, WordPressCalendarToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCalendarToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, CalendarId = e.CalendarId, ContactId = e.ContactId };
	}

	/// <summary>Local copies of site CalendarToProject records.</summary>
	public class JalneLixWordPressCalendarToProjectService : JalneLixWordPressObjectService<JalneLixWordPressCalendarToProject, WordPressCalendarToProject, WordPressCalendarToProjectSyncHeader>, IJalneLixWordPressCalendarToProjectService
	{
		/// <summary>
		/// The calendar-to-project link DAO goes to the base with its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressCalendarToProjectService(IJalneLixWordPressCalendarToProjectDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies CalendarId and ProjectId, so the header names both ends of the link without
		/// loading either record.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCalendarToProject, WordPressCalendarToProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCalendarToProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, CalendarId = e.CalendarId, ProjectId = e.ProjectId };
	}

	/// <summary>Local copies of site Category records.</summary>
	public class JalneLixWordPressCategoryService : JalneLixWordPressObjectService<JalneLixWordPressCategory, WordPressCategory, WordPressCategorySyncHeader>, IJalneLixWordPressCategoryService
	{
		/// <summary>
		/// Category service wiring: the DAO plus a new DateTimeSystem, handed to the generic base.
		/// </summary>
		public JalneLixWordPressCategoryService(IJalneLixWordPressCategoryDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Category headers carry Path and an OwnerId read from the UserId column. The names differ
		/// on the two sides, so a rename on either side must keep this pairing.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCategory, WordPressCategorySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCategorySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Path = e.Path, OwnerId = e.UserId };
	}

	/// <summary>Local copies of site CompanyCustomField records.</summary>
	public class JalneLixWordPressCompanyCustomFieldService : JalneLixWordPressCustomFieldObjectService<JalneLixWordPressCompanyCustomField, WordPressCompanyCustomFieldSyncHeader>, IJalneLixWordPressCompanyCustomFieldService
	{
		/// <summary>
		/// Custom-field services call a base constructor that takes only the DAO. No DateTimeSystem
		/// is passed here, unlike the services built on JalneLixWordPressObjectService.
		/// </summary>
		public JalneLixWordPressCompanyCustomFieldService(IJalneLixWordPressCompanyCustomFieldDao dao) : base(dao)
		{
		}

		/// <summary>
		/// FieldName on the entity becomes Name on the header. Every custom-field service in this
		/// file makes the same rename.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCompanyCustomField, WordPressCompanyCustomFieldSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCompanyCustomFieldSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.FieldName };
	}

	/// <summary>Local copies of site Company records.</summary>
	public class JalneLixWordPressCompanyService : JalneLixWordPressObjectWithExtensionService<JalneLixWordPressCompany, WordPressCompany, WordPressCompanySyncHeader>, IJalneLixWordPressCompanyService
	{
		/// <summary>
		/// Gets the Company custom-field service next to the DAO and passes both to
		/// JalneLixWordPressObjectWithExtensionService. The custom-field service handed in must be
		/// the Company one, matching the entity kind.
		/// </summary>
		public JalneLixWordPressCompanyService(IJalneLixWordPressCompanyDao dao, IJalneLixWordPressCompanyCustomFieldService customFieldService) : base(dao, customFieldService)
		{
		}

		/// <summary>
		/// EmailAddresses is copied as a single value, and OwnerId is read from UserId, the same
		/// pairing the Contact header uses.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCompany, WordPressCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, EmailAddresses = e.EmailAddresses, OwnerId = e.UserId };
	}

	/// <summary>Local copies of site CompanyToCategory records.</summary>
	public class JalneLixWordPressCompanyToCategoryService : JalneLixWordPressObjectService<JalneLixWordPressCompanyToCategory, WordPressCompanyToCategory, WordPressCompanyToCategorySyncHeader>, IJalneLixWordPressCompanyToCategoryService
	{
		/// <summary>
		/// Plain wiring for the company-to-category link: DAO plus a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressCompanyToCategoryService(IJalneLixWordPressCompanyToCategoryDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects the link's two ends. For example, a row linking company 5 to category 2 gives
		/// CompanyId 5 and CategoryId 2, with Id taken from its ExternalId.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCompanyToCategory, WordPressCompanyToCategorySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCompanyToCategorySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, CompanyId = e.CompanyId, CategoryId = e.CategoryId };
	}

	/// <summary>Local copies of site CompanyToProject records.</summary>
	public class JalneLixWordPressCompanyToProjectService : JalneLixWordPressObjectService<JalneLixWordPressCompanyToProject, WordPressCompanyToProject, WordPressCompanyToProjectSyncHeader>, IJalneLixWordPressCompanyToProjectService
	{
		/// <summary>
		/// Company-to-project link service, wired through the generic base with its own
		/// DateTimeSystem.
		/// </summary>
		public JalneLixWordPressCompanyToProjectService(IJalneLixWordPressCompanyToProjectDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// CompanyId and ProjectId are copied unchanged beside Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCompanyToProject, WordPressCompanyToProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCompanyToProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, CompanyId = e.CompanyId, ProjectId = e.ProjectId };
	}

	/// <summary>Local copies of site ContactCustomField records.</summary>
	public class JalneLixWordPressContactCustomFieldService : JalneLixWordPressCustomFieldObjectService<JalneLixWordPressContactCustomField, WordPressContactCustomFieldSyncHeader>, IJalneLixWordPressContactCustomFieldService
	{
		/// <summary>
		/// Like the other custom-field services, it hands only the DAO to the custom-field base.
		/// </summary>
		public JalneLixWordPressContactCustomFieldService(IJalneLixWordPressContactCustomFieldDao dao) : base(dao)
		{
		}

		/// <summary>
		/// The Contact custom-field header exposes the field's name as Name, read from FieldName.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressContactCustomField, WordPressContactCustomFieldSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressContactCustomFieldSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.FieldName };
	}

	/// <summary>Local copies of site Contact records.</summary>
	public class JalneLixWordPressContactService : JalneLixWordPressObjectWithExtensionService<JalneLixWordPressContact, WordPressContact, WordPressContactSyncHeader>, IJalneLixWordPressContactService
	{
		/// <summary>
		/// The Contact service is paired with the Contact custom-field service, and both go to the
		/// extension base.
		/// </summary>
		public JalneLixWordPressContactService(IJalneLixWordPressContactDao dao, IJalneLixWordPressContactCustomFieldService customFieldService) : base(dao, customFieldService)
		{
		}

		/// <summary>
		/// Same columns as the Company header: EmailAddresses copied, and OwnerId taken from
		/// UserId.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressContact, WordPressContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, EmailAddresses = e.EmailAddresses, OwnerId = e.UserId };
	}

	/// <summary>Local copies of site ContactToCategory records.</summary>
	public class JalneLixWordPressContactToCategoryService : JalneLixWordPressObjectService<JalneLixWordPressContactToCategory, WordPressContactToCategory, WordPressContactToCategorySyncHeader>, IJalneLixWordPressContactToCategoryService
	{
		/// <summary>
		/// Contact-to-category link DAO plus a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressContactToCategoryService(IJalneLixWordPressContactToCategoryDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The header holds ContactId and CategoryId, the two ids the link row stores.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressContactToCategory, WordPressContactToCategorySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressContactToCategorySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, ContactId = e.ContactId, CategoryId = e.CategoryId };
	}

	/// <summary>Local copies of site ContactToCompany records.</summary>
	public class JalneLixWordPressContactToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressContactToCompany, WordPressContactToCompany, WordPressContactToCompanySyncHeader>, IJalneLixWordPressContactToCompanyService
	{
		/// <summary>
		/// Wires the contact-to-company link service through the generic base.
		/// </summary>
		public JalneLixWordPressContactToCompanyService(IJalneLixWordPressContactToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// ContactId and CompanyId are copied. The order of the two ends in the header follows the
		/// type's name, contact first.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressContactToCompany, WordPressContactToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressContactToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, ContactId = e.ContactId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site ContactToProject records.</summary>
	public class JalneLixWordPressContactToProjectService : JalneLixWordPressObjectService<JalneLixWordPressContactToProject, WordPressContactToProject, WordPressContactToProjectSyncHeader>, IJalneLixWordPressContactToProjectService
	{
		/// <summary>
		/// Contact-to-project link DAO, handed over with a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressContactToProjectService(IJalneLixWordPressContactToProjectDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects ContactId and ProjectId next to the common Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressContactToProject, WordPressContactToProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressContactToProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, ContactId = e.ContactId, ProjectId = e.ProjectId };
	}

	/// <summary>Local copies of site Currency records.</summary>
	public class JalneLixWordPressCurrencyService : JalneLixWordPressObjectService<JalneLixWordPressCurrency, WordPressCurrency, WordPressCurrencySyncHeader>, IJalneLixWordPressCurrencyService
	{
		/// <summary>
		/// Currency service wiring: the DAO plus its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressCurrencyService(IJalneLixWordPressCurrencyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A currency header carries its Code in addition to the three common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressCurrency, WordPressCurrencySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressCurrencySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Code = e.Code };
	}

	/// <summary>Local copies of site Invoice (and estimate) records.</summary>
	public class JalneLixWordPressInvoiceService : JalneLixWordPressObjectService<JalneLixWordPressInvoice, WordPressInvoice, WordPressInvoiceSyncHeader>, IJalneLixWordPressInvoiceService
	{
		/// <summary>
		/// Invoice service wiring: the invoice DAO plus a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressInvoiceService(IJalneLixWordPressInvoiceDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Besides the common fields, the header holds InvoiceNumber and WordPressInvoiceType, the
		/// same type column that GetInvoicePayments in the payment service filters on.
		/// LoadAllHeader, just below, reduces the payments to their distinct InvoiceId values and
		/// passes that list to the inherited overload. For example, payments on invoices 7, 7 and 9
		/// produce a list holding 7 and 9 once each.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoice, WordPressInvoiceSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoiceSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, InvoiceNumber = e.InvoiceNumber, WordPressInvoiceType = e.WordPressInvoiceType };

		/// <summary>The headers of the invoices that the given payments belong to.</summary>
		public IDictionary<long, WordPressInvoiceSyncHeader> LoadAllHeader(IQueryable<JalneLixWordPressInvoicePayment> invoicePayments) =>
			LoadAllHeader(invoicePayments.Select(p => p.InvoiceId).Distinct().ToList());
	}

	/// <summary>Local copies of site invoice payment records.</summary>
	public class JalneLixWordPressInvoicePaymentService : JalneLixWordPressObjectService<JalneLixWordPressInvoicePayment, WordPressInvoicePayment, WordPressInvoicePaymentHeader>, IJalneLixWordPressInvoicePaymentService
	{
		/// <summary>
		/// Invoice payment service: the payment DAO plus a fresh DateTimeSystem, handed to the
		/// generic base.
		/// </summary>
		public JalneLixWordPressInvoicePaymentService(IJalneLixWordPressInvoicePaymentDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The payment header type has only the three common fields, so nothing beyond Id,
		/// LastUpdate and IsRemoved is projected.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoicePayment, WordPressInvoicePaymentHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoicePaymentHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved };

		/// <summary>The payments changed since a time (read at once: the caller reads them after this call's session).</summary>
		[Transaction(ReadOnly = true)]
		public IQueryable<JalneLixWordPressInvoicePayment> GetInvoiceId(DateTime lastSync) =>
			m_objectDao.GetQuery<JalneLixWordPressInvoicePayment>().Where(p => p.ModifiedOn >= lastSync).ToList().AsQueryable();

		/// <summary>
		/// Runs in a read-only transaction. It keeps the rows whose InvoiceId and
		/// WordPressInvoiceType both match and whose IsRemoved is false. ToList runs the query
		/// before Select, so p.Entity is read from loaded objects and is not translated into the
		/// query. No match gives an empty list. GetInvoiceId, above, differs: it keeps every row
		/// whose ModifiedOn is at or after lastSync, removed rows included, and returns them
		/// already loaded.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IList<WordPressInvoicePayment> GetInvoicePayments(WordPressInvoiceType wordPressInvoiceType, long invoiceId) =>
			m_objectDao.GetQuery<JalneLixWordPressInvoicePayment>().Where(p => p.InvoiceId == invoiceId && p.WordPressInvoiceType == wordPressInvoiceType && !p.IsRemoved)
				.ToList().Select(p => p.Entity).ToList();
	}

	/// <summary>Local copies of site InvoiceDiscount records.</summary>
	public class JalneLixWordPressInvoiceDiscountService : JalneLixWordPressObjectService<JalneLixWordPressInvoiceDiscount, WordPressInvoiceDiscount, WordPressInvoiceDiscountSyncHeader>, IJalneLixWordPressInvoiceDiscountService
	{
		/// <summary>
		/// Invoice discount service, wired through the generic base with its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressInvoiceDiscountService(IJalneLixWordPressInvoiceDiscountDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Named lookup kind: Name is copied beside the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoiceDiscount, WordPressInvoiceDiscountSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoiceDiscountSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site InvoicePaymentMethod records.</summary>
	public class JalneLixWordPressInvoicePaymentMethodService : JalneLixWordPressObjectService<JalneLixWordPressInvoicePaymentMethod, WordPressInvoicePaymentMethod, WordPressInvoicePaymentMethodSyncHeader>, IJalneLixWordPressInvoicePaymentMethodService
	{
		/// <summary>
		/// Payment-method service: the DAO and a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressInvoicePaymentMethodService(IJalneLixWordPressInvoicePaymentMethodDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects Name only, besides Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoicePaymentMethod, WordPressInvoicePaymentMethodSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoicePaymentMethodSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site InvoiceStatus records.</summary>
	public class JalneLixWordPressInvoiceStatusService : JalneLixWordPressObjectService<JalneLixWordPressInvoiceStatus, WordPressInvoiceStatus, WordPressInvoiceStatusSyncHeader>, IJalneLixWordPressInvoiceStatusService
	{
		/// <summary>
		/// Invoice status service wiring, the same as for the other named lookups.
		/// </summary>
		public JalneLixWordPressInvoiceStatusService(IJalneLixWordPressInvoiceStatusDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A status header is identified by Id and shown by Name.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoiceStatus, WordPressInvoiceStatusSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoiceStatusSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site InvoiceTerm records.</summary>
	public class JalneLixWordPressInvoiceTermService : JalneLixWordPressObjectService<JalneLixWordPressInvoiceTerm, WordPressInvoiceTerm, WordPressInvoiceTermSyncHeader>, IJalneLixWordPressInvoiceTermService
	{
		/// <summary>
		/// Invoice term service: the DAO plus its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressInvoiceTermService(IJalneLixWordPressInvoiceTermDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the term's Name into the header.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoiceTerm, WordPressInvoiceTermSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoiceTermSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site InvoiceToCompany records.</summary>
	public class JalneLixWordPressInvoiceToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressInvoiceToCompany, WordPressInvoiceToCompany, WordPressInvoiceToCompanySyncHeader>, IJalneLixWordPressInvoiceToCompanyService
	{
		/// <summary>
		/// Invoice-to-company link DAO, wired through the generic base.
		/// </summary>
		public JalneLixWordPressInvoiceToCompanyService(IJalneLixWordPressInvoiceToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The header lists CompanyId before InvoiceId, reversed from the type's name, and both are
		/// copied unchanged.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoiceToCompany, WordPressInvoiceToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoiceToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, CompanyId = e.CompanyId, InvoiceId = e.InvoiceId };
	}

	/// <summary>Local copies of site InvoiceToContact records.</summary>
	public class JalneLixWordPressInvoiceToContactService : JalneLixWordPressObjectService<JalneLixWordPressInvoiceToContact, WordPressInvoiceToContact, WordPressInvoiceToContactSyncHeader>, IJalneLixWordPressInvoiceToContactService
	{
		/// <summary>
		/// Invoice-to-contact link service wiring.
		/// </summary>
		public JalneLixWordPressInvoiceToContactService(IJalneLixWordPressInvoiceToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// ContactId and InvoiceId are copied, contact first, as in the invoice-to-company header.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressInvoiceToContact, WordPressInvoiceToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressInvoiceToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, ContactId = e.ContactId, InvoiceId = e.InvoiceId };
	}

	/// <summary>Local copies of site Note records.</summary>
	public class JalneLixWordPressNoteService : JalneLixWordPressObjectService<JalneLixWordPressNote, WordPressNote, WordPressNoteSyncHeader>, IJalneLixWordPressNoteService
	{
		/// <summary>
		/// Note service wiring: the DAO plus a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressNoteService(IJalneLixWordPressNoteDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A note header carries no fields of its own, only Id from ExternalId, LastUpdate from
		/// ModifiedOn, and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressNote, WordPressNoteSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressNoteSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved };
	}

	/// <summary>Local copies of site NoteToCategory records.</summary>
	public class JalneLixWordPressNoteToCategoryService : JalneLixWordPressObjectService<JalneLixWordPressNoteToCategory, WordPressNoteToCategory, WordPressNoteToCategorySyncHeader>, IJalneLixWordPressNoteToCategoryService
	{
		/// <summary>
		/// Note-to-category link DAO, handed over with its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressNoteToCategoryService(IJalneLixWordPressNoteToCategoryDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects NoteId and CategoryId, the two ends of the link.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressNoteToCategory, WordPressNoteToCategorySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressNoteToCategorySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, NoteId = e.NoteId, CategoryId = e.CategoryId };
	}

	/// <summary>Local copies of site NoteToCompany records.</summary>
	public class JalneLixWordPressNoteToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressNoteToCompany, WordPressNoteToCompany, WordPressNoteToCompanySyncHeader>, IJalneLixWordPressNoteToCompanyService
	{
		/// <summary>
		/// Note-to-company link service wiring.
		/// </summary>
		public JalneLixWordPressNoteToCompanyService(IJalneLixWordPressNoteToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// NoteId and CompanyId are copied straight from the row.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressNoteToCompany, WordPressNoteToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressNoteToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, NoteId = e.NoteId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site NoteToContact records.</summary>
	public class JalneLixWordPressNoteToContactService : JalneLixWordPressObjectService<JalneLixWordPressNoteToContact, WordPressNoteToContact, WordPressNoteToContactSyncHeader>, IJalneLixWordPressNoteToContactService
	{
		/// <summary>
		/// Note-to-contact link DAO plus a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressNoteToContactService(IJalneLixWordPressNoteToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The header names the note and the contact by NoteId and ContactId.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressNoteToContact, WordPressNoteToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressNoteToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, NoteId = e.NoteId, ContactId = e.ContactId };
	}

	/// <summary>Local copies of site NoteToProject records.</summary>
	public class JalneLixWordPressNoteToProjectService : JalneLixWordPressObjectService<JalneLixWordPressNoteToProject, WordPressNoteToProject, WordPressNoteToProjectSyncHeader>, IJalneLixWordPressNoteToProjectService
	{
		/// <summary>
		/// Note-to-project link service, wired like the other link kinds.
		/// </summary>
		public JalneLixWordPressNoteToProjectService(IJalneLixWordPressNoteToProjectDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies NoteId and ProjectId next to the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressNoteToProject, WordPressNoteToProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressNoteToProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, NoteId = e.NoteId, ProjectId = e.ProjectId };
	}

	/// <summary>Local copies of site NoteType records.</summary>
	public class JalneLixWordPressNoteTypeService : JalneLixWordPressObjectService<JalneLixWordPressNoteType, WordPressNoteType, WordPressNoteTypeSyncHeader>, IJalneLixWordPressNoteTypeService
	{
		/// <summary>
		/// Note type service: the DAO and a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressNoteTypeService(IJalneLixWordPressNoteTypeDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Named lookup: only Name is added to the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressNoteType, WordPressNoteTypeSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressNoteTypeSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site OpportunityCustomField records.</summary>
	public class JalneLixWordPressOpportunityCustomFieldService : JalneLixWordPressCustomFieldObjectService<JalneLixWordPressOpportunityCustomField, WordPressOpportunityCustomFieldSyncHeader>, IJalneLixWordPressOpportunityCustomFieldService
	{
		/// <summary>
		/// The Opportunity custom-field service passes only its DAO to the custom-field base.
		/// </summary>
		public JalneLixWordPressOpportunityCustomFieldService(IJalneLixWordPressOpportunityCustomFieldDao dao) : base(dao)
		{
		}

		/// <summary>
		/// Reads FieldName into the header's Name, as the other custom-field projections do.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityCustomField, WordPressOpportunityCustomFieldSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityCustomFieldSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.FieldName };
	}

	/// <summary>Local copies of site Opportunity records.</summary>
	public class JalneLixWordPressOpportunityService : JalneLixWordPressObjectWithExtensionService<JalneLixWordPressOpportunity, WordPressOpportunity, WordPressOpportunitySyncHeader>, IJalneLixWordPressOpportunityService
	{
		/// <summary>
		/// Pairs the Opportunity DAO with the Opportunity custom-field service for the extension
		/// base.
		/// </summary>
		public JalneLixWordPressOpportunityService(IJalneLixWordPressOpportunityDao dao, IJalneLixWordPressOpportunityCustomFieldService customFieldService) : base(dao, customFieldService)
		{
		}

		/// <summary>
		/// Unlike the Company and Contact headers, the Opportunity header has no fields of its own
		/// beyond the three common ones.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunity, WordPressOpportunitySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunitySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved };
	}

	/// <summary>Local copies of site OpportunityStage records.</summary>
	public class JalneLixWordPressOpportunityStageService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityStage, WordPressOpportunityStage, WordPressOpportunityStageSyncHeader>, IJalneLixWordPressOpportunityStageService
	{
		/// <summary>
		/// Opportunity stage service wiring through the generic base.
		/// </summary>
		public JalneLixWordPressOpportunityStageService(IJalneLixWordPressOpportunityStageDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A stage header holds its Name beside Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityStage, WordPressOpportunityStageSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityStageSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site OpportunityToCompany records.</summary>
	public class JalneLixWordPressOpportunityToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityToCompany, WordPressOpportunityToCompany, WordPressOpportunityToCompanySyncHeader>, IJalneLixWordPressOpportunityToCompanyService
	{
		/// <summary>
		/// Opportunity-to-company link DAO plus its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressOpportunityToCompanyService(IJalneLixWordPressOpportunityToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects OpportunityId and CompanyId unchanged.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityToCompany, WordPressOpportunityToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, OpportunityId = e.OpportunityId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site OpportunityToContact records.</summary>
	public class JalneLixWordPressOpportunityToContactService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityToContact, WordPressOpportunityToContact, WordPressOpportunityToContactSyncHeader>, IJalneLixWordPressOpportunityToContactService
	{
		/// <summary>
		/// Opportunity-to-contact link service wiring.
		/// </summary>
		public JalneLixWordPressOpportunityToContactService(IJalneLixWordPressOpportunityToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The header carries OpportunityId and ContactId for the two ends.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityToContact, WordPressOpportunityToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, OpportunityId = e.OpportunityId, ContactId = e.ContactId };
	}

	/// <summary>Local copies of site OpportunityToNote records.</summary>
	public class JalneLixWordPressOpportunityToNoteService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityToNote, WordPressOpportunityToNote, WordPressOpportunityToNoteSyncHeader>, IJalneLixWordPressOpportunityToNoteService
	{
		/// <summary>
		/// Opportunity-to-note link DAO, handed over with a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressOpportunityToNoteService(IJalneLixWordPressOpportunityToNoteDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies OpportunityId and NoteId.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityToNote, WordPressOpportunityToNoteSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityToNoteSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, OpportunityId = e.OpportunityId, NoteId = e.NoteId };
	}

	/// <summary>Local copies of site OpportunityToProject records.</summary>
	public class JalneLixWordPressOpportunityToProjectService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityToProject, WordPressOpportunityToProject, WordPressOpportunityToProjectSyncHeader>, IJalneLixWordPressOpportunityToProjectService
	{
		/// <summary>
		/// Opportunity-to-project link service wiring.
		/// </summary>
		public JalneLixWordPressOpportunityToProjectService(IJalneLixWordPressOpportunityToProjectDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// OpportunityId and ProjectId are read straight from the row.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityToProject, WordPressOpportunityToProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityToProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, OpportunityId = e.OpportunityId, ProjectId = e.ProjectId };
	}

	/// <summary>Local copies of site OpportunityToTask records.</summary>
	public class JalneLixWordPressOpportunityToTaskService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityToTask, WordPressOpportunityToTask, WordPressOpportunityToTaskSyncHeader>, IJalneLixWordPressOpportunityToTaskService
	{
		/// <summary>
		/// Opportunity-to-task link DAO plus a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressOpportunityToTaskService(IJalneLixWordPressOpportunityToTaskDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects OpportunityId and TaskId next to the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityToTask, WordPressOpportunityToTaskSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityToTaskSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, OpportunityId = e.OpportunityId, TaskId = e.TaskId };
	}

	/// <summary>Local copies of site OpportunityType records.</summary>
	public class JalneLixWordPressOpportunityTypeService : JalneLixWordPressObjectService<JalneLixWordPressOpportunityType, WordPressOpportunityType, WordPressOpportunityTypeSyncHeader>, IJalneLixWordPressOpportunityTypeService
	{
		/// <summary>
		/// Opportunity type service wiring, the same as for the other named lookups.
		/// </summary>
		public JalneLixWordPressOpportunityTypeService(IJalneLixWordPressOpportunityTypeDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the type's Name into the header.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressOpportunityType, WordPressOpportunityTypeSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressOpportunityTypeSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site Product records.</summary>
	public class JalneLixWordPressProductService : JalneLixWordPressObjectService<JalneLixWordPressProduct, WordPressProduct, WordPressProductSyncHeader>, IJalneLixWordPressProductService
	{
		/// <summary>
		/// Product service: the DAO and its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressProductService(IJalneLixWordPressProductDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A product header carries Title and UnitPrice, both copied unchanged, so a price change
		/// shows up in the header.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProduct, WordPressProductSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProductSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Title = e.Title, UnitPrice = e.UnitPrice };
	}

	/// <summary>Local copies of site ProjectCustomField records.</summary>
	public class JalneLixWordPressProjectCustomFieldService : JalneLixWordPressCustomFieldObjectService<JalneLixWordPressProjectCustomField, WordPressProjectCustomFieldSyncHeader>, IJalneLixWordPressProjectCustomFieldService
	{
		/// <summary>
		/// The Project custom-field service hands only its DAO to the custom-field base.
		/// </summary>
		public JalneLixWordPressProjectCustomFieldService(IJalneLixWordPressProjectCustomFieldDao dao) : base(dao)
		{
		}

		/// <summary>
		/// FieldName becomes Name in the Project custom-field header.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProjectCustomField, WordPressProjectCustomFieldSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProjectCustomFieldSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.FieldName };
	}

	/// <summary>Local copies of site ProjectPriority records.</summary>
	public class JalneLixWordPressProjectPriorityService : JalneLixWordPressObjectService<JalneLixWordPressProjectPriority, WordPressProjectPriority, WordPressProjectPrioritySyncHeader>, IJalneLixWordPressProjectPriorityService
	{
		/// <summary>
		/// Project priority service wiring.
		/// </summary>
		public JalneLixWordPressProjectPriorityService(IJalneLixWordPressProjectPriorityDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Named lookup: Name is added to Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProjectPriority, WordPressProjectPrioritySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProjectPrioritySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site Project records.</summary>
	public class JalneLixWordPressProjectService : JalneLixWordPressObjectWithExtensionService<JalneLixWordPressProject, WordPressProject, WordPressProjectSyncHeader>, IJalneLixWordPressProjectService
	{
		/// <summary>
		/// Pairs the Project DAO with the Project custom-field service for the extension base.
		/// </summary>
		public JalneLixWordPressProjectService(IJalneLixWordPressProjectDao dao, IJalneLixWordPressProjectCustomFieldService customFieldService) : base(dao, customFieldService)
		{
		}

		/// <summary>
		/// The Project header carries TicketId, copied from the row, beside the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProject, WordPressProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TicketId = e.TicketId };
	}

	/// <summary>Local copies of site ProjectStatus records.</summary>
	public class JalneLixWordPressProjectStatusService : JalneLixWordPressObjectService<JalneLixWordPressProjectStatus, WordPressProjectStatus, WordPressProjectStatusSyncHeader>, IJalneLixWordPressProjectStatusService
	{
		/// <summary>
		/// Project status service: the DAO plus a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressProjectStatusService(IJalneLixWordPressProjectStatusDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the status's Name.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProjectStatus, WordPressProjectStatusSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProjectStatusSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site ProjectToCategory records.</summary>
	public class JalneLixWordPressProjectToCategoryService : JalneLixWordPressObjectService<JalneLixWordPressProjectToCategory, WordPressProjectToCategory, WordPressProjectToCategorySyncHeader>, IJalneLixWordPressProjectToCategoryService
	{
		/// <summary>
		/// Project-to-category link DAO, wired through the generic base.
		/// </summary>
		public JalneLixWordPressProjectToCategoryService(IJalneLixWordPressProjectToCategoryDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects ProjectId and CategoryId for the two ends of the link.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProjectToCategory, WordPressProjectToCategorySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProjectToCategorySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, ProjectId = e.ProjectId, CategoryId = e.CategoryId };
	}

	/// <summary>Local copies of site ProjectType records.</summary>
	public class JalneLixWordPressProjectTypeService : JalneLixWordPressObjectService<JalneLixWordPressProjectType, WordPressProjectType, WordPressProjectTypeSyncHeader>, IJalneLixWordPressProjectTypeService
	{
		/// <summary>
		/// Project type service: the DAO and a new DateTimeSystem, the same wiring as the other
		/// plain services.
		/// </summary>
		public JalneLixWordPressProjectTypeService(IJalneLixWordPressProjectTypeDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Reads Name into the header. The entity's own equality, which also uses Name, plays no
		/// part in this projection.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressProjectType, WordPressProjectTypeSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressProjectTypeSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site TaskCustomField records.</summary>
	public class JalneLixWordPressTaskCustomFieldService : JalneLixWordPressCustomFieldObjectService<JalneLixWordPressTaskCustomField, WordPressTaskCustomFieldSyncHeader>, IJalneLixWordPressTaskCustomFieldService
	{
		/// <summary>
		/// The Task custom-field service passes only the DAO to the custom-field base.
		/// </summary>
		public JalneLixWordPressTaskCustomFieldService(IJalneLixWordPressTaskCustomFieldDao dao) : base(dao)
		{
		}

		/// <summary>
		/// Maps FieldName to Name, as in the other four custom-field services.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskCustomField, WordPressTaskCustomFieldSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskCustomFieldSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.FieldName };
	}

	/// <summary>Local copies of site TaskPriority records.</summary>
	public class JalneLixWordPressTaskPriorityService : JalneLixWordPressObjectService<JalneLixWordPressTaskPriority, WordPressTaskPriority, WordPressTaskPrioritySyncHeader>, IJalneLixWordPressTaskPriorityService
	{
		/// <summary>
		/// Task priority service wiring.
		/// </summary>
		public JalneLixWordPressTaskPriorityService(IJalneLixWordPressTaskPriorityDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Named lookup: Name beside the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskPriority, WordPressTaskPrioritySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskPrioritySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site Task records.</summary>
	public class JalneLixWordPressTaskService : JalneLixWordPressObjectWithExtensionService<JalneLixWordPressTask, WordPressTask, WordPressTaskSyncHeader>, IJalneLixWordPressTaskService
	{
		/// <summary>
		/// Pairs the Task DAO with the Task custom-field service for the extension base.
		/// </summary>
		public JalneLixWordPressTaskService(IJalneLixWordPressTaskDao dao, IJalneLixWordPressTaskCustomFieldService customFieldService) : base(dao, customFieldService)
		{
		}

		/// <summary>
		/// Copies Subject, StartDate and EndDate. The Calendar header uses StartTime and EndTime
		/// for the same role, so the two kinds are not interchangeable.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTask, WordPressTaskSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Subject = e.Subject, StartDate = e.StartDate, EndDate = e.EndDate };
	}

	/// <summary>Local copies of site TaskStatus records.</summary>
	public class JalneLixWordPressTaskStatusService : JalneLixWordPressObjectService<JalneLixWordPressTaskStatus, WordPressTaskStatus, WordPressTaskStatusSyncHeader>, IJalneLixWordPressTaskStatusService
	{
		/// <summary>
		/// Task status service: the DAO plus its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressTaskStatusService(IJalneLixWordPressTaskStatusDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the status's Name.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskStatus, WordPressTaskStatusSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskStatusSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site TaskToCompany records.</summary>
	public class JalneLixWordPressTaskToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressTaskToCompany, WordPressTaskToCompany, WordPressTaskToCompanySyncHeader>, IJalneLixWordPressTaskToCompanyService
	{
		/// <summary>
		/// Task-to-company link DAO, wired through the generic base.
		/// </summary>
		public JalneLixWordPressTaskToCompanyService(IJalneLixWordPressTaskToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// TaskId and CompanyId are read straight from the row.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskToCompany, WordPressTaskToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TaskId = e.TaskId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site TaskToProject records.</summary>
	public class JalneLixWordPressTaskToProjectService : JalneLixWordPressObjectService<JalneLixWordPressTaskToProject, WordPressTaskToProject, WordPressTaskToProjectSyncHeader>, IJalneLixWordPressTaskToProjectService
	{
		/// <summary>
		/// Task-to-project link service wiring.
		/// </summary>
		public JalneLixWordPressTaskToProjectService(IJalneLixWordPressTaskToProjectDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects TaskId and ProjectId next to Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskToProject, WordPressTaskToProjectSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskToProjectSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TaskId = e.TaskId, ProjectId = e.ProjectId };
	}

	/// <summary>Local copies of site TaskToContact records.</summary>
	public class JalneLixWordPressTaskToContactService : JalneLixWordPressObjectService<JalneLixWordPressTaskToContact, WordPressTaskToContact, WordPressTaskToContactSyncHeader>, IJalneLixWordPressTaskToContactService
	{
		/// <summary>
		/// Task-to-contact link DAO plus a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressTaskToContactService(IJalneLixWordPressTaskToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies TaskId and ContactId for the two ends.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskToContact, WordPressTaskToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TaskId = e.TaskId, ContactId = e.ContactId };
	}

	/// <summary>Local copies of site TaskType records.</summary>
	public class JalneLixWordPressTaskTypeService : JalneLixWordPressObjectService<JalneLixWordPressTaskType, WordPressTaskType, WordPressTaskTypeSyncHeader>, IJalneLixWordPressTaskTypeService
	{
		/// <summary>
		/// Task type service wiring, the same as for the other named lookups.
		/// </summary>
		public JalneLixWordPressTaskTypeService(IJalneLixWordPressTaskTypeDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Adds the type's Name to the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTaskType, WordPressTaskTypeSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaskTypeSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site Tax records.</summary>
	public class JalneLixWordPressTaxService : JalneLixWordPressObjectService<JalneLixWordPressTax, WordPressTax, WordPressTaxSyncHeader>, IJalneLixWordPressTaxService
	{
		/// <summary>
		/// Tax service: the DAO and a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressTaxService(IJalneLixWordPressTaxDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A tax header carries only Name beyond the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTax, WordPressTaxSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTaxSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site TicketCategory records.</summary>
	public class JalneLixWordPressTicketCategoryService : JalneLixWordPressObjectService<JalneLixWordPressTicketCategory, WordPressTicketCategory, WordPressTicketCategorySyncHeader>, IJalneLixWordPressTicketCategoryService
	{
		/// <summary>
		/// Ticket category service wiring.
		/// </summary>
		public JalneLixWordPressTicketCategoryService(IJalneLixWordPressTicketCategoryDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the category's Name.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTicketCategory, WordPressTicketCategorySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTicketCategorySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site Ticket records.</summary>
	public class JalneLixWordPressTicketService : JalneLixWordPressObjectService<JalneLixWordPressTicket, WordPressTicket, WordPressTicketSyncHeader>, IJalneLixWordPressTicketService
	{
		/// <summary>
		/// Ticket service: the DAO plus its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressTicketService(IJalneLixWordPressTicketDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// TicketId is copied beside Id. Id comes from ExternalId, so the header holds two separate
		/// identifiers.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTicket, WordPressTicketSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTicketSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TicketId = e.TicketId };
	}

	/// <summary>Local copies of site TicketStatus records.</summary>
	public class JalneLixWordPressTicketStatusService : JalneLixWordPressObjectService<JalneLixWordPressTicketStatus, WordPressTicketStatus, WordPressTicketStatusSyncHeader>, IJalneLixWordPressTicketStatusService
	{
		/// <summary>
		/// Ticket status service wiring through the generic base.
		/// </summary>
		public JalneLixWordPressTicketStatusService(IJalneLixWordPressTicketStatusDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Named lookup: only Name is added.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTicketStatus, WordPressTicketStatusSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTicketStatusSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site TicketToCompany records.</summary>
	public class JalneLixWordPressTicketToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressTicketToCompany, WordPressTicketToCompany, WordPressTicketToCompanySyncHeader>, IJalneLixWordPressTicketToCompanyService
	{
		/// <summary>
		/// Ticket-to-company link DAO plus a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressTicketToCompanyService(IJalneLixWordPressTicketToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects TicketId and CompanyId for the two ends.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTicketToCompany, WordPressTicketToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTicketToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TicketId = e.TicketId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site TicketToContact records.</summary>
	public class JalneLixWordPressTicketToContactService : JalneLixWordPressObjectService<JalneLixWordPressTicketToContact, WordPressTicketToContact, WordPressTicketToContactSyncHeader>, IJalneLixWordPressTicketToContactService
	{
		/// <summary>
		/// Ticket-to-contact link service wiring.
		/// </summary>
		public JalneLixWordPressTicketToContactService(IJalneLixWordPressTicketToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// TicketId and ContactId are copied unchanged.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressTicketToContact, WordPressTicketToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressTicketToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, TicketId = e.TicketId, ContactId = e.ContactId };
	}

	/// <summary>Local copies of site User records.</summary>
	public class JalneLixWordPressUserService : JalneLixWordPressObjectService<JalneLixWordPressUser, WordPressUser, WordPressUserSyncHeader>, IJalneLixWordPressUserService
	{
		/// <summary>
		/// User service: the DAO and its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressUserService(IJalneLixWordPressUserDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// A user header carries Username in addition to Id, LastUpdate and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressUser, WordPressUserSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressUserSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Username = e.Username };
	}

	/// <summary>Local copies of site WaybillDiscount records.</summary>
	public class JalneLixWordPressWaybillDiscountService : JalneLixWordPressObjectService<JalneLixWordPressWaybillDiscount, WordPressWaybillDiscount, WordPressWaybillDiscountSyncHeader>, IJalneLixWordPressWaybillDiscountService
	{
		/// <summary>
		/// Waybill discount service wiring.
		/// </summary>
		public JalneLixWordPressWaybillDiscountService(IJalneLixWordPressWaybillDiscountDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the discount's Name.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybillDiscount, WordPressWaybillDiscountSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillDiscountSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site WaybillPackageType records.</summary>
	public class JalneLixWordPressWaybillPackageTypeService : JalneLixWordPressObjectService<JalneLixWordPressWaybillPackageType, WordPressWaybillPackageType, WordPressWaybillPackageTypeSyncHeader>, IJalneLixWordPressWaybillPackageTypeService
	{
		/// <summary>
		/// Waybill package type service: the DAO plus a fresh DateTimeSystem.
		/// </summary>
		public JalneLixWordPressWaybillPackageTypeService(IJalneLixWordPressWaybillPackageTypeDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Named lookup: Name beside the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybillPackageType, WordPressWaybillPackageTypeSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillPackageTypeSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site Waybill records.</summary>
	public class JalneLixWordPressWaybillService : JalneLixWordPressObjectService<JalneLixWordPressWaybill, WordPressWaybill, WordPressWaybillSyncHeader>, IJalneLixWordPressWaybillService
	{
		/// <summary>
		/// Waybill service wiring through the generic base.
		/// </summary>
		public JalneLixWordPressWaybillService(IJalneLixWordPressWaybillDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The waybill header adds WaybillNumber, copied from the row.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybill, WordPressWaybillSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, WaybillNumber = e.WaybillNumber };
	}

	/// <summary>Local copies of site WaybillServiceType records.</summary>
	public class JalneLixWordPressWaybillServiceTypeService : JalneLixWordPressObjectService<JalneLixWordPressWaybillServiceType, WordPressWaybillServiceType, WordPressWaybillServiceTypeSyncHeader>, IJalneLixWordPressWaybillServiceTypeService
	{
		/// <summary>
		/// Waybill service type service: the DAO and a new DateTimeSystem.
		/// </summary>
		public JalneLixWordPressWaybillServiceTypeService(IJalneLixWordPressWaybillServiceTypeDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Copies the service type's Name.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybillServiceType, WordPressWaybillServiceTypeSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillServiceTypeSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site WaybillStatus records.</summary>
	public class JalneLixWordPressWaybillStatusService : JalneLixWordPressObjectService<JalneLixWordPressWaybillStatus, WordPressWaybillStatus, WordPressWaybillStatusSyncHeader>, IJalneLixWordPressWaybillStatusService
	{
		/// <summary>
		/// Waybill status service wiring.
		/// </summary>
		public JalneLixWordPressWaybillStatusService(IJalneLixWordPressWaybillStatusDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Adds the status's Name to the common fields.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybillStatus, WordPressWaybillStatusSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillStatusSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, Name = e.Name };
	}

	/// <summary>Local copies of site WaybillToCompany records.</summary>
	public class JalneLixWordPressWaybillToCompanyService : JalneLixWordPressObjectService<JalneLixWordPressWaybillToCompany, WordPressWaybillToCompany, WordPressWaybillToCompanySyncHeader>, IJalneLixWordPressWaybillToCompanyService
	{
		/// <summary>
		/// Waybill-to-company link DAO plus its own DateTimeSystem.
		/// </summary>
		public JalneLixWordPressWaybillToCompanyService(IJalneLixWordPressWaybillToCompanyDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// Projects WaybillId and CompanyId unchanged.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybillToCompany, WordPressWaybillToCompanySyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillToCompanySyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, WaybillId = e.WaybillId, CompanyId = e.CompanyId };
	}

	/// <summary>Local copies of site WaybillToContact records.</summary>
	public class JalneLixWordPressWaybillToContactService : JalneLixWordPressObjectService<JalneLixWordPressWaybillToContact, WordPressWaybillToContact, WordPressWaybillToContactSyncHeader>, IJalneLixWordPressWaybillToContactService
	{
		/// <summary>
		/// Waybill-to-contact link service, wired like the other link kinds.
		/// </summary>
		public JalneLixWordPressWaybillToContactService(IJalneLixWordPressWaybillToContactDao dao) : base(dao, new DateTimeSystem())
		{
		}

		/// <summary>
		/// The header names the waybill and the contact by WaybillId and ContactId, next to Id from
		/// ExternalId, LastUpdate from ModifiedOn, and IsRemoved.
		/// </summary>
		protected override Expression<Func<JalneLixWordPressWaybillToContact, WordPressWaybillToContactSyncHeader>> EntityToSyncHeader() =>
			e => new WordPressWaybillToContactSyncHeader { Id = e.ExternalId, LastUpdate = e.ModifiedOn, IsRemoved = e.IsRemoved, WaybillId = e.WaybillId, ContactId = e.ContactId };
	}
}
