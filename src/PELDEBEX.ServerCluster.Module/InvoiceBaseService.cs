/*
 * Stores invoices and estimates on top of a generic entity service, keeping their links to
 * contacts, companies, opportunities and sharing records in separate mapping tables. Save and
 * Update share one path: check the required fields and number uniqueness, derive balance and
 * status, persist through the base class, reconcile the mapping rows, then sync direct user shares
 * and rebuild the derived sharing map. Get reads those mapping tables back into the entity's
 * ContactId, CompanyId and SharedToUsers fields, while Delete removes the record and then every
 * mapping row that points at it. Change notifications for Invoice or Estimate types are passed on
 * through BufferedEvent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Data.NHibernate;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class InvoiceBaseService
        : EntityService<InvoiceBase, InvoiceBaseListView, InvoiceIndex>, IInvoiceBaseService
    {
        #region Fields

        /// <summary>
        /// Each mapping DAO below holds rows that pair an invoice id with one other entity; the
        /// invoice record itself stores none of these links, so every read, write and delete here
        /// must touch these tables as well.
        /// </summary>
        private readonly IInvoiceToContactDao m_invoiceToContactDao;
        private readonly IInvoiceToCompanyDao m_invoiceToCompanyDao;
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;
        private readonly IEntityRelationDao m_entityRelationDao;
        private readonly IInvoiceStatusDao m_invoiceStatusDao;
        private readonly IInvoiceUtils m_invoiceUtils;
        private readonly IOpportunityToInvoiceDao m_opportunityToInvoiceDao;
        private readonly ITaskToInvoiceDao m_taskToInvoiceDao;
        private readonly INoteToInvoiceDao m_noteToInvoiceDao;
        private readonly IInvoiceToCalendarDao m_invoiceToCalendarDao;
        private readonly IInvoiceToDocumentDao m_invoiceToDocumentDao;
        private readonly IInvoiceToEmailDao m_invoiceToEmailDao;
        private readonly ISharedEntityDao m_sharedEntityDao;
        private readonly IContactDao m_contactDao;
        private readonly ICompanyDao m_companyDao;
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The first four arguments go to the base service, which provides m_objectDao,
        /// m_queryService and m_dateTime used throughout this class; the rest are kept for the
        /// mapping and sharing work.
        /// </summary>
        public InvoiceBaseService(IInvoiceBaseDao invoiceBaseDao, IIndexDao indexDao, IQueryService queryService,
            IInvoiceToContactDao invoiceToContactDao, IInvoiceToCompanyDao invoiceToCompanyDao,
            IPrincipalSharingMapDao principalSharingMapDao, IEntityRelationDao entityRelationDao,
            IInvoiceStatusDao invoiceStatusDao, IInvoiceUtils invoiceUtils,
            IOpportunityToInvoiceDao opportunityToInvoiceDao, IDateTime dateTime, ISharedEntityDao sharedEntityDao,
            IContactDao contactDao, ICompanyDao companyDao,
            IPrincipalObjectSharingDao principalObjectSharingDao, ITaskToInvoiceDao taskToInvoiceDao,
            IInvoiceToCalendarDao invoiceToCalendarDao, IInvoiceToDocumentDao invoiceToDocumentDao,
            IInvoiceToEmailDao invoiceToEmailDao, INoteToInvoiceDao noteToInvoiceDao)
            : base(invoiceBaseDao, indexDao, queryService, dateTime)
        {
            m_invoiceToContactDao = invoiceToContactDao;
            m_invoiceToCompanyDao = invoiceToCompanyDao;
            m_principalSharingMapDao = principalSharingMapDao;
            m_entityRelationDao = entityRelationDao;
            m_invoiceStatusDao = invoiceStatusDao;
            m_invoiceUtils = invoiceUtils;
            m_opportunityToInvoiceDao = opportunityToInvoiceDao;
            m_sharedEntityDao = sharedEntityDao;
            m_contactDao = contactDao;
            m_companyDao = companyDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
            m_taskToInvoiceDao = taskToInvoiceDao;
            m_noteToInvoiceDao = noteToInvoiceDao;
            m_invoiceToCalendarDao = invoiceToCalendarDao;
            m_invoiceToDocumentDao = invoiceToDocumentDao;
            m_invoiceToEmailDao = invoiceToEmailDao;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the lambda c =&gt; new InvoiceBaseListView(c) as an expression tree rather than a
        /// compiled delegate, so the base service can apply it as a projection. The binding flags
        /// let it find the single-argument constructor even when it is not public; if no such
        /// constructor exists, GetConstructor returns null and Expression.New throws.
        /// </summary>
        protected override Expression<Func<InvoiceBase, InvoiceBaseListView>> EntityToListView()
        {
            var invoice = Expression.Parameter(typeof(InvoiceBase), "c");
            return Expression.Lambda<Func<InvoiceBase, InvoiceBaseListView>>(
                Expression.New(typeof(InvoiceBaseListView).GetConstructor(
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public, null, new[] { typeof(InvoiceBase) }, null),
                    new Expression[] { invoice }), new[] { invoice });
        }

        /// <summary>
        /// Returns null for an unknown id; otherwise the entity is enriched from the mapping tables
        /// before being returned.
        /// </summary>
        public override InvoiceBase Get(Guid id)
        {
            var invoiceBase = base.Get(id);

            if (invoiceBase == null)
            {
                return null;
            }

            // Empty addresses replace nulls so callers can read address fields without null
            // checks.
            if (invoiceBase.BillingAddress == null)
            {
                invoiceBase.BillingAddress = new Property.PostAddress();
            }

            if (invoiceBase.ShippingAddress == null)
            {
                invoiceBase.ShippingAddress = new Property.PostAddress();
            }
            
            // Direct shares are stored with the literal entity type "Invoice" for both invoices
            // and estimates, and the same literal is used by every sharing query in this class.
            invoiceBase.SharedToUsers = m_principalObjectSharingDao.GetQuery()
                .Where(s => s.EntityId == id && s.EntityType == "Invoice")
                .Select(s => s.PrincipalId).ToList();
            
            // Only the first mapping row is read; with no row, FirstOrDefault yields Guid.Empty,
            // which Save and Update treat as "no link".
            invoiceBase.ContactId = m_invoiceToContactDao.GetQuery().Where(s => s.InvoiceId == id).Select(s => s.ContactId).FirstOrDefault();
            invoiceBase.CompanyId = m_invoiceToCompanyDao.GetQuery().Where(s => s.InvoiceId == id).Select(s => s.CompanyId).FirstOrDefault();

            return invoiceBase;
        }

        /// <summary>
        /// Adds a new invoice or estimate. The null checks run before any database work, so a
        /// rejected entity leaves nothing behind; any caller-supplied Status is required but later
        /// replaced by the computed one.
        /// </summary>
        public override InvoiceBase Save(InvoiceBase invoiceBase)
        {
            if (invoiceBase.Term == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The term is required");
            }

            if (invoiceBase.Currency == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The currency is required");
            }


            if (invoiceBase.DisplayCurrency == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The display currency is required");
            }


            if (invoiceBase.Status == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The status is required");
            }

            if (string.IsNullOrWhiteSpace(invoiceBase.InvoiceNumber))
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The invoice number is required");
            }

            // Uniqueness is checked per subtype: an invoice and an estimate may carry the same
            // number, but two invoices may not. Unlike Update, no id is excluded, because a new
            // record has nothing of its own to match.
            if (invoiceBase is Invoice &&
                m_objectDao.GetQuery<Invoice>().Any(i => i.InvoiceNumber == invoiceBase.InvoiceNumber))
            {
                throw new ApplicationException("The invoice number " + invoiceBase.InvoiceNumber + " already exists.");
            }

            if (invoiceBase is Estimate &&
                m_objectDao.GetQuery<Estimate>().Any(i => i.InvoiceNumber == invoiceBase.InvoiceNumber))
            {
                throw new ApplicationException("The estimate number " + invoiceBase.InvoiceNumber +
                                               " already exists.");
            }

            // Balance and status are always recomputed from the entity's contents, so values sent
            // by the client are discarded.
            invoiceBase.Balance = m_invoiceUtils.CalculateBalance(invoiceBase);

            var invoiceStatusId = m_invoiceUtils.CalculateStatus(invoiceBase);
            // GetStatus returns the loaded status entity for the computed id, or null if that id
            // is not in the status table even after a reload.
            invoiceBase.Status = GetStatus(invoiceStatusId);

            // Mapping rows are written after the base save so that they use the id assigned by
            // that save.
            var savedInvoiceBase = base.Save(invoiceBase);

            if (savedInvoiceBase.ContactId != Guid.Empty)
            {
                var invToContact = new InvoiceToContact()
                {
                    ContactId = savedInvoiceBase.ContactId,
                    InvoiceId = savedInvoiceBase.Id
                };
                m_invoiceToContactDao.Save(invToContact);
            }

            if (savedInvoiceBase.CompanyId != Guid.Empty)
            {
                var invCompany = new InvoiceToCompany()
                {
                    CompanyId = savedInvoiceBase.CompanyId,
                    InvoiceId = savedInvoiceBase.Id
                };
                m_invoiceToCompanyDao.Save(invCompany);
            }

            if (savedInvoiceBase.OpportunityId != Guid.Empty)
            {
                var caseInv = new OpportunityToInvoice()
                {
                    OpportunityId = savedInvoiceBase.OpportunityId,
                    InvoiceId = savedInvoiceBase.Id
                };
                m_opportunityToInvoiceDao.Save(caseInv);
            }

            // SaveSharedUser checks that the invoice exists, so it must follow base.Save; a null
            // SharedToUsers throws there. RecreateSharing then rebuilds the derived sharing map
            // from the links just written, which is why it runs last.
            SaveSharedUser(savedInvoiceBase.Id, savedInvoiceBase.SharedToUsers);
            RecreateSharing(savedInvoiceBase.Id, false);
            return savedInvoiceBase;
        }
        
        //cache func
        private Dictionary<Guid, InvoiceStatus> m_invoiceStatusDict;
        private static readonly object m_lockobject = new object();
        /// <summary>
        /// Looks up a status by id, loading the whole status table the first time. A miss triggers
        /// one full reload before the final lookup, so a status added after the cache was built is
        /// still found on its first request; an id that is still absent yields null.
        /// </summary>
        private InvoiceStatus GetStatus(Guid invoiceStatusId)
        {
            InvoiceStatus returnValue;
            lock (m_lockobject)
            {
                if (m_invoiceStatusDict == null)
                {
                    m_invoiceStatusDict = m_invoiceStatusDao.LoadAll().ToDictionary(i => i.Id, i => i);
                }
            }

            bool haveRecord = m_invoiceStatusDict.TryGetValue(invoiceStatusId, out returnValue);
            lock (m_lockobject)
            {
                if (!haveRecord)
                {
                    m_invoiceStatusDict = m_invoiceStatusDao.LoadAll().ToDictionary(i => i.Id, i => i);
                }
            }

            m_invoiceStatusDict.TryGetValue(invoiceStatusId, out returnValue);
            return returnValue;
        }
        /// <summary>
        /// Changes an existing invoice or estimate with the same checks and derivations as Save;
        /// the uniqueness query excludes the record's own id so keeping its current number is
        /// allowed.
        /// </summary>
        public override InvoiceBase Update(InvoiceBase invoiceBase)
        {
            if (invoiceBase == null)
            {
                throw new ArgumentNullException("invoiceBase");
            }

            if (invoiceBase.Term == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The term is required");
            }

            if (invoiceBase.Currency == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The currency is required");
            }


            if (invoiceBase.DisplayCurrency == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The display currency is required");
            }


            if (invoiceBase.Status == null)
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The status is required");
            }

            if (string.IsNullOrWhiteSpace(invoiceBase.InvoiceNumber))
            {
                throw new ArgumentOutOfRangeException("invoiceBase", "The invoice number is required");
            }

            if (invoiceBase is Invoice &&
                m_objectDao.GetQuery<Invoice>().Any(i => i.InvoiceNumber == invoiceBase.InvoiceNumber && i.Id != invoiceBase.Id))
            {
                throw new ApplicationException("The invoice number " + invoiceBase.InvoiceNumber + " already exists.");
            }

            if (invoiceBase is Estimate &&
                m_objectDao.GetQuery<Estimate>().Any(i => i.InvoiceNumber == invoiceBase.InvoiceNumber && i.Id != invoiceBase.Id))
            {
                throw new ApplicationException("The estimate number " + invoiceBase.InvoiceNumber + " already exists.");
            }
            
            invoiceBase.Balance = m_invoiceUtils.CalculateBalance(invoiceBase);

            var invoiceStatusId = m_invoiceUtils.CalculateStatus(invoiceBase);
            invoiceBase.Status = GetStatus(invoiceStatusId);

            var updatedInvoiceBase = base.Update(invoiceBase);

            // SingleOrDefault throws if more than one contact mapping exists for this invoice, so
            // this path assumes at most one contact link per invoice.
            var contactMapping = m_invoiceToContactDao.GetQuery().SingleOrDefault(mapping => mapping.InvoiceId == invoiceBase.Id);
            // Lifted comparison: with mapping contact A and new ContactId B, A's row is deleted
            // and B's is saved; with no mapping and an empty ContactId, null differs from
            // Guid.Empty so the block runs but neither deletes nor saves; with matching ids
            // nothing happens.
            if (contactMapping?.ContactId != invoiceBase.ContactId)
            {
                if (contactMapping != null)
                {
                    m_invoiceToContactDao.Delete(contactMapping);
                }

                if (invoiceBase.ContactId != Guid.Empty)
                {
                    var newInvToContact = new InvoiceToContact()
                    {
                        ContactId = invoiceBase.ContactId,
                        InvoiceId = invoiceBase.Id
                    };
                    m_invoiceToContactDao.Save(newInvToContact);
                }
            }

            // Same reconciliation as for the contact, and the same single-row assumption;
            // opportunity links are not revisited on update.
            var companyMapping = m_invoiceToCompanyDao.GetQuery().SingleOrDefault(mapping => mapping.InvoiceId == invoiceBase.Id);
            if (companyMapping?.CompanyId != invoiceBase.CompanyId)
            {
                if (companyMapping != null)
                {
                    m_invoiceToCompanyDao.Delete(companyMapping);
                }

                if (invoiceBase.CompanyId != Guid.Empty)
                {
                    var newCompany = new InvoiceToCompany()
                    {
                        CompanyId = invoiceBase.CompanyId,
                        InvoiceId = invoiceBase.Id
                    };
                    m_invoiceToCompanyDao.Save(newCompany);
                }
            }

            // Direct shares are synced before the sharing map is rebuilt, because
            // RecreateInvoiceSharing reads those direct shares as one of its sources.
            SaveSharedUser(updatedInvoiceBase.Id, updatedInvoiceBase.SharedToUsers);
            RecreateSharing(updatedInvoiceBase.Id, false);
            return updatedInvoiceBase;
        }
        
        #region Delete
        public override void Delete(Guid id)
        {
            // Get returns null for an unknown id; such an id has nothing left to delete.
            var invoiceBase = Get(id);
            if (invoiceBase == null)
            {
                return;
            }

            Delete(invoiceBase);
        }
        
        /// <summary>
        /// Deletes the record through the base service first, then removes every row that refers to
        /// it. Contact and company links are removed one row each, while opportunity, task, note,
        /// calendar, document and email links are all removed.
        /// </summary>
        public override void Delete(InvoiceBase invoiceBase)
        {
            base.Delete(invoiceBase);

            var invoiceToContact =
               m_invoiceToContactDao.GetQuery().FirstOrDefault(iv => iv.InvoiceId == invoiceBase.Id);
            if (invoiceToContact != null)
            {
                m_invoiceToContactDao.Delete(invoiceToContact);
            }

            var invoiceToCompany =
                m_invoiceToCompanyDao.GetQuery().FirstOrDefault(iv => iv.InvoiceId == invoiceBase.Id);
            if (invoiceToCompany != null)
            {
                m_invoiceToCompanyDao.Delete(invoiceToCompany);
            }
            
            foreach (var invoiceToOpportunity in m_opportunityToInvoiceDao.GetQuery().Where(iv => iv.InvoiceId == invoiceBase.Id))
            {
                m_opportunityToInvoiceDao.Delete(invoiceToOpportunity);
            }

            foreach (var invoiceTask in m_taskToInvoiceDao.GetQuery().Where(i => i.InvoiceId == invoiceBase.Id))
            {
                m_taskToInvoiceDao.Delete(invoiceTask);
            }

            foreach (var invoiceNote in m_noteToInvoiceDao.GetQuery().Where(i => i.InvoiceId == invoiceBase.Id))
            {
                m_noteToInvoiceDao.Delete(invoiceNote);
            }

            foreach (var invoiceToCalendar in
                m_invoiceToCalendarDao.GetQuery().Where(i => i.InvoiceId == invoiceBase.Id))
            {
                m_invoiceToCalendarDao.Delete(invoiceToCalendar);
            }

            foreach (var invoiceToDocument in
                m_invoiceToDocumentDao.GetQuery().Where(i => i.InvoiceId == invoiceBase.Id))
            {
                m_invoiceToDocumentDao.Delete(invoiceToDocument);
            }

            //email
            foreach (var invoiceToEmail in
                m_invoiceToEmailDao.GetQuery().Where(i => i.InvoiceId == invoiceBase.Id))
            {
                m_invoiceToEmailDao.Delete(invoiceToEmail);
            }
            // Both sharing tables are read into lists before deleting, and both are matched on the
            // literal "Invoice" type.
            foreach (var pos in m_principalObjectSharingDao.GetQuery().Where(
                    s => s.EntityId == invoiceBase.Id && s.EntityType == "Invoice").ToList())
            {
                m_principalObjectSharingDao.Delete(pos);
            }
            foreach (var psm in m_principalSharingMapDao.GetQuery()
                .Where(s => s.EntityId == invoiceBase.Id && s.EntityType == "Invoice").ToList())
            {
                m_principalSharingMapDao.Delete(psm);
            }
        }

        /// <summary>
        /// The whole batch runs in one transaction at repeatable-read isolation. Each item goes
        /// through Delete(Guid), so ids that no longer exist are skipped rather than failing the
        /// batch; an empty list does nothing.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<InvoiceBaseListView> invoiceListViews)
        {
            if (invoiceListViews == null)
            {
                throw new ArgumentNullException("invoiceListViews", "The invoice list views are required.");
            }

            foreach (var invoiceListView in invoiceListViews)
            {
                Delete(invoiceListView.Id);
            }
        }
        #endregion

        /// <summary>
        /// Lists invoices related to a company, contact or opportunity, paged and sorted by
        /// pageSortFilter. Only the company case uses deepView; any other entity type throws.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ListResponse<InvoiceBaseListView> LoadAllListView(Entity entity, bool deepView,
            PageSortFilter pageSortFilter)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            if (pageSortFilter == null)
            {
                throw new ArgumentNullException("pageSortFilter");
            }

            switch (entity.EntityType)
            {
                case EntityType.Company:
                    return GetInvoiceByCompanyIdMapping(entity.Id, deepView, pageSortFilter);
                case EntityType.Contact:
                    return GetInvoiceByContactIdMapping(entity.Id, pageSortFilter);
                case EntityType.Opportunity:
                    return GetInvoiceByOpportunityIdMapping(entity.Id, pageSortFilter);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns contact entities first, then company entities, one per mapping row; an empty id
        /// short-circuits to an empty list without querying.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<Entity> LoadAllRelatedEntities(Guid itemId)
        {
            if (itemId == Guid.Empty)
            {
                return new List<Entity>();
            }

            IList<Entity> result = new List<Entity>();

            var contactIds = m_invoiceToContactDao.GetQuery().Where(mapping => mapping.InvoiceId == itemId)
                .Select(mapping => mapping.ContactId);
            var companyIds = m_invoiceToCompanyDao.GetQuery().Where(mapping => mapping.InvoiceId == itemId)
                .Select(mapping => mapping.CompanyId);

            foreach (var contactId in contactIds)
            {
                result.Add(new Entity(EntityType.Contact, contactId));
            }

            foreach (var companyId in companyIds)
            {
                result.Add(new Entity(EntityType.Company, companyId));
            }

            return result;
        }

        /// <summary>
        /// Checks whether a mapping row links this invoice to the given company, contact or
        /// opportunity; missing or empty arguments and unsupported entity types all give false
        /// instead of throwing.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public bool HasRelation(Entity entity, Guid itemId)
        {
            if (entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            switch (entity.EntityType)
            {
                case EntityType.Company:

                    return m_invoiceToCompanyDao.GetQuery()
                        .Any(mapping => mapping.InvoiceId == itemId && mapping.CompanyId == entity.Id);

                case EntityType.Contact:

                    return m_invoiceToContactDao.GetQuery()
                        .Any(mapping => mapping.InvoiceId == itemId && mapping.ContactId == entity.Id);

                case EntityType.Opportunity:

                    return m_opportunityToInvoiceDao.GetQuery()
                        .Any(mapping => mapping.InvoiceId == itemId && mapping.OpportunityId == entity.Id);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Makes the direct user shares of an invoice match userIds exactly. For example, existing
        /// shares {A, B} and userIds {B, C} save a share for C with full RWXD rights and delete
        /// A's; duplicate ids in userIds produce one share, because Except returns distinct values.
        /// </summary>
        private void SaveSharedUser(Guid invoiceId, IList<Guid> userIds)
        {
            if (invoiceId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("invoiceId", "The invoice id is required");
            }

            if (userIds == null)
            {
                throw new ArgumentNullException("userIds");
            }

            if (!m_objectDao.Exists(invoiceId))
            {
                throw new ArgumentOutOfRangeException("invoiceId", string.Format("The invoice id {0} not found.", invoiceId));
            }

            // Add PrincipalObjectSharing
            var existingPrincipalObjectSharings = m_principalObjectSharingDao.GetQuery()
                .Where(
                    s => s.EntityId == invoiceId && s.EntityType == "Invoice")
                .ToList();
            var existingUserIds = existingPrincipalObjectSharings.Select(i => i.PrincipalId).ToList();
            foreach (var currentUserId in userIds.Except(existingUserIds))
            {
                var newPrincipalObjectSharing = new PrincipalObjectSharing(PrincipalType.User, currentUserId, "Invoice",
                    invoiceId, AccessRight.RWXD);
                m_principalObjectSharingDao.Save(newPrincipalObjectSharing);
            }

            foreach (var removedPrincipalObjectSharing in
                existingPrincipalObjectSharings.Where(i => !userIds.Contains(i.PrincipalId)))
            {
                m_principalObjectSharingDao.Delete(removedPrincipalObjectSharing);
            }
        }

        [Transaction(ReadOnly = true)]
        public IList<InvoiceBase> LoadAllPendingOverDue()
        {
            // The cut-off is midnight of today, so an invoice due yesterday qualifies and one due
            // today does not.
            var currentDate = m_dateTime.Now.Date;

            // Records already paid or already marked overdue are excluded, so each run returns
            // only those whose status still has to change.
            var excludedStatus = new List<Guid> { InvoiceConstants.EstimateOverdueId, InvoiceConstants.InvoicePaidId, InvoiceConstants.InvoiceOverdueId };

            var invoices = m_objectDao.GetQuery()
                .Where(iv => iv.DueDate < currentDate && !excludedStatus.Contains(iv.Status.Id)).ToList();

            foreach (var invoiceBase in invoices)
            {
                // Unlike Get, the ids are filled from the entity's navigation collections rather
                // than the mapping DAOs; an empty collection leaves Guid.Empty.
                invoiceBase.ContactId = invoiceBase.Contacts.Select(c => c.Id).FirstOrDefault();
                invoiceBase.CompanyId = invoiceBase.Companies.Select(c => c.Id).FirstOrDefault();
            }

            return invoices;
        }

        /// <summary>
        /// Rebuilds the derived sharing map of one invoice from every source of access: users
        /// sharing or owning its linked contacts and companies, plus its direct shares. The owner
        /// and admin or disabled users are then removed, since they need no map row.
        /// </summary>
        private void RecreateInvoiceSharing(Guid invoiceId)
        {
            // If the invoice does not exist, SingleOrDefault yields Guid.Empty, so removing it
            // from the set below changes nothing.
            var ownerId = m_objectDao.GetQuery().Where(i => i.Id == invoiceId).Select(i => i.OwnerId)
                .SingleOrDefault();

            var userIds = new HashSet<Guid>();

            var contactIds = m_invoiceToContactDao.GetQuery().Where(c => c.InvoiceId == invoiceId)
                .Select(c => c.ContactId).ToList();

            // Removed contacts and removed shares are filtered out here, so they grant no access
            // through the invoice.
            userIds.UnionWith(m_sharedEntityDao.GetQuery()
                .Where(
                    s => s.IsRemoved == false && s.EntityType == EntityType.Contact && contactIds.Contains(s.EntityId))
                .Select(s => s.UserId));

            userIds.UnionWith(m_contactDao.GetQuery()
                .Where(c => c.IsRemoved == false && contactIds.Contains(c.Id))
                .Select(c => c.OwnerId));

            var companyIds = m_invoiceToCompanyDao.GetQuery()
                .Where(c => c.InvoiceId == invoiceId)
                .Select(c => c.CompanyId).ToList();

            userIds.UnionWith(m_sharedEntityDao.GetQuery()
                .Where(
                    s => s.IsRemoved == false && s.EntityType == EntityType.Company && companyIds.Contains(s.EntityId))
                .Select(s => s.UserId));

            userIds.UnionWith(m_companyDao.GetQuery()
                .Where(c => c.IsRemoved == false && companyIds.Contains(c.Id))
                .Select(c => c.OwnerId));

            userIds.UnionWith(m_principalObjectSharingDao.GetQuery()
                .Where(
                    s => s.EntityId == invoiceId && s.EntityType == "Invoice")
                .Select(s => s.PrincipalId));

            userIds.Remove(ownerId);

            var adminUserIds = m_queryService.LoadAllAdminOrDisabledUserIds();
            foreach (var adminUserId in adminUserIds)
            {
                userIds.Remove(adminUserId);
            }

            var existingPrincipalSharingMaps = m_principalSharingMapDao.GetQuery()
                .Where(
                    s => s.EntityId == invoiceId && s.EntityType == "Invoice")
                .ToList();

            // The map is then brought in line with userIds: missing users get a row with RWXD
            // rights, and rows for users no longer in the set are candidates for removal.
            var existingUserIds = existingPrincipalSharingMaps.Select(j => j.UserId).ToList();

            var newUserIds = userIds.Except(existingUserIds);

            foreach (var currentUserId in newUserIds)
            {
                var newPrincipalSharingMap = new PrincipalSharingMap(currentUserId, "Invoice", invoiceId,
                    AccessRight.RWXD);
                m_principalSharingMapDao.Save(newPrincipalSharingMap);
            }

            foreach (var removedPrincipalSharingMap in existingPrincipalSharingMaps.Where(j => !userIds.Contains(j.UserId)))
            {
                // A stale row is kept while a direct share for the same user and entity still
                // exists. For example, an owner who was also shared directly is removed from
                // userIds above, yet this check keeps that owner's map row. This query does not
                // filter by entity type.
                var isUserIdExists =
                    m_principalObjectSharingDao.GetQuery().Any(i => i.PrincipalId == removedPrincipalSharingMap.UserId && i.EntityId == removedPrincipalSharingMap.EntityId);

                if (!isUserIdExists)
                {
                    m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
                }
            }
        }

        /// <summary>
        /// The invoice-specific map is rebuilt before the base class's sharing work, and reIndex is
        /// passed through unchanged.
        /// </summary>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            RecreateInvoiceSharing(id);

            base.RecreateSharing(id, reIndex);
        }

        /// <summary>
        /// Builds a query of invoice ids linked to the contact and hands it to the base list loader
        /// without running it here.
        /// </summary>
        private ListResponse<InvoiceBaseListView> GetInvoiceByContactIdMapping(Guid contactId,
            PageSortFilter pageSortFilter)
        {
            var relatedInvoice = m_invoiceToContactDao.GetQuery().Where(c => c.ContactId == contactId)
                .Select(i => i.InvoiceId);

            return LoadAllListView(pageSortFilter, relatedInvoice);
        }

        private ListResponse<InvoiceBaseListView> GetInvoiceByCompanyIdMapping(Guid companyId, bool deepView,
            PageSortFilter pageSortFilter)
        {
            var invoiceByCompanyId = m_invoiceToCompanyDao.GetQuery().Where(mapping => mapping.CompanyId == companyId)
                .Select(mapping => mapping.InvoiceId);

            // A deep view adds invoices linked to contacts that are active Member relations of the
            // company. Both id queries are passed together, so an invoice linked both directly and
            // through a member contact appears in both sets.
            if (deepView)
            {
                var relations = m_entityRelationDao.GetQuery();

                var relatedContact = m_invoiceToContactDao.GetQuery();

                var invoiceByContactIdMapping = relations
                    .Join(relatedContact, er => er.RightId, ic => ic.ContactId, (er, ic) => new { er, ic })
                    .Where(
                        @t =>
                            @t.er.LeftType == EntityType.Company && @t.er.RightType == EntityType.Contact &&
                            !@t.er.IsRemoved && @t.er.LeftId == companyId &&
                            @t.er.Type == EntityRelationType.Member)
                    .Select(@t => @t.ic.InvoiceId);

                var entityIds =
                    new List<IEnumerable<Guid>> { invoiceByCompanyId, invoiceByContactIdMapping };

                return LoadAllListView(pageSortFilter, entityIds);
            }

            return LoadAllListView(pageSortFilter, invoiceByCompanyId);
        }

        private ListResponse<InvoiceBaseListView> GetInvoiceByOpportunityIdMapping(Guid opportunityId,
            PageSortFilter pageSortFilter)
        {
            // An empty opportunity id returns an empty response without querying, unlike the
            // contact and company paths.
            if (opportunityId == Guid.Empty)
            {
                return new ListResponse<InvoiceBaseListView>();
            }

            var relatedInvoice = m_opportunityToInvoiceDao.GetQuery().Where(m => m.OpportunityId == opportunityId).Select(m => m.InvoiceId);

            return LoadAllListView(pageSortFilter, relatedInvoice);
        }

        /// <summary>
        /// Same result as LoadAllRelatedEntities: contacts first, then companies, and an empty list
        /// for an empty id.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<Entity> LoadAllEntitiesByInvoiceId(Guid invoiceId)
        {
            if (invoiceId == Guid.Empty)
            {
                return new List<Entity>();
            }

            IList<Entity> result = new List<Entity>();

            var contactIds = m_invoiceToContactDao.GetQuery().Where(mapping => mapping.InvoiceId == invoiceId)
                .Select(mapping => mapping.ContactId);
            var companyIds = m_invoiceToCompanyDao.GetQuery().Where(mapping => mapping.InvoiceId == invoiceId)
                .Select(mapping => mapping.CompanyId);

            foreach (var contactId in contactIds)
            {
                result.Add(new Entity(EntityType.Contact, contactId));
            }

            foreach (var companyId in companyIds)
            {
                result.Add(new Entity(EntityType.Company, companyId));
            }

            return result;
        }
        #endregion

        /// <summary>
        /// BufferedEvent is raised after the base handling with empty arguments, so subscribers
        /// learn only that some invoice or estimate changed; with no subscribers nothing is raised.
        /// </summary>
        protected override void OnChanged(ChangedEventArgs changedEventArgs)
        {
            base.OnChanged(changedEventArgs);

            BufferedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Filters incoming change notices by the type's full name, so only Invoice and Estimate
        /// changes reach OnChanged and others are ignored.
        /// </summary>
        public override void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            var entityType = changedEventArgs.EntityType;
            if (entityType == typeof(Invoice).FullName || entityType == typeof(Estimate).FullName)
            {
                OnChanged(changedEventArgs);
            }
        }

        /// <summary>
        /// Raised once per relayed change notice; it carries no details, so subscribers must reload
        /// whatever data they need.
        /// </summary>
        public event EventHandler BufferedEvent;
    }
}
