/*
 * Stores SMS conversation records along with their links to contacts and companies and the user
 * sharing rows derived from those links. Save and Update pass the record through the base entity
 * service. Save then writes the link rows. Both then sync explicit user shares in CreateSharing
 * before RecreateSharing rebuilds the quick-search sharing map and the base sharing. Get copies
 * the link and share ids back onto a loaded record, and both GetByCustomerNumber overloads reuse
 * it. Deletes remove link, sharing and map rows before the base delete, and list loads turn link
 * rows into SMS id queries for the base paged list view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Adds SMS-specific link, sharing and detail handling on top of the generic entity service,
    /// which supplies m_objectDao, m_queryService and the paged list loading used below.
    /// </summary>
    public class SMSMainService :
        EntityService<SMSMain, SMSMainListView, SMSMainIndex>, ISMSMainService
    {
        private readonly ISMSToContactDao m_smsToContactDao;
        private readonly ISMSToCompanyDao m_smsToCompanyDao;
        private readonly IEntityRelationDao m_entityRelationDao;
        private readonly ISharedEntityDao m_sharedEntityDao;
        private readonly IContactDao m_contactDao;
        private readonly ICompanyDao m_companyDao;
        /// <summary>
        /// Explicit per-user shares of an SMS, keyed by principal id and the string form of the
        /// entity type.
        /// </summary>
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;
        /// <summary>
        /// Derived per-user rows used for quick search; RecreateSharingMap rebuilds them from
        /// links, owners and explicit shares.
        /// </summary>
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;
        private readonly ISMSDetailDao m_smsDetailDao;
        public SMSMainService(
            ISMSMainDao smsMainDao
            , IIndexDao indexDao
            , IQueryService queryService
            , ISMSToContactDao smsToContactDao
            , ISMSToCompanyDao smsToCompanyDao
            , IEntityRelationDao entityRelationDao
            , ISharedEntityDao sharedEntityDao
            , IContactDao contactDao
            , ICompanyDao companyDao
            , IPrincipalObjectSharingDao principalObjectSharingDao
            , IPrincipalSharingMapDao principalSharingMapDao
            , ISMSDetailDao smsDetailDao
        )
            : base(smsMainDao, indexDao, queryService)
        {
            m_smsToContactDao = smsToContactDao;
            m_smsToCompanyDao = smsToCompanyDao;
            m_entityRelationDao = entityRelationDao;
            m_sharedEntityDao = sharedEntityDao;
            m_contactDao = contactDao;
            m_companyDao = companyDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
            m_principalSharingMapDao = principalSharingMapDao;
            m_smsDetailDao = smsDetailDao;
        }

        /// <summary>
        /// Builds the projection as an expression tree that binds each list-view setter to the
        /// matching getter. The audit fields are read through ObjectBase&lt;Guid&gt; and
        /// EntityBase, and the SMS fields through SMSMain. If a property is renamed, GetMethod
        /// returns null and Expression.Bind throws when this method runs.
        /// </summary>
        protected override Expression<Func<SMSMain, SMSMainListView>> EntityToListView()
        {
            // The parameter name is only a label inside the tree and does not affect the binding.
            var param = Expression.Parameter(typeof(SMSMain), nameof(SMSMain));
            return Expression.Lambda<Func<SMSMain, SMSMainListView>>(
                Expression.MemberInit(
                    Expression.New(typeof(SMSMainListView)),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_Id"),
                        Expression.Property(param, typeof(ObjectBase<Guid>).GetMethod("get_Id"))),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_Version"),
                        Expression.Property(param, typeof(ObjectBase<Guid>).GetMethod("get_Version"))),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_CreatedBy"),
                        Expression.Property(param, typeof(EntityBase).GetMethod("get_CreatedBy"))),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_CreatedOn"),
                        Expression.Property(param, typeof(EntityBase).GetMethod("get_CreatedOn"))),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_ModifiedBy"),
                        Expression.Property(param, typeof(EntityBase).GetMethod("get_ModifiedBy"))),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_ModifiedOn"),
                        Expression.Property(param, typeof(EntityBase).GetMethod("get_ModifiedOn"))),
                    Expression.Bind(typeof(EntityListView).GetMethod("set_OwnerId"),
                        Expression.Property(param, typeof(EntityBase).GetMethod("get_OwnerId"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_SMSNumber"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_SMSNumber"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_CustomerName"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_CustomerName"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_CustomerNumber"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_CustomerNumber"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_IsKnown"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_IsKnown"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_IsRead"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_IsRead"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_LastMessageTime"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_LastMessageTime"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_LastMessageSummary"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_LastMessageSummary"))),
                    Expression.Bind(typeof(SMSMainListView).GetMethod("set_Status"),
                        Expression.Property(param, typeof(SMSMain).GetMethod("get_Status")))
                ),
                param
            );
        }

        /// <summary>
        /// Returns null when the base finds no record. Otherwise it runs three extra queries so
        /// that the id lists Save and Update rely on reflect what is stored.
        /// </summary>
        public override SMSMain Get(Guid id)
        {
            SMSMain smsMain = base.Get(id);
            if (smsMain == null)
            {
                return null;
            }

            smsMain.ContactIds = m_smsToContactDao.GetQuery().Where(e => e.SMSId == id).Select(e => e.ContactId)
                .ToList();
            smsMain.CompanyIds = m_smsToCompanyDao.GetQuery().Where(e => e.SMSId == id).Select(e => e.CompanyId)
                .ToList();
            // Sharing rows store the entity type as text, so the filter compares against the enum
            // member's name.
            smsMain.SharedToUsers = m_principalObjectSharingDao.GetQuery()
                .Where(e => e.EntityId == id && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString())
                .Select(e => e.PrincipalId).ToList();
            return smsMain;
        }

        /// <summary>
        /// base.Save runs first so smsMain.Id is set before the link rows reference it. ContactIds,
        /// CompanyIds and SharedToUsers must all be non-null. A null SharedToUsers makes
        /// CreateSharing throw ArgumentNullException after the record and its links are already
        /// saved.
        /// </summary>
        public override SMSMain Save(SMSMain obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            SMSMain smsMain = base.Save(obj);
            foreach (Guid contactId in smsMain.ContactIds)
            {
                SMSToContact smsToContact = new SMSToContact()
                {
                    SMSId = smsMain.Id,
                    ContactId = contactId
                };
                m_smsToContactDao.Save(smsToContact);
            }

            foreach (Guid companyId in smsMain.CompanyIds)
            {
                SMSToCompany smsToCompany = new SMSToCompany()
                {
                    SMSId = smsMain.Id,
                    CompanyId = companyId
                };
                m_smsToCompanyDao.Save(smsToCompany);
            }

            CreateSharing(smsMain.Id, smsMain.SharedToUsers);
            // Must follow CreateSharing, because RecreateSharingMap reads the explicit share rows
            // that CreateSharing has just written.
            RecreateSharing(smsMain.Id, false);
            return smsMain;
        }

        /// <summary>
        /// Only sharing is resynced here. Contact and company link rows are left as they are, so
        /// changes to ContactIds or CompanyIds are not written by this method.
        /// </summary>
        public override SMSMain Update(SMSMain obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            SMSMain smsMain = base.Update(obj);
            CreateSharing(smsMain.Id, smsMain.SharedToUsers);
            RecreateSharing(smsMain.Id, false);
            return smsMain;
        }

        /// <summary>
        /// Detail rows are deleted by SMSMainId even when no main record exists. For example, an id
        /// whose SMSMain is gone but which still has two SMSDetail rows still loses both rows.
        /// </summary>
        public override void Delete(Guid id)
        {
            // Loads through the overridden Get, so a missing record yields null and skips the link
            // and sharing cleanup.
            var smsMain = Get(id);
            if (smsMain != null)
            {
                Delete(smsMain);
            }
            var smsDetails = m_smsDetailDao.GetQuery<SMSDetail>().Where(e => e.SMSMainId == id).ToList();
            foreach (var smsDetail in smsDetails)
            {
                m_smsDetailDao.Delete(smsDetail);
            }
        }

        /// <summary>
        /// Removes every dependent row before the base delete, so no link, share or map row is left
        /// pointing at the deleted id. The sharing and map queries are materialized with ToList
        /// before their rows are deleted.
        /// </summary>
        public override void Delete(SMSMain smsMain)
        {
            foreach (SMSToContact smsToContact in m_smsToContactDao.GetQuery()
                .Where(e => e.SMSId == smsMain.Id))
            {
                m_smsToContactDao.Delete(smsToContact);
            }

            foreach (SMSToCompany smsToCompany in m_smsToCompanyDao.GetQuery()
                .Where(e => e.SMSId == smsMain.Id))
            {
                m_smsToCompanyDao.Delete(smsToCompany);
            }

            foreach (PrincipalObjectSharing sharing in m_principalObjectSharingDao.GetQuery().Where(e =>
                         e.EntityId == smsMain.Id
                         && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString()).ToList())
            {
                m_principalObjectSharingDao.Delete(sharing);
            }

            foreach (PrincipalSharingMap sharingMap in m_principalSharingMapDao.GetQuery().Where(e =>
                         e.EntityId == smsMain.Id
                         && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString()).ToList())
            {
                m_principalSharingMapDao.Delete(sharingMap);
            }

            base.Delete(smsMain);
        }

        /// <summary>
        /// Runs the whole batch in one RepeatableRead transaction, sending each entry through
        /// Delete(Guid) so that detail rows are removed too. An empty list does nothing.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<SMSMainListView> listViews)
        {
            if (listViews == null)
            {
                throw new ArgumentNullException(nameof(listViews));
            }

            foreach (SMSMainListView listView in listViews)
            {
                Delete(listView.Id);
            }
        }

        /// <summary>
        /// Picks the id source from the entity's type. deepView only matters for companies, and any
        /// type other than Contact or Company throws ArgumentOutOfRangeException.
        /// </summary>
        [Transaction(
            ReadOnly = true)]
        public ListResponse<SMSMainListView> LoadAllListView(PELDEBEX.ServerCluster.Object.Entity entity, bool deepView,
            PageSortFilter pageSortFilter)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (pageSortFilter == null)
            {
                throw new ArgumentNullException(nameof(pageSortFilter));
            }

            switch (entity.EntityType)
            {
                case PELDEBEX.ServerCluster.Object.EntityType.Contact:
                    return LoadByContact(entity.Id, pageSortFilter);
                case PELDEBEX.ServerCluster.Object.EntityType.Company:
                    return LoadByCompany(entity.Id, deepView, pageSortFilter);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns contacts first, then companies, each wrapped as an Entity with its type. An
        /// empty item id short-circuits to an empty list without querying.
        /// </summary>
        [Transaction(
            ReadOnly = true)]
        public IList<PELDEBEX.ServerCluster.Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            if (itemId == Guid.Empty)
            {
                return new List<PELDEBEX.ServerCluster.Object.Entity>();
            }

            IList<PELDEBEX.ServerCluster.Object.Entity> entities = new List<PELDEBEX.ServerCluster.Object.Entity>();
            // Both queries are deferred and execute when the loops below enumerate them.
            IEnumerable<Guid> cIds = m_smsToContactDao.GetQuery().Where(e => e.SMSId == itemId).Select(e => e.ContactId);
            IEnumerable<Guid> coIds = m_smsToCompanyDao.GetQuery().Where(e => e.SMSId == itemId)
                .Select(e => e.CompanyId);
            foreach (Guid itemId2 in cIds)
            {
                entities.Add(new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.Contact, itemId2));
            }

            foreach (Guid itemId2 in coIds)
            {
                entities.Add(new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.Company, itemId2));
            }

            return entities;
        }

        /// <summary>
        /// Returns false for a null entity, either empty id, or any entity type other than Contact
        /// or Company.
        /// </summary>
        [Transaction(
            ReadOnly = true)]
        public bool HasRelation(PELDEBEX.ServerCluster.Object.Entity entity, Guid itemId)
        {
            if (entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            switch (entity.EntityType)
            {
                case PELDEBEX.ServerCluster.Object.EntityType.Contact:
                    return m_smsToContactDao.GetQuery().Any(e => e.SMSId == itemId && e.ContactId == entity.Id);
                case PELDEBEX.ServerCluster.Object.EntityType.Company:
                    return m_smsToCompanyDao.GetQuery().Any(e => e.SMSId == itemId && e.CompanyId == entity.Id);
            }

            return false;
        }

        /// <summary>
        /// The map is rebuilt before the base sharing logic runs, inside a single RepeatableRead
        /// transaction.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            RecreateSharingMap(id);
            base.RecreateSharing(id, reIndex);
        }

        /// <summary>
        /// An empty contact id returns an empty response without querying. Otherwise the unexecuted
        /// id query is handed to the base paged loader.
        /// </summary>
        private ListResponse<SMSMainListView> LoadByContact(Guid contactId, PageSortFilter pageSortFilter)
        {
            if (contactId == Guid.Empty)
            {
                return new ListResponse<SMSMainListView>();
            }

            IEnumerable<Guid> ids = m_smsToContactDao.GetQuery().Where(e => e.ContactId == contactId)
                .Select(e => e.SMSId);
            return LoadAllListView(pageSortFilter, ids);
        }

        /// <summary>
        /// With deepView, the result also includes SMS records linked to any contact that sits on
        /// the right side of an active Company-to-Contact relation whose left side is this company.
        /// For example, if company C relates to contact K and SMS S links only to K, then S is
        /// listed for C.
        /// </summary>
        private ListResponse<SMSMainListView> LoadByCompany(Guid companyId, bool deepView,
            PageSortFilter pageSortFilter)
        {
            IQueryable<Guid> smsIdsFormCompany = m_smsToCompanyDao.GetQuery().Where(e => e.CompanyId == companyId)
                .Select(e => e.SMSId);
            if (deepView)
            {
                // Despite its name, this query yields SMS ids taken from the joined contact link
                // rows.
                IEnumerable<Guid> contactIdsFromCompany = m_entityRelationDao.GetQuery()
                    .Join(m_smsToContactDao.GetQuery(), e => e.RightId, e => e.ContactId, (er, ic) => new { er, ic })
                    .Where(e =>
                        e.er.LeftType == PELDEBEX.ServerCluster.Object.EntityType.Company &&
                        e.er.RightType == PELDEBEX.ServerCluster.Object.EntityType.Contact &&
                        !e.er.IsRemoved && e.er.LeftId == companyId
                    ).Select(e => e.ic.SMSId);
                // Both id sources are passed as a list to the base overload that accepts several
                // id queries.
                return LoadAllListView(pageSortFilter, new List<IEnumerable<Guid>>() { smsIdsFormCompany, contactIdsFromCompany });
            }

            return LoadAllListView(pageSortFilter, smsIdsFormCompany);
        }

        /// <summary>
        /// Awaits an already completed task, so the method body runs synchronously. It takes the
        /// first record whose SMS number and customer number both match exactly, then reloads it
        /// through Get to fill the id lists.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public async Task<SMSMain> GetByCustomerNumber(string smsNumber, string customerNumber)
        {
            await System.Threading.Tasks.Task.CompletedTask;

            SMSMain smsMain = m_objectDao.GetQuery().FirstOrDefault(s =>
                s.SMSNumber == smsNumber && s.CustomerNumber == customerNumber);
            if (smsMain == null)
            {
                return null;
            }

            return Get(smsMain.Id);
        }

        /// <summary>
        /// Matches on owner and customer number. Each hit is reloaded through Get, which costs one
        /// base load and three link queries per record.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public async Task<IList<SMSMain>> GetByCustomerNumber(Guid ownerId, string customerNumber)
        {
            await System.Threading.Tasks.Task.CompletedTask;

            List<SMSMain> smsMains = m_objectDao.GetQuery<SMSMain>().Where(s =>
                s.CustomerNumber == customerNumber && s.OwnerId == ownerId).ToList();
            return smsMains.Select(smsMain => Get(smsMain.Id)).ToList();
        }

        /// <summary>
        /// Makes the explicit share rows for this SMS match userIds exactly. For example, if the
        /// existing shares are {A, B} and userIds is {B, C}, the method adds C with CanDelete,
        /// deletes A and leaves B untouched. Except returns distinct ids, so duplicates in userIds
        /// still produce only one row.
        /// </summary>
        private void CreateSharing(Guid smsId, IList<Guid> userIds)
        {
            if (smsId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(smsId), "The SMS id must not be empty.");
            }

            if (userIds == null)
            {
                throw new ArgumentNullException(nameof(userIds));
            }

            // Requires that the record is already stored, which is why Save and Update call this
            // only after the base call.
            if (!m_objectDao.Exists(smsId))
            {
                throw new ArgumentOutOfRangeException(nameof(smsId), string.Format("The SMS {0} does not exist.", smsId));
            }

            List<PrincipalObjectSharing> sharings = m_principalObjectSharingDao.GetQuery()
                .Where(e => e.EntityId == smsId && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString())
                .ToList();
            IList<Guid> sharedUserIds = sharings.Select(e => e.PrincipalId).ToList();
            foreach (Guid userId in userIds.Except(sharedUserIds))
            {
                // Every new share is recorded as a User principal with CanDelete rights on the
                // SMS.
                PrincipalObjectSharing principalObjectSharing = new PrincipalObjectSharing(
                    PELDEBEX.ServerCluster.Object.EntityType.User.ToString(), userId,
                    PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString(), smsId,
                    AccessRight.CanDelete);
                m_principalObjectSharingDao.Save(principalObjectSharing);
            }

            foreach (PrincipalObjectSharing sharing in sharings.Where(e => !userIds.Contains(e.PrincipalId)))
            {
                m_principalObjectSharingDao.Delete(sharing);
            }
        }

        /// <summary>
        /// Computes the set of users who should see this SMS: sharers and owners of its linked,
        /// non-removed contacts and companies, plus explicitly shared users. It then removes the
        /// SMS owner and admin or disabled users and syncs the map rows to that set. The HashSet
        /// keeps a user reached through several routes only once.
        /// </summary>
        private void RecreateSharingMap(Guid smsId)
        {
            // If the record is missing, SingleOrDefault yields Guid.Empty, and the Remove below
            // then has no effect.
            Guid ownerId = m_objectDao.GetQuery().Where(e => e.Id == smsId)
                .Select(e => e.OwnerId).SingleOrDefault();
            HashSet<Guid> userIds = new HashSet<Guid>();

            #region add userIds

            IList<Guid> contactIds = m_smsToContactDao.GetQuery().Where(e => e.SMSId == smsId)
                .Select(e => e.ContactId).ToList();
            // Deferred until ToList. contactIds is a local list used inside the query as a
            // Contains filter.
            var contactSharingRecord = m_sharedEntityDao.GetQuery().Where(e =>
                !e.IsRemoved
                && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.Contact
                && contactIds.Contains(e.EntityId)
            ).Select(e => e.UserId);
            foreach (Guid userId in contactSharingRecord.ToList())
            {
                userIds.Add(userId);
            }

            List<Guid> ownerIds = m_contactDao.GetQuery().Where(e => !e.IsRemoved && contactIds.Contains(e.Id))
                .Select(e => e.OwnerId).ToList();
            foreach (Guid userId in ownerIds)
            {
                userIds.Add(userId);
            }

            IList<Guid> companyIds = m_smsToCompanyDao.GetQuery().Where(e => e.SMSId == smsId)
                .Select(e => e.CompanyId).ToList();
            var companySharingRecord = m_sharedEntityDao.GetQuery().Where(e =>
                !e.IsRemoved
                && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.Company
                && companyIds.Contains(e.EntityId)
            ).Select(e => e.UserId);
            foreach (Guid userId in companySharingRecord.ToList())
            {
                userIds.Add(userId);
            }

            ownerIds = m_companyDao.GetQuery().Where(e => !e.IsRemoved && companyIds.Contains(e.Id))
                .Select(e => e.OwnerId).ToList();
            foreach (Guid userId in ownerIds)
            {
                userIds.Add(userId);
            }

            // Explicit shares are added so that the map also covers users shared directly through
            // CreateSharing.
            List<Guid> onlyadduserIds = m_principalObjectSharingDao.GetQuery()
                .Where(e => e.EntityId == smsId && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString())
                .Select(e => e.PrincipalId).ToList();
            foreach (Guid userId in onlyadduserIds)
            {
                userIds.Add(userId);
            }

            #endregion

            #region delete userIds

            // Removing an id that is not in the set is a no-op, so the owner and excluded users
            // can be removed without checking first.
            userIds.Remove(ownerId);
            foreach (Guid userId in m_queryService.LoadAllAdminOrDisabledUserIds())
            {
                userIds.Remove(userId);
            }

            #endregion

            #region update PrincipalSharingMap for quick search

            // Adds map rows for users in the set that have no row yet, each with CanDelete rights.
            IList<PrincipalSharingMap> sharingMaps = m_principalSharingMapDao.GetQuery().Where(e =>
                    e.EntityId == smsId && e.EntityType == PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString())
                .ToList();
            IList<Guid> mappedUserIds = sharingMaps.Select(e => e.UserId).ToList();
            foreach (Guid userId in userIds.Except(mappedUserIds))
            {
                PrincipalSharingMap principalSharingMap = new PrincipalSharingMap(userId,
                    PELDEBEX.ServerCluster.Object.EntityType.SMS.ToString(), smsId, AccessRight.CanDelete);
                m_principalSharingMapDao.Save(principalSharingMap);
            }

            foreach (PrincipalSharingMap removedPrincipalSharingMap in sharingMaps.Where(e => !userIds.Contains(e.UserId)))
            {
                // A map row for a user who dropped out of the set is kept if that user still has
                // an explicit share row with the same EntityId. This check matches on entity id
                // only. For example, an owner who also holds an explicit share is removed from the
                // set but keeps the map row.
                if (!m_principalObjectSharingDao.GetQuery()
                        .Any(e => e.PrincipalId == removedPrincipalSharingMap.UserId
                                  && e.EntityId == removedPrincipalSharingMap.EntityId))
                {
                    m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
                }
            }

            #endregion
        }
    }
}
