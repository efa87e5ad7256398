/*
 * Loads contacts and attaches data kept in separate tables: email addresses and post addresses
 * linked to a contact through property relations, and nicknames read from a meta-described column.
 * LoadAll, LoadAllByIds and LoadAllContactsByBirthday each run their contact query first, then
 * pass the resulting ids to LoadEntityEmailAddressDict and give every contact its list, empty when
 * none is found. LoadAllPortfolioContacts gathers the contacts linked to a category, then adds a
 * nickname from raw SQL and the first post address from LoadAllEntityPostAddress. EntityToListView
 * is the hand-built projection the birthday query uses to turn contacts into list views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.MetaData;
using NHibernate;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class ContactService
        : EntityService<Contact, ContactListView, ContactIndex>, IContactService
    {
        /// <summary>
        /// Helpers for the linked data; the constructor hands the contact, index and query services
        /// to the base class and keeps these.
        /// </summary>
        private readonly IPropertyRelationDao m_propertyRelationDao;
        private readonly IEmailAddressDao m_emailAddressDao;
        private readonly IEntityRelationDao m_entityRelationDao;
        private readonly IPostAddressDao m_postAddressDao;
        private readonly IContactMetaService m_contactMetaService;
        private readonly ISessionFactory m_sessionFactory;
        private readonly ISharedEntityDao m_sharedEntityDao;

        public ContactService(
            IContactDao contactDao,
            IIndexDao indexDao,
            IQueryService queryService,
            IPropertyRelationDao propertyRelationDao,
            IEmailAddressDao emailAddressDao,
            IEntityRelationDao entityRelationDao,
            IPostAddressDao postAddressDao,
            IContactMetaService contactMetaService,
            ISharedEntityDao sharedEntityDao,
            ISessionFactory sessionFactory)
            : base(contactDao, indexDao, queryService)
        {
            m_propertyRelationDao = propertyRelationDao;
            m_emailAddressDao = emailAddressDao;
            m_entityRelationDao = entityRelationDao;
            m_postAddressDao = postAddressDao;
            m_contactMetaService = contactMetaService;
            m_sessionFactory = sessionFactory;
            m_sharedEntityDao = sharedEntityDao;
        }

        /// <summary>
        /// The base page load and the email lookup run inside one read-only transaction.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public override ListResponse<Contact> LoadAll(PageSortFilter pageSortFilter)
        {
            // A null argument or filter list is replaced so the removed-flag filter below can
            // always be appended.
            if (pageSortFilter == null)
            {
                pageSortFilter = new PageSortFilter();
            }

            if (pageSortFilter.Filters == null)
            {
                pageSortFilter.Filters = new List<Filter>();
            }

            // Removed contacts are hidden unless the caller already filters on IsRemoved, so
            // callers can still ask for removed contacts explicitly. The caller's filter object is
            // changed in place.
            if (pageSortFilter.Filters.All(m => m.Property != "IsRemoved"))
            {
                pageSortFilter.Filters.Add(new Filter("IsRemoved", false.ToString(), FilterOperation.Equal));
            }

            var response = base.LoadAll(pageSortFilter);
            // Only the ids on the returned page are looked up, so the email query grows with the
            // page size, not the table.
            var emailAddressDict = LoadEntityEmailAddressDict(EntityType.Contact, response.Data.Select(e => e.Id));
            foreach (var contact in response.Data)
            {
                IList<EmailAddress> emailAddresses;
                // TryGetValue leaves the list null for a contact with no addresses; the fallback
                // below ensures EmailAddresses is never null.
                emailAddressDict.TryGetValue(contact.Id, out emailAddresses);
                contact.EmailAddresses = emailAddresses ?? new List<EmailAddress>();
            }
            return response;
        }

        [Transaction(ReadOnly = true)]
        public override IList<Contact> LoadAllByIds(IList<Guid> ids)
        {
            var contactList = base.LoadAllByIds(ids);
            // The requested ids are used rather than the loaded ones; ids that match no contact
            // simply produce no dictionary entry.
            var emailAddressDict = LoadEntityEmailAddressDict(EntityType.Contact, ids);
            foreach (var contact in contactList)
            {
                IList<EmailAddress> emailAddresses;
                emailAddressDict.TryGetValue(contact.Id, out emailAddresses);
                contact.EmailAddresses = emailAddresses ?? new List<EmailAddress>();
            }

            return contactList;
        }

        [Transaction(ReadOnly = true)]
        public IList<PortfolioContact> LoadAllPortfolioContacts(Guid categoryId)
        {
            var rqEr = m_entityRelationDao.GetQuery();
            var rqC = m_objectDao.GetQuery();
            // Contacts are the right side of the relation, so the join matches contact id to
            // RightId.
            var q1 = rqC.Join(rqEr, c => c.Id, er => er.RightId, (c, er) => new { c, er });
            // Keeps only live Link relations from this category to contacts, and only contacts
            // that are not removed.
            var q2 = q1.Where(@t => @t.er.Type == EntityRelationType.Link
                 && @t.er.LeftType == EntityType.Category
                 && @t.er.LeftId == categoryId
                 && @t.er.RightType == EntityType.Contact
                 && !@t.er.IsRemoved 
                 && !@t.c.IsRemoved);
            // Projects just the name fields; ToList runs the query here.
            var portfolioContacts = 
                q2.Select(@t => new PortfolioContact
                {
                    Id = @t.c.Id,
                    FirstName = @t.c.FirstName,
                    LastName = @t.c.LastName,
                    MiddleName = @t.c.MiddleName,
                    Prefix = @t.c.Prefix
                }).ToList();

            // Stopping early also keeps the IN clause below from ever being built empty.
            if (portfolioContacts.Count == 0)
            {
                return portfolioContacts;
            }

            // SingleOrDefault throws if more than one meta entry matches NickName; with none,
            // nicknames are skipped and NickName stays unset.
            var meta = m_contactMetaService
                .LoadAll(false)
                .SingleOrDefault(e => e.Name.EqualsInvariant("NickName"));
            var nickNames = new Dictionary<Guid, string>();
            if (meta != null)
            {
                var builder = new StringBuilder();
                foreach (var portfolioContact in portfolioContacts)
                {
                    // Builds a quoted, comma-separated id list: two ids give "'id1', 'id2', " and
                    // the trailing ", " is cut off below.
                    builder.Append(string.Format("'{0}', ", portfolioContact.Id));
                }

                if (builder.Length > 0)
                {
                    builder.Remove(builder.Length - 2, 2);
                }
                // The nickname column name comes from meta at run time, so it is read with native
                // SQL in its own session rather than through LINQ.
                using (var session = m_sessionFactory.OpenSession())
                {
                    // Each row is entity id and nickname; ToDictionary throws if the same
                    // entity_id comes back twice.
                    nickNames = session
                        .CreateSQLQuery(string.Format(@"SELECT cs.entity_id, cs.{0}
                                                        FROM int_contact_string cs
                                                        WHERE cs.entity_id IN ({1})",
                                                        meta.ColumnName, builder))
                        .List<object[]>()
                        .Select(x => new Tuple<Guid, string>((Guid)x[0], (string)x[1]))
                        .ToDictionary(e => e.Item1, e1 => e1.Item2);
                }
            }

            // One query loads post addresses for the whole category instead of one per contact.
            var contactPostAddressRelationList = LoadAllEntityPostAddress(categoryId);
            foreach (var portfolioContact in portfolioContacts)
            {
                // An ILookup returns an empty sequence for a missing key, so a contact with no
                // address gives null here rather than throwing.
                var postAddress = contactPostAddressRelationList[portfolioContact.Id].FirstOrDefault();
                if (postAddress != null)
                {
                    portfolioContact.PostAddress = postAddress;
                }

                string nickName;
                if (nickNames.TryGetValue(portfolioContact.Id, out nickName))
                {
                    portfolioContact.NickName = nickName;
                }
            }

            return portfolioContacts;
        }

        [Transaction(ReadOnly = true)]
        public IList<ContactListView> LoadAllContactsByBirthday(Guid userId, bool isIncludeShared)
        {
            // Uses the server's local date; only month and day are compared, so any birth year
            // matches and a 29 February birthday matches only on that date.
            var currentDate = DateTime.Now.Date;
            var contactQuery = m_objectDao.GetQuery();

            // remove
            contactQuery = contactQuery.Where(m => !m.IsRemoved);

            // birthday
            contactQuery = contactQuery.Where(m =>
                   m.Birthday.Value.Month == currentDate.Month
                && m.Birthday.Value.Day == currentDate.Day);

            // user
            if (isIncludeShared == false)
            {
                contactQuery = contactQuery.Where(m => m.OwnerId == userId);
            }
            else
            {
                // This query is not run here; it is composed into the contact query as a subquery
                // of shared contact ids for this user.
                var sharedContactIdQuery = m_sharedEntityDao.GetQuery()
                    .Where(m => m.EntityType == EntityType.Contact && m.UserId == userId && !m.IsRemoved)
                    .Select(m => m.EntityId);

                // With sharing on, a contact qualifies if the user owns it or it is shared with
                // them.
                contactQuery = contactQuery.Where(m => m.OwnerId == userId 
                    || sharedContactIdQuery.Contains(m.Id));
            }

            // EntityToListView keeps the select to list-view columns; despite its name, the list
            // below holds contacts sorted by first then last name.
            var q = contactQuery.Select(EntityToListView());
            var emailAddresses = q.OrderBy(m => m.FirstName).ThenBy(m => m.LastName).ToList();

            // Email addresses are attached after sorting, so the order is unaffected.
            var entityEmailAddressDict = LoadEntityEmailAddressDict(EntityType.Contact,
                             emailAddresses.Select(e => e.Id));
            foreach (var emailAddress in emailAddresses)
            {
                IList<EmailAddress> emAddress;
                entityEmailAddressDict.TryGetValue(emailAddress.Id, out emAddress);
                emailAddress.EmailAddresses = emAddress ?? new List<EmailAddress>();
            }

            return emailAddresses;
        }

        /// <summary>
        /// The live post addresses of the contacts in the category's portfolio, by contact id.
        /// </summary>
        private ILookup<Guid, PostAddress> LoadAllEntityPostAddress(Guid categoryId)
        {
            // A deferred query of the category's linked contact ids, used as a subquery in the
            // filter below rather than loaded.
            var contactIds = m_entityRelationDao.GetQuery()
                .Where(er => er.Type == EntityRelationType.Link && er.LeftType == EntityType.Category && er.LeftId == categoryId
                    && er.RightType == EntityType.Contact && !er.IsRemoved)
                .Select(er => er.RightId);
            // Post addresses are joined through property relations with the contact on the left;
            // removed relations and removed addresses are skipped.
            return m_propertyRelationDao.GetQuery()
                .Join(m_postAddressDao.GetQuery(), pr => pr.RightId, p => p.Id, (pr, p) => new { pr, p })
                .Where(t => t.pr.LeftType == EntityType.Contact && t.pr.RightType == PropertyType.PostAddress
                    && !t.pr.IsRemoved && !t.p.IsRemoved && contactIds.Contains(t.pr.LeftId))
                .ToList()
                .ToLookup(t => t.pr.LeftId, t => t.p);
        }

        /// <summary>
        /// Collects live email addresses for entities of the given type, keyed by entity id;
        /// entities with no address get no key, so callers need a fallback.
        /// </summary>
        internal IDictionary<Guid, IList<EmailAddress>> LoadEntityEmailAddressDict(EntityType type, IEnumerable<Guid> entityIds)
        {
            var rqPr = m_propertyRelationDao.GetQuery();
            var rqEm = m_emailAddressDao.GetQuery();

            IDictionary<Guid, IList<EmailAddress>> entityEmailAddressDict = new Dictionary<Guid, IList<EmailAddress>>();
            // Ids go to Split in chunks of up to 2000, each with its own query, keeping the IN
            // list bounded; if Split yields chunks of at most 2000, 4500 ids run as three queries
            // of 2000, 2000 and 500.
            const int max = 2000;
            // ToList enumerates the incoming ids once, even if they come from a lazy Select.
            foreach (var tempIds in entityIds.ToList().Split(max))
            {
                var q1 = rqPr.Join(rqEm, pr => pr.RightId, p => p.Id, (pr, p) => new { pr, p });
                var q2 = q1.Where(@t => @t.pr.LeftType == type 
                    && @t.pr.RightType == PropertyType.EmailAddress 
                    && !@t.pr.IsRemoved 
                    && !@t.p.IsRemoved 
                    && tempIds.Contains(@t.pr.LeftId));
                var entities = q2.Select(@t => new { entityId = @t.pr.LeftId, emailAddress = @t.p });

                // Enumerating runs the query for this chunk; each row adds one address, creating
                // the entity's list on its first row.
                foreach (var entity in entities)
                {
                    IList<EmailAddress> emailAddresses;
                    if (!entityEmailAddressDict.TryGetValue(entity.entityId, out emailAddresses))
                    {
                        emailAddresses = new List<EmailAddress>();
                        entityEmailAddressDict[entity.entityId] = emailAddresses; 
                    }

                    emailAddresses.Add(entity.emailAddress);
                }
            }

            return entityEmailAddressDict;
        }

        /// <summary>
        /// The projection is an expression tree, so a LINQ provider can translate it into a select
        /// of only these columns. Each Bind pairs a list-view setter from ReflectionHelper with the
        /// Contact property of the given name; Expression.Property throws at run time if a name no
        /// longer exists on Contact, so renames must be made in both places.
        /// </summary>
        protected override Expression<Func<Contact, ContactListView>> EntityToListView()
        {
            // The same parameter instance must be used in the body and passed to Lambda, or the
            // tree cannot be compiled or translated.
            var contact = Expression.Parameter(typeof(Contact), "e");

            return Expression.Lambda<Func<Contact, ContactListView>>(
                Expression.MemberInit(
                    Expression.New(typeof (ContactListView)),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, Guid>(e => e.Id),
                        Expression.Property(contact, "Id")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, int>(e => e.Version),
                        Expression.Property(contact, "Version")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, Guid>(e => e.CreatedBy),
                        Expression.Property(contact, "CreatedBy")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, DateTime>(e => e.CreatedOn),
                        Expression.Property(contact, "CreatedOn")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, Guid>(e => e.ModifiedBy),
                        Expression.Property(contact, "ModifiedBy")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, DateTime>(e => e.ModifiedOn),
                        Expression.Property(contact, "ModifiedOn")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, Guid>(e => e.OwnerId),
                        Expression.Property(contact, "OwnerId")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, string>(e => e.Prefix),
                        Expression.Property(contact, "Prefix")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, string>(e => e.FirstName),
                        Expression.Property(contact, "FirstName")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, string>(e => e.LastName),
                        Expression.Property(contact, "LastName")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, string>(e => e.MiddleName),
                        Expression.Property(contact, "MiddleName")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, bool>(e => e.IsDisabled),
                        Expression.Property(contact, "IsDisabled")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<EntityListView, bool>(e => e.IsRemoved),
                        Expression.Property(contact, "IsRemoved")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, DateTime?>(e => e.Birthday),
                        Expression.Property(contact, "Birthday")
                    ),
                    Expression.Bind(
                        ReflectionHelper.GetSetMethod<ContactListView, DateTime?>(e => e.LastActivityTime),
                        Expression.Property(contact, "LastActivityTime")
                    )
                ), contact);
        }
    }
}
