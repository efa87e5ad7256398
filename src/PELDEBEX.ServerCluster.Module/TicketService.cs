/*
 * Stores tickets on top of the generic entity service. Alongside each ticket it keeps reply rows,
 * link rows to contacts and companies, and two kinds of sharing rows. Save and Update first write
 * the ticket through the base class and then bring the link rows in line with the ticket's
 * Contacts and Companies lists. After that, CreateObjectSharing makes the explicit per-user
 * sharing rows match SharedToUsers, and RecreateSharing rebuilds the derived sharing map before
 * calling the base. Get adds the replies and the shared users to the loaded ticket, and Delete
 * removes every child row before the ticket itself. The read methods list the tickets linked to a
 * contact or company, or the contacts and companies linked to a ticket.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;

    using Permission;

    using Relation;

    using Spring.Transaction.Interceptor;

    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;

    using Utils.Common;

    /// <summary>
    /// base on entity service, handle ticket
    /// </summary>
    public class TicketService : EntityService<Ticket, TicketListView, TicketIndex>, ITicketService
    {
        #region Fields

        /// <summary>
        /// Link rows between tickets and contacts, each pairing a TicketId with a ContactId. Save,
        /// Update, Delete, the contact list view and the sharing recalculation all read or write
        /// them.
        /// </summary>
        private readonly ITicketToContactDao m_ticketToContactDao;

        /// <summary>
        /// Link rows between tickets and companies, each pairing a TicketId with a CompanyId, used
        /// the same way as the contact links.
        /// </summary>
        private readonly ITicketToCompanyDao m_ticketToCompanyDao;

        /// <summary>
        /// Derived per-user sharing map rows for entity type Ticket.STR_ClassName.
        /// RecalculateSharingMaps rebuilds them and Delete clears them.
        /// </summary>
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;

        /// <summary>
        /// Entity relation rows. They are read only by the deep company view, to reach contacts
        /// that are members of a company.
        /// </summary>
        private readonly IEntityRelationDao m_entityRelationDao;

        /// <summary>
        /// Reply rows, matched to their ticket by TicketId.
        /// </summary>
        private readonly ITicketReplyDao m_ticketReplyDao;

        /// <summary>
        /// Shared entity rows for contacts and companies. The UserId of each row that is not
        /// removed lands in the ticket's sharing map when its entity is linked to the ticket.
        /// </summary>
        private readonly ISharedEntityDao m_sharedEntityDao;

        /// <summary>
        /// Read only to collect the owners of linked contacts that are not removed.
        /// </summary>
        private readonly IContactDao m_contactDao;

        /// <summary>
        /// Read only to collect the owners of linked companies that are not removed.
        /// </summary>
        private readonly ICompanyDao m_companyDao;

        /// <summary>
        /// Explicit per-user sharing rows for a ticket, kept in step with SharedToUsers by
        /// CreateObjectSharing and reported back by Get.
        /// </summary>
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;

        #endregion

        #region Constructors

        /// <summary>
        /// initialize service with its dependency
        /// </summary>
        /// <param name="ticketDao">ticket dao</param>
        /// <param name="indexDao">index dao</param>
        /// <param name="ticketToContactDao">ticket to contact dao</param>
        /// <param name="ticketToCompanyDao">ticket to company dao</param>
        /// <param name="entityRelationDao">entity relation dao</param>
        /// <param name="ticketReplyDao">ticket reply dao</param>
        /// <param name="queryService">query service</param>
        /// <param name="principalSharingMapDao">principal sharing map dao</param>
        /// <param name="dateTime">date time</param>
        public TicketService(
            ITicketDao ticketDao,
            IIndexDao indexDao,
            ITicketToContactDao ticketToContactDao,
            ITicketToCompanyDao ticketToCompanyDao,
            IEntityRelationDao entityRelationDao,
            ITicketReplyDao ticketReplyDao,
            IQueryService queryService,
            IPrincipalSharingMapDao principalSharingMapDao,
            IDateTime dateTime,
            ISharedEntityDao sharedEntityDao,
            IContactDao contactDao,
            ICompanyDao companyDao,
            IPrincipalObjectSharingDao principalObjectSharingDao)
            : base(ticketDao, indexDao, queryService, dateTime)
        {
            // Only the ticket, index, query and date-time dependencies go to the base constructor.
            // The remaining DAOs are kept here for the link, reply and sharing work.
            this.m_ticketToContactDao = ticketToContactDao;
            this.m_principalSharingMapDao = principalSharingMapDao;
            this.m_sharedEntityDao = sharedEntityDao;
            this.m_contactDao = contactDao;
            this.m_companyDao = companyDao;
            this.m_principalObjectSharingDao = principalObjectSharingDao;
            this.m_ticketToCompanyDao = ticketToCompanyDao;
            this.m_entityRelationDao = entityRelationDao;
            this.m_ticketReplyDao = ticketReplyDao;
        }

        #endregion

        #region Methods

        /// <summary>
        /// gets a LINQ expression that projects a Ticket into a TicketListView
        /// </summary>
        /// <returns>
        /// an instance of type System.Linq.Expressions.Expression that converts a Ticket instance into
        /// a TicketListView instance
        /// </returns>
        protected override Expression<Func<Ticket, TicketListView>> EntityToListView()
        {
            // The projection is an expression tree, so a LINQ provider can translate it into the
            // query. It copies the audit fields, the ticket's own scalar fields and Assignees, but
            // no replies, contacts, companies or shared users.
            return ticket =>
                new TicketListView
                    {
                        Id = ticket.Id,
                        Version = ticket.Version,
                        CreatedBy = ticket.CreatedBy,
                        CreatedOn = ticket.CreatedOn,
                        ModifiedBy = ticket.ModifiedBy,
                        ModifiedOn = ticket.ModifiedOn,
                        OwnerId = ticket.OwnerId,
                        TicketId = ticket.TicketId,
                        FirstName = ticket.FirstName,
                        LastName = ticket.LastName,
                        CompanyName = ticket.CompanyName,
                        Category = ticket.Category,
                        Status = ticket.Status,
                        Subject = ticket.Subject,
                        Comment = ticket.Comment,
                        Assignees = ticket.Assignees,
                    };
        }

        /// <summary>
        /// gets the ticket with the replies by given Id
        /// </summary>
        /// <param name="id">the given Id</param>
        /// <returns>
        /// the ticket with the replies by given Id, or null if it is not found
        /// </returns>
        public override Ticket Get(Guid id)
        {
            // A missing ticket is returned as null straight away, before the reply and sharing
            // queries run.
            var ticket = base.Get(id);

            if (ticket == null)
            {
                return null;
            }

            // The replies and shared users come from their own tables. SharedToUsers holds the
            // PrincipalId of each explicit sharing row for this ticket. Update hands this list to
            // CreateObjectSharing, so a ticket read here and written back unchanged keeps its
            // shares.
            ticket.Replies = this.m_ticketReplyDao.GetQuery().Where(o => o.TicketId == ticket.Id).ToList();

            ticket.SharedToUsers = this.m_principalObjectSharingDao.GetQuery().Where(
                o => o.EntityId == id
                     && o.EntityType == Ticket.STR_ClassName).Select(o => o.PrincipalId).ToList();

            return ticket;
        }

        /// <summary>
        /// Saves the specified object, and return the cloned instance.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>the new object</returns>
        public override Ticket Save(Ticket obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // The base save runs first so that newTicket.Id is available for the child rows. The
            // replies are read from obj, while the contacts, companies and shared users are read
            // from the returned newTicket.
            var newTicket = base.Save(obj);

            foreach (TicketReply ticketReply in obj.Replies)
            {
                ticketReply.TicketId = newTicket.Id;
                // Every reply gets the current trimmed UTC time as its date, which overwrites any
                // Date it already had.
                ticketReply.Date = this.m_dateTime.UtcNowTrimed;
                this.m_ticketReplyDao.Save(ticketReply);
            }

            foreach (EntityView contact in newTicket.Contacts)
            {
                // A contact view with an empty Id gets no link row.
                if (contact.Id == Guid.Empty)
                {
                    continue;
                }

                var ticketToContact = new TicketToContact { TicketId = newTicket.Id, ContactId = contact.Id };
                this.m_ticketToContactDao.Save(ticketToContact);
            }

            foreach (EntityView Company in newTicket.Companies)
            {
                // A company view with an empty Id gets no link row, as with contacts.
                if (Company.Id == Guid.Empty)
                {
                    continue;
                }

                var ticketToCompany = new TicketToCompany { TicketId = newTicket.Id, CompanyId = Company.Id };
                this.m_ticketToCompanyDao.Save(ticketToCompany);
            }

            // The order matters. CreateObjectSharing needs the ticket to exist already, so it must
            // come after base.Save. RecalculateSharingMaps, called through RecreateSharing, reads
            // the explicit sharing rows back into its user set, so those rows have to be written
            // before it runs. CreateObjectSharing throws if SharedToUsers is null.
            this.CreateObjectSharing(newTicket.Id, newTicket.SharedToUsers);

            this.RecreateSharing(newTicket.Id);

            return newTicket;
        }

        /// <summary>
        /// Updates the specified object, and return the cloned instance.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>the updated object</returns>
        public override Ticket Update(Ticket obj)
        {
            // After the base update, the link rows are brought in line with the ticket's Contacts
            // list, and then with its Companies list.
            var ticket = base.Update(obj);

            // The existing links are read once into a list. Links saved further down are not in
            // this snapshot, so they are neither deleted nor saved twice in this call.
            List<TicketToContact> ticketToContacts =
                this.m_ticketToContactDao.GetQuery().Where(o => o.TicketId == obj.Id).ToList();

            foreach (TicketToContact ticketToContact in ticketToContacts)
            {
                // A link is deleted when no listed contact has its ContactId. For example, with
                // links to A and B and a Contacts list of B and C, A's link is deleted here, C's
                // is added below, and B's stays as it is.
                if (ticket.Contacts.All(o => o.Id != ticketToContact.ContactId))
                {
                    this.m_ticketToContactDao.Delete(ticketToContact.Id);
                }
            }

            // As in Save, an empty contact Id is filtered out here.
            foreach (var addContact in
                ticket.Contacts.Where(
                    addContact => addContact.Id != Guid.Empty && ticketToContacts.All(o => o.ContactId != addContact.Id)))
            {
                var ticketToContact = new TicketToContact { TicketId = ticket.Id, ContactId = addContact.Id };
                this.m_ticketToContactDao.Save(ticketToContact);
            }

            // The company links go through the same delete-then-add comparison, using the snapshot
            // taken here.
            List<TicketToCompany> ticketToCompanys =
                this.m_ticketToCompanyDao.GetQuery().Where(o => o.TicketId == obj.Id).ToList();

            foreach (TicketToCompany ticketToCompany in ticketToCompanys)
            {
                if (ticket.Companies.All(o => o.Id != ticketToCompany.CompanyId))
                {
                    this.m_ticketToCompanyDao.Delete(ticketToCompany.Id);
                }
            }

            foreach (var addCompany in
                ticket.Companies.Where(
                    addCompany =>
                    addCompany.Id != Guid.Empty && ticketToCompanys.All(o => o.CompanyId != addCompany.Id)))
            {
                var ticketToCompany = new TicketToCompany { TicketId = ticket.Id, CompanyId = addCompany.Id };
                this.m_ticketToCompanyDao.Save(ticketToCompany);
            }

            // The same sharing order as in Save applies: explicit rows first, then the map
            // recalculation and the base RecreateSharing.
            this.CreateObjectSharing(ticket.Id, ticket.SharedToUsers);

            this.RecreateSharing(ticket.Id);

            return ticket;
        }

        /// <summary>
        /// delete specified object
        /// </summary>
        /// <param name="id">The Id.</param>
        public override void Delete(Guid id)
        {
            // Get loads the replies, and the overload below needs them to delete each one. A
            // missing id makes Get return null, and such an id has nothing left to delete.
            var ticket = this.Get(id);
            if (ticket != null)
            {
                this.Delete(ticket);
            }
        }

        /// <summary>
        /// delete specified object
        /// </summary>
        /// <param name="ticket">The ticket.</param>
        public override void Delete(Ticket ticket)
        {
            // Only the replies held in ticket.Replies are deleted. Delete(Guid) fills this list by
            // loading the ticket through Get.
            foreach (var ticketReply in ticket.Replies)
            {
                this.m_ticketReplyDao.Delete(ticketReply);
            }

            var ticketId = ticket.Id;

            // Every contact link, company link, explicit sharing row and sharing map row of this
            // ticket is removed. The ticket row itself is deleted last, through base.Delete.
            var ticketToContacts = this.m_ticketToContactDao.GetQuery().Where(o => o.TicketId == ticketId);

            foreach (var ticketToContact in ticketToContacts)
            {
                this.m_ticketToContactDao.Delete(ticketToContact);
            }

            var ticketToCompanys = this.m_ticketToCompanyDao.GetQuery().Where(o => o.TicketId == ticketId);

            foreach (var ticketToCompany in ticketToCompanys)
            {
                this.m_ticketToCompanyDao.Delete(ticketToCompany);
            }

            var principalObjectSharings =
                this.m_principalObjectSharingDao.GetQuery().Where(
                    o => o.EntityId == ticketId && o.EntityType == Ticket.STR_ClassName).ToList();

            foreach (var principalObjectSharing in principalObjectSharings)
            {
                this.m_principalObjectSharingDao.Delete(principalObjectSharing);
            }

            var principalSharingMaps =
                this.m_principalSharingMapDao.GetQuery().Where(
                    o => o.EntityId == ticketId && o.EntityType == Ticket.STR_ClassName).ToList();

            foreach (var principalSharingMap in principalSharingMaps)
            {
                this.m_principalSharingMapDao.Delete(principalSharingMap);
            }

            base.Delete(ticket);
        }

        /// <summary>
        /// Loads the related list view by contact id.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <param name="pageSortFilter">The page sort filter.</param>
        /// <returns>
        /// the tickets load from the contact id, empty if contact id is empty.
        /// </returns>
        private ListResponse<TicketListView> LoadAllByContactId(Guid contactId, PageSortFilter pageSortFilter)
        {
            // An empty contact id returns an empty response without querying.
            if (contactId == Guid.Empty)
            {
                return new ListResponse<TicketListView>();
            }

            // The ticket ids remain an unexecuted query when they are handed to LoadAllListView
            // together with the paging, sort and filter settings.
            var ids = this.m_ticketToContactDao.GetQuery().Where(o => o.ContactId == contactId).Select(o => o.TicketId);

            return this.LoadAllListView(pageSortFilter, ids);
        }

        /// <summary>
        /// Loads the related list view by company id.
        /// </summary>
        /// <param name="companyId">The Company id.</param>
        /// <param name="deepView">The deep View.</param>
        /// <param name="pageSortFilter">The page sort filter.</param>
        /// <returns>
        /// the tickets load from the company id.
        /// </returns>
        private ListResponse<TicketListView> LoadAllByCompanyId(Guid companyId, bool deepView, PageSortFilter pageSortFilter)
        {
            // The shallow view lists only the tickets linked directly to the company.
            var ids = this.m_ticketToCompanyDao.GetQuery().Where(o => o.CompanyId == companyId).Select(o => o.TicketId);
            if (deepView)
            {
                // The deep view also takes in tickets linked to any contact that is a member of
                // the company. It uses relation rows that are not removed, with the company on the
                // left, a contact on the right and type Member, joined to the ticket-contact links
                // on the contact id. For example, if company K has member contact P, a ticket
                // linked only to P still shows up in K's deep view.
                var ticketContactRelationIds =
                    this.m_entityRelationDao.GetQuery()
                        .Join(this.m_ticketToContactDao.GetQuery(), er => er.RightId, ic => ic.ContactId, (er, ic) => new { er, ic })
                        .Where(t => t.er.LeftType == EntityType.Company && t.er.RightType == EntityType.Contact
                                    && !t.er.IsRemoved && t.er.LeftId == companyId && t.er.Type == EntityRelationType.Member)
                        .Select(t => t.ic.TicketId);
                // The two id queries are passed as separate sequences to the LoadAllListView
                // overload that takes a list of id sequences.
                var idlist = new List<IEnumerable<Guid>> { ids, ticketContactRelationIds };
                return this.LoadAllListView(pageSortFilter, idlist);
            }

            return this.LoadAllListView(pageSortFilter, ids);
        }

        /// <summary>
        /// Loads all related entities.
        /// </summary>
        /// <param name="ticketId">The ticket id.</param>
        /// <returns>
        /// the entity bundle
        /// </returns>
        [Transaction(ReadOnly = true)]
        public IList<Entity> LoadAllEntitiesByTicketId(Guid ticketId)
        {
            // An empty ticket id returns an empty list without querying.
            if (ticketId == Guid.Empty)
            {
                return new List<Entity>();
            }

            IList<Entity> result = new List<Entity>();
            var contactIds = this.m_ticketToContactDao.GetQuery().Where(tc => tc.TicketId == ticketId).Select(tc => tc.ContactId);

            var companyIds = this.m_ticketToCompanyDao.GetQuery().Where(tc => tc.TicketId == ticketId).Select(tc => tc.CompanyId);

            // The contacts are added first and the companies after them. Each query runs when its
            // loop enumerates it.
            foreach (var contactId in contactIds)
            {
                result.Add(new Entity(EntityType.Contact, contactId));
            }

            foreach (var Id in companyIds)
            {
                result.Add(new Entity(EntityType.Company, Id));
            }

            return result;
        }

        /// <summary>
        /// delete the tickets with given ids.
        /// </summary>
        /// <param name="ticketListViews">the ticket ids</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<TicketListView> ticketListViews)
        {
            // A null list throws, while an empty list does nothing.
            if (ticketListViews == null)
            {
                throw new ArgumentNullException(@"ticketListViews", @"can not be null.");
            }

            foreach (TicketListView ticketListView in ticketListViews)
            {
                // Each id goes through Delete(Guid), so ids with no ticket are skipped. The
                // attribute runs the whole loop in one transaction with RepeatableRead isolation.
                this.Delete(ticketListView.Id);
            }
        }

        /// <summary>
        /// create principalObjectSharings to the entity with the spec users. erase the unused.
        /// </summary>
        /// <param name="ticketId">the entity id</param>
        /// <param name="userIds">the spec user ids</param>
        /// <exception cref="ArgumentOutOfRangeException">ticketId, Invalid Ticket Id.
        /// or
        /// ticketId - Ticket with "' + ticketId + '" doesn't exist.</exception>
        /// <exception cref="ArgumentNullException">userIds - User ids can not be null.</exception>
        private void CreateObjectSharing(Guid ticketId, IList<Guid> userIds)
        {
            // The preconditions are a non-empty id, a non-null user list and a ticket that already
            // exists according to m_objectDao.Exists. This is why the callers run this method only
            // after the base save or update.
            if (ticketId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("ticketId", "Invalid Ticket Id");
            }

            if (userIds == null)
            {
                throw new ArgumentNullException("userIds");
            }

            if (!this.m_objectDao.Exists(ticketId))
            {
                throw new ArgumentOutOfRangeException(
                    "ticketId",
                    string.Format("Ticket with \"{0}\" doesn't exist.", ticketId));
            }

            // The explicit sharing rows are matched on both the entity id and
            // Ticket.STR_ClassName, so rows of other entity types with the same id are left alone.
            var principalObjectSharings =
                this.m_principalObjectSharingDao.GetQuery().Where(
                    o => o.EntityId == ticketId && o.EntityType == Ticket.STR_ClassName).ToList();

            var principalIds = principalObjectSharings.Select(o => o.PrincipalId).ToList();

            // These are the requested users that have no row yet, and each gets a new row with
            // Update rights. Except also drops duplicates, so a user listed twice gets one row.
            // For example, with rows for U1 and U2 and userIds {U2, U3}, a row is saved for U3,
            // U1's row is deleted below, and U2 is left alone.
            var unusedSharedUsers = userIds.Except(principalIds);

            foreach (var unusedSharedUser in unusedSharedUsers)
            {
                var principalObjectSharing = new PrincipalObjectSharing(
                    string.Empty,
                    unusedSharedUser,
                    Ticket.STR_ClassName,
                    ticketId,
                    AccessRight.Update);

                this.m_principalObjectSharingDao.Save(principalObjectSharing);
            }

            // A row whose principal is no longer in userIds is deleted. An empty userIds list
            // therefore removes every explicit share of the ticket.
            foreach (var principalObjectSharing in principalObjectSharings.Where(o => !userIds.Contains(o.PrincipalId)))
            {
                this.m_principalObjectSharingDao.Delete(principalObjectSharing);
            }
        }

        /// <summary>
        /// create share relations to the entity with the spec users. erase the unused.
        /// </summary>
        /// <param name="ticketId">the entity id</param>
        private void RecalculateSharingMaps(Guid ticketId)
        {
            // ReCalculate the principalSharings
            // tc.Ticket's owner
            var ownerId =
                    this.m_objectDao.GetQuery().Where(o => o.Id == ticketId).Select(o => o.OwnerId).SingleOrDefault();
            // The HashSet gathers everyone who should appear in the map, with duplicates
            // collapsed. That means the assignees, the shared-entity users and owners of linked
            // contacts and companies that are not removed, and the explicit sharing principals.
            // The owner read above is taken out later.
            var userIds = new HashSet<Guid>();
            // The assignee user ids are read through the ticket's Assignees collection.
            var assigneeIds =
                   this.m_objectDao.GetQuery().Where(o => o.Id == ticketId).SelectMany(p => p.Assignees).Select(
                       p => p.User.Id).ToList();
            foreach (var assigneeId in assigneeIds)
            {
                userIds.Add(assigneeId);
            }

            // tc.tc.Ticket's Contact
            var contactIds =
                   this.m_ticketToContactDao.GetQuery().Where(ic => ic.TicketId == ticketId).Select(
                       tc => tc.ContactId).ToList();
            // These are the shared-entity users of linked contacts, counting only rows that are
            // not removed and have type Contact.
            var relationIds =
                   this.m_sharedEntityDao.GetQuery().Where(
                       er => !er.IsRemoved && er.EntityType == EntityType.Contact
                             && contactIds.Contains(er.EntityId)).Select(er => er.UserId).ToList();
            foreach (var relationId in relationIds)
            {
                userIds.Add(relationId);
            }

           // Owners of linked contacts that are removed are not added.
           var contactOwnerIds = this.m_contactDao.GetQuery().Where(o => !o.IsRemoved).Where(p => contactIds.Contains(p.Id)).Select(
                p => p.OwnerId).ToList();

            foreach (var contactOwnerId in contactOwnerIds)
            {
                userIds.Add(contactOwnerId);
            }

            // tc.tc.Ticket's Company
            var companyIds =
                this.m_ticketToCompanyDao.GetQuery().Where(ic => ic.TicketId == ticketId).Select(tc => tc.CompanyId)
                    .ToList();
            // The same two sources are read for the linked companies: their shared-entity users,
            // then their owners where the company is not removed.
            var relationCompanyIds =
                this.m_sharedEntityDao.GetQuery().Where(
                    er => !er.IsRemoved && er.EntityType == EntityType.Company
                          && companyIds.Contains(er.EntityId)).Select(er => er.UserId).ToList();
            foreach (var relationId in relationCompanyIds)
            {
                userIds.Add(relationId);
            }

            var companyOwnerIds =
                this.m_companyDao.GetQuery().Where(o => !o.IsRemoved).Where(p => companyIds.Contains(p.Id)).Select(
                    p => p.OwnerId).ToList();

            foreach (var companyOwnerId in companyOwnerIds)
            {
                userIds.Add(companyOwnerId);
            }

            // The explicit sharing principals join the set, so any user named in SharedToUsers
            // also gets a map row.
            var principalObjectSharingUserIds =
                this.m_principalObjectSharingDao.GetQuery().Where(
                    o => o.EntityId == ticketId && o.EntityType == Ticket.STR_ClassName).Select(o => o.PrincipalId).ToList();

            foreach (var principalObjectSharingUserId in principalObjectSharingUserIds)
            {
                userIds.Add(principalObjectSharingUserId);
            }

            // The ticket's owner and every admin or disabled user are removed last. An owner who
            // is also an assignee or a contact owner therefore gets no map row.
            userIds.Remove(ownerId);

            foreach (var userId in this.m_queryService.LoadAllAdminOrDisabledUserIds())
            {
                userIds.Remove(userId);
            }

            // The existing map rows are reconciled against the set. Users without a row get a new
            // one with Update rights.
            var principalSharingMaps =
                this.m_principalSharingMapDao.GetQuery().Where(
                    o => o.EntityId == ticketId && o.EntityType == Ticket.STR_ClassName).ToList();

            var usingUserIds = principalSharingMaps.Select(o => o.UserId).ToList();

            var unusedSharingUserIds = userIds.Except(usingUserIds);

            foreach (var unusedSharingUserId in unusedSharingUserIds)
            {
                var principalSharingMap = new PrincipalSharingMap(
                    unusedSharingUserId,
                    Ticket.STR_ClassName,
                    ticketId,
                    AccessRight.Update);

                this.m_principalSharingMapDao.Save(principalSharingMap);
            }

            // A stale map row survives if any explicit sharing row exists for that user and entity
            // id. That check matches only the principal and the entity id. For example, with map
            // rows for U1 and U4 and the set {U1, U2}, a row is added for U2, and U4's row is
            // deleted unless U4 has such a sharing row.
            foreach (var removedPrincipalSharingMap in principalSharingMaps.Where(o => !userIds.Contains(o.UserId)))
            {
                var removedPrincipalObjectSharing =
                    this.m_principalObjectSharingDao.GetQuery().Any(
                        o =>
                        o.PrincipalId == removedPrincipalSharingMap.UserId
                        && o.EntityId == removedPrincipalSharingMap.EntityId);

                if (!removedPrincipalObjectSharing)
                {
                    this.m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
                }
            }
        }

        /// <summary>
        /// recalculates the share relations of the ticket, then recreates its sharing.
        /// </summary>
        /// <param name="id">the ticket id</param>
        /// <param name="reIndex">whether to re-index</param>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            // The map rows for this ticket are rebuilt before the base RecreateSharing call is
            // made with the same id and reIndex flag.
            this.RecalculateSharingMaps(id);
            base.RecreateSharing(id, reIndex);
        }

        /// <summary>
        /// Loads all list view.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="deepView">if set to <c>true</c> [deep view].</param>
        /// <param name="pageSortFilter">The page sort filter.</param>
        /// <returns>
        /// the ticket list views
        /// </returns>
        /// <exception cref="ArgumentNullException">if entity or page sort filter is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">if entity type is out of range</exception>
        [Transaction(ReadOnly = true)]
        public ListResponse<TicketListView> LoadAllListView(Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            // A null entity or filter throws. A Company entity uses deepView, a Contact entity
            // ignores it, and any other entity type throws.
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
                    return this.LoadAllByCompanyId(entity.Id, deepView, pageSortFilter);
                case EntityType.Contact:
                    return this.LoadAllByContactId(entity.Id, pageSortFilter);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Loads all related entities.
        /// </summary>
        /// <param name="itemId">The item id.</param>
        /// <returns>
        /// the relation entities.
        /// </returns>
        [Transaction(ReadOnly = true)]
        public IList<Entity> LoadAllRelatedEntities(Guid itemId)
        {
            // An empty item id returns an empty list. Otherwise the linked contacts come first,
            // then the linked companies, as in LoadAllEntitiesByTicketId.
            if (itemId == Guid.Empty)
            {
                return new List<Entity>();
            }

            IList<Entity> result = new List<Entity>();
            var contactIds = this.m_ticketToContactDao.GetQuery().Where(tc => tc.TicketId == itemId).Select(tc => tc.ContactId);
            var companyIds = this.m_ticketToCompanyDao.GetQuery().Where(tc => tc.TicketId == itemId).Select(tc => tc.CompanyId);

            foreach (var contactId in contactIds)
            {
                result.Add(new Entity(EntityType.Contact, contactId));
            }

            foreach (var id in companyIds)
            {
                result.Add(new Entity(EntityType.Company, id));
            }

            return result;
        }

        /// <summary>
        /// check whether has the relation for the given entity and the  item id.
        /// </summary>
        /// <param name="entity">the given entity</param>
        /// <param name="itemId">the given id</param>
        /// <returns>the check result</returns>
        [Transaction(ReadOnly = true)]
        public bool HasRelation(Entity entity, Guid itemId)
        {
            // A null entity or an empty id on either side returns false without querying, and so
            // do entity types other than Company and Contact.
            if (entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            switch (entity.EntityType)
            {
                case EntityType.Company:
                    return
                        this.m_ticketToCompanyDao.GetQuery().Any(
                            tc => tc.TicketId == itemId && tc.CompanyId == entity.Id);
                case EntityType.Contact:
                    return
                        this.m_ticketToContactDao.GetQuery().Any(
                            tc => tc.TicketId == itemId && tc.ContactId == entity.Id);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Each listed ticket gets its Assignees replaced with those of its list view, and no other
        /// list view field is applied. The attribute runs all the updates in one RepeatableRead
        /// transaction, and a null list throws.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void UpdateTicketAssignees(IList<TicketListView> ticketListViews)
        {
            if (ticketListViews == null)
            {
                throw new ArgumentNullException(@"ticketListViews");
            }

            foreach (TicketListView ticketListView in ticketListViews)
            {
                var ticket = this.m_objectDao.Get(ticketListView.Id);
                    
                // The loaded instance is evicted before its Assignees change, and the explicit
                // Update call then writes it.
                this.m_objectDao.Evict(ticket);

                ticket.Assignees = ticketListView.Assignees;

                this.m_objectDao.Update(ticket);
            }
        }

        #endregion
    }
}
