/*
 * Keeps waybill records in step with their link rows to contacts and companies, an explicit
 * per-user share list, and a derived per-user sharing map, all on top of the generic entity
 * service. Save writes the waybill and then its contact and company links. It then reconciles the
 * explicit share list and last rebuilds the derived map, which reads both of those. Update runs
 * the same two sharing steps but leaves link rows alone. Delete removes the links, the waybill and
 * both sharing tables. List views are selected by contact or by company, and a company can
 * optionally be widened to its related contacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;
using NHibernate;
using System.Data;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using NHibernate.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 运单表实现类
    /// </summary>
    public class WaybillService : EntityService<Waybill, WaybillListView, WaybillIndex>, IWaybillService
    {
        /// <summary>
        /// Link rows joining a waybill to contacts and to companies; they drive list views,
        /// related-entity lookups and the derived sharing map.
        /// </summary>
        private readonly IWaybillToContactDao _WaybillToContactDao;
        private readonly IWaybillToCompanyDao _WaybillToCompanyDao;
        #region 专享

        /// <summary>
        /// Derived sharing rows with EntityType "Waybill", rebuilt by CreateSharingMap from links,
        /// owners and explicit shares.
        /// </summary>
        private readonly IPrincipalSharingMapDao _PrincipalSharingMapDao;

        private readonly IEntityRelationDao _EntityRelationDao;

        private readonly ISharedEntityDao _SharedEntityDao;

        private readonly IContactDao _ContactDao;

        private readonly ICompanyDao _CompanyDao;

        /// <summary>
        /// Explicit share rows with EntityType "Waybill", kept equal to SharedToUsers by
        /// SaveSharing and read back by Get.
        /// </summary>
        private readonly IPrincipalObjectSharingDao _PrincipalObjectSharingDao;

        #endregion

        #region 构造函数


        public WaybillService(IWaybillDao waybillDao, IIndexDao indexDao, IQueryService queryService,
            #region 专享

            IWaybillToContactDao waybillToContactDao, IPrincipalSharingMapDao principalSharingMapDao,
            IWaybillToCompanyDao waybillToCompanyDao,IEntityRelationDao entityRelationDao, ISharedEntityDao sharedEntityDao, IContactDao contactDao, ICompanyDao companyDao, IPrincipalObjectSharingDao principalObjectSharingDao)
            : base(waybillDao, indexDao, queryService)
        {
            _WaybillToContactDao = waybillToContactDao;
            _PrincipalSharingMapDao = principalSharingMapDao;
            _WaybillToCompanyDao = waybillToCompanyDao;
            _EntityRelationDao = entityRelationDao;
            _SharedEntityDao = sharedEntityDao;
            _ContactDao = contactDao;
            _CompanyDao = companyDao;
            _PrincipalObjectSharingDao = principalObjectSharingDao;
        }
        #endregion

        #endregion

        /// <summary>
        /// Flattens both addresses to their Street1 values only, so other address lines never reach
        /// the list view.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Waybill, WaybillListView>> EntityToListView()
        {
            return item => new WaybillListView
            {
                Id = item.Id,
                Version = item.Version,
                CreatedBy = item.CreatedBy,
                CreatedOn = item.CreatedOn,
                ModifiedBy = item.ModifiedBy,
                ModifiedOn = item.ModifiedOn,
                OwnerId = item.OwnerId,
                WaybillNumber = item.WaybillNumber,
                Status = item.Status,
                DeliverToTime = item.DeliverToTime,
                PickupAtStreet = item.PickupAtAddress.Street1,
                DeliverToStreet = item.DeliverToAddress.Street1
            };
        }

        #region 获取所有视图实体

        #region 获取所有有权限列表视图

        /// <summary>
        /// Contact path: an empty id returns an empty response without querying; otherwise the
        /// waybill ids stay an unexecuted query handed to the base list loader.
        /// </summary>
        private ListResponse<WaybillListView> LoadAllListView(Guid contactId, PageSortFilter pageSortFilter)
        {
            if (contactId == Guid.Empty)
            {
                return new ListResponse<WaybillListView>();
            }

            var waybillIds = _WaybillToContactDao.GetQuery().Where(n => n.ContactId == contactId).Select(n=>n.WaybillId);

            return LoadAllListView(pageSortFilter, waybillIds);
        }

        /// <summary>
        /// Company path: waybills linked directly to the company, plus, with deepView, waybills
        /// linked to contacts that an active relation of Type 1 ties to that company (left side
        /// Company, right side Contact).
        /// </summary>
        private ListResponse<WaybillListView> LoadAllListView(Guid companyId, bool deepView, PageSortFilter pageSortFilter)
        {
            var waybillIds = _WaybillToCompanyDao.GetQuery().Where(n => n.CompanyId == companyId).Select(n => n.WaybillId);

            if (deepView)
            {
                var json = _EntityRelationDao.GetQuery();

                var waybillToContacts = _WaybillToContactDao.GetQuery();
                var waybillIds2 = json
                    .Join(waybillToContacts, n => n.RightId, m => m.ContactId, (er, ic) => new { er, ic })
                    .Where(i => (int)i.er.LeftType == (int)Object.EntityType.Company && (int)i.er.RightType == (int)Object.EntityType.Contact && !i.er.IsRemoved && i.er.LeftId == companyId && (int)i.er.Type == 1)
                    .Select(ir => ir.ic.WaybillId);

                // The direct and the deep id sets go to the overload as two separate sequences
                // rather than one merged query.
                var ids = new List<IEnumerable<Guid>>(){waybillIds,waybillIds2};

                return LoadAllListView(pageSortFilter, ids);
            }

            return LoadAllListView(pageSortFilter, waybillIds);
        }

        #endregion

        #region 获取所有相关实体

        /// <summary>
        /// Lists contacts first, then companies, each as a typed Entity; an empty id returns an
        /// empty list without querying.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<Object.Entity> LoadAllEntitiesByWaybillId(Guid waybillId)
        {
            if (waybillId == Guid.Empty)
            {
                return new List<Object.Entity>();
            }

            IList<Object.Entity> list = new List<Object.Entity>();

            var entityIds = _WaybillToContactDao.GetQuery().Where(n => n.WaybillId == waybillId).Select(n => n.ContactId);
            var entityIds2 = _WaybillToCompanyDao.GetQuery().Where(n => n.WaybillId == waybillId).Select(n => n.CompanyId);

            foreach (var entityId in entityIds)
            {
                list.Add(new Object.Entity(Object.EntityType.Contact, entityId));
            }

            foreach (var entityId in entityIds2)
            {
                list.Add(new Object.Entity(Object.EntityType.Company, entityId));
            }
            return list;
        }

        #endregion
        #endregion

        #region 保存对象

        /// <summary>
        /// Link rows are created only here, so each non-empty ContactId or CompanyId on a new
        /// waybill gets exactly one link row.
        /// </summary>
        public override Waybill Save(Waybill waybill)
        {
            var item = base.Save(waybill);
            if (item.ContactId != Guid.Empty)
            {
                var waybillToContact = new WaybillToContact()
                {
                    WaybillId = item.Id,
                    ContactId = item.ContactId
                };
                _WaybillToContactDao.Save(waybillToContact);
            }
            if (item.CompanyId != Guid.Empty)
            {
                var waybillToCompany = new WaybillToCompany()
                {
                    WaybillId = item.Id,
                    CompanyId = item.CompanyId
                };
                _WaybillToCompanyDao.Save(waybillToCompany);
            }
            // SaveSharing must come after base.Save because it throws unless the waybill already
            // exists; a null SharedToUsers also throws here, after the waybill and links are
            // written.
            SaveSharing(item.Id, item.SharedToUsers);
            #region 专享

            // Runs last because the derived map reads the link rows and explicit share rows
            // written just above.
            RecreateSharing(item.Id, false);
            #endregion

            return item;
        }

        /// <summary>
        /// Only sharing is reconciled; the contact and company link rows are left as they are.
        /// </summary>
        public override Waybill Update(Waybill obj)
        {
            var item = base.Update(obj);

            SaveSharing(item.Id, item.SharedToUsers);
            #region 专享

            RecreateSharing(item.Id, false);
            #endregion

            return item;
        }
        #endregion

        public override Waybill Get(Guid id)
        {
            var item = base.Get(id);
            if (item == null)
            {
                return null;
            }

            var model = item;
            // SharedToUsers is filled from the explicit share rows, so a Get followed by Update
            // keeps the same share list unless the caller changes it.
            model.SharedToUsers = _PrincipalObjectSharingDao.GetQuery()
                .Where(n => n.EntityId == id && n.EntityType == "Waybill").Select(n => n.PrincipalId).ToList();
            return model;
        }

        public override void Delete(Guid id)
        {
            // Get returns null for an unknown id; such an id has nothing left to delete.
            var waybill = Get(id);
            if (waybill != null)
            {
                Delete(waybill);
            }
        }

        /// <summary>
        /// Link rows are removed before base.Delete and both sharing tables after it; each sharing
        /// query is materialised with ToList before rows are deleted from it.
        /// </summary>
        public override void Delete(Waybill waybill)
        {
            foreach (var waybillToContact in _WaybillToContactDao.GetQuery().Where(n => n.WaybillId == waybill.Id))
            {
                _WaybillToContactDao.Delete(waybillToContact);
            }
            foreach (var waybillToCompany in _WaybillToCompanyDao.GetQuery().Where(n => n.WaybillId == waybill.Id))
            {
                _WaybillToCompanyDao.Delete(waybillToCompany);
            }
            base.Delete(waybill);
            foreach (var principalObjectSharing in _PrincipalObjectSharingDao.GetQuery()
                .Where(n => n.EntityId == waybill.Id && n.EntityType == "Waybill").ToList())
            {
                _PrincipalObjectSharingDao.Delete(principalObjectSharing);
            }

            #region 专享

            foreach (var principalSharingMap in _PrincipalSharingMapDao.GetQuery()
                .Where(n => n.EntityId == waybill.Id && n.EntityType == "Waybill").ToList())
            {
                _PrincipalSharingMapDao.Delete(principalSharingMap);
            }

            #endregion
        }

        /// <summary>
        /// Runs every delete in one RepeatableRead transaction; ids that Get cannot find are
        /// skipped.
        /// </summary>
        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public void Delete(IList<WaybillListView> waybillListViews)
        {
            if (waybillListViews == null)
            {
                throw new ArgumentNullException("waybillListViews", "运单表集合不能为空");
            }
            foreach (var waybillListView in waybillListViews)
            {
                Delete(waybillListView.Id);
            }
        }

        /// <summary>
        /// Reconciles the explicit share rows with userIds. For example, stored {A,B} and requested
        /// {B,C} saves a row for C, deletes A and leaves B untouched. An empty list removes every
        /// share row.
        /// </summary>
        private void SaveSharing(Guid waybillId, IList<Guid> userIds)
        {
            if (waybillId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("waybillId", "参数里运单表的Id为空");
            }

            if (userIds == null)
            {
                throw new ArgumentNullException("userIds");
            }

            if (!m_objectDao.Exists(waybillId))
            {
                throw new ArgumentOutOfRangeException("waybillId", string.Format("参数里运单表主键[{0}]不存在", waybillId));
            }

            var waybillToSharingUsers = _PrincipalObjectSharingDao.GetQuery()
                .Where(n => n.EntityId == waybillId && n.EntityType == "Waybill").ToList();
            var userIds2 = waybillToSharingUsers.Select(n => n.PrincipalId).ToList();
            // Except also drops repeated ids, so a user listed twice gets one row.
            var a = userIds.Except(userIds2);
            foreach (var userId in a)
            {
                var principalObjectSharing = new PrincipalObjectSharing("User", userId, "Waybill", waybillId, AccessRight.Read);
                _PrincipalObjectSharingDao.Save(principalObjectSharing);
            }
            foreach (var principalObjectSharing in waybillToSharingUsers.Where(n => !userIds.Contains(n.PrincipalId)))
            {
                _PrincipalObjectSharingDao.Delete(principalObjectSharing);
            }
        }

        #region 专享
        /// <summary>
        /// 重新生成共享
        /// </summary>
        /// <param name="id">共享对象Id</param>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            // The derived map is built before the base rebuild runs, so the base step sees the
            // current map.
            CreateSharingMap(id);

            base.RecreateSharing(id, reIndex);
        }
        /// <summary>
        /// 创建专属共享
        /// </summary>
        /// <param name="waybillId">运单Id</param>
        private void CreateSharingMap(Guid waybillId)
        {
            // Owner of the waybill; if no such waybill exists SingleOrDefault yields Guid.Empty.
            var createdUser = m_objectDao.GetQuery().Where(n => n.Id == waybillId).Select(n => n.OwnerId).SingleOrDefault();

            // A set, because one user can be reached through several contacts, companies or
            // explicit shares but needs only one map row.
            var userIds = new HashSet<Guid>();

            #region 联系人设置专享

            //联系人
            var contactIds = _WaybillToContactDao.GetQuery().Where(n => n.WaybillId == waybillId).Select(n=>n.ContactId).ToList();

            // Users that non-removed share rows on any linked contact point to.
            foreach (var forId in _SharedEntityDao.GetQuery().Where(n =>  !n.IsRemoved && (int)n.EntityType == (int)Object.EntityType.Contact && contactIds.Contains(n.EntityId)).Select(n=>n.UserId).ToList())
            {
                userIds.Add(forId);
            }

            // Owners of the linked contacts that are not removed.
            foreach (var i in _ContactDao.GetQuery().Where(n => !n.IsRemoved && contactIds.Contains(n.Id)).Select(n => n.OwnerId).ToList())
            {
                userIds.Add(i);
            }

            var companyIds = _WaybillToCompanyDao.GetQuery().Where(n => n.WaybillId == waybillId).Select(n => n.CompanyId).ToList();

            foreach (var forId in _SharedEntityDao.GetQuery().Where(n => !n.IsRemoved && (int)n.EntityType == (int)Object.EntityType.Company && companyIds.Contains(n.EntityId)).Select(n => n.UserId).ToList())
            {
                userIds.Add(forId);
            }

            foreach (var i in _CompanyDao.GetQuery().Where(n => !n.IsRemoved && companyIds.Contains(n.Id)).Select(n => n.OwnerId).ToList())
            {
                userIds.Add(i);
            }

            // Users on the explicit share list are added as well, so the map is a superset of that
            // list after removal of owner and admin or disabled users.
            foreach (var i in _PrincipalObjectSharingDao.GetQuery().Where(n => n.EntityId == waybillId && n.EntityType == "Waybill").Select(n => n.PrincipalId).ToList())
            {
                userIds.Add(i);
            }


            #endregion

            //不能有自己
            userIds.Remove(createdUser);

            //不能有admin用户
            foreach (var userId in m_queryService.LoadAllAdminOrDisabledUserIds())
            {
                userIds.Remove(userId);
            }

            #region 处理权限

            // Existing map rows are compared against the new set: missing users are added, users
            // no longer in the set are removed.
            var principalSharingMaps = _PrincipalSharingMapDao.GetQuery().Where(n => n.EntityId == waybillId && n.EntityType == "Waybill").ToList();

            var sharedUserIds = principalSharingMaps.Select(n => n.UserId).ToList();

            var a = userIds.Except(sharedUserIds);
            // Each new row grants Read; existing rows are kept as they are.
            foreach (var userId in a)
            {
                var principalSharingMap = new Permission.PrincipalSharingMap(userId, "Waybill", waybillId, AccessRight.Read);
                _PrincipalSharingMapDao.Save(principalSharingMap);
            }

            // A stale row is deleted only when no explicit share row links that user to the same
            // entity id. For example, if user U left the set but still has an explicit share on
            // this id, U's map row stays.
            foreach (var principalSharingMap in principalSharingMaps.Where(n => !userIds.Contains(n.UserId)))
            {
                var removedPrincipalSharingMap = principalSharingMap;
                var idHasSharingToUser =
                    _PrincipalObjectSharingDao.GetQuery().Any(n => n.PrincipalId == removedPrincipalSharingMap.UserId && n.EntityId == removedPrincipalSharingMap.EntityId);
                if (!idHasSharingToUser)
                {
                    _PrincipalSharingMapDao.Delete(removedPrincipalSharingMap);
                }
            }

            #endregion
        }
        #endregion

        #region 视图相关

        [Transaction(ReadOnly = true)]
        public ListResponse<WaybillListView> LoadAllListView(Object.Entity entity, bool deepView, PageSortFilter pageSortFilter)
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
                case Object.EntityType.Company:
                    return LoadAllListView(entity.Id, deepView, pageSortFilter);
                case Object.EntityType.Contact:
                    return LoadAllListView(entity.Id, pageSortFilter);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        [Transaction(ReadOnly = true)]
        public IList<Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            if (itemId == Guid.Empty)
            {
                return new List<Object.Entity>();
            }
            IList<Object.Entity> entities = new List<Object.Entity>();

            var entityIds0 = _WaybillToContactDao.GetQuery().Where(n => n.WaybillId == itemId).Select(n=>n.ContactId);
            var entityIds = _WaybillToCompanyDao.GetQuery().Where(n => n.WaybillId == itemId).Select(n=>n.CompanyId);

            foreach (var entityId in entityIds0)
            {
                entities.Add(new Object.Entity(Object.EntityType.Contact, entityId));
            }
            foreach (var entityId in entityIds)
            {
                entities.Add(new Object.Entity(Object.EntityType.Company, entityId));
            }
            return entities;
        }

        [Transaction(ReadOnly = true)]
        public bool HasRelation(Object.Entity entity, Guid itemId)
        {
            if (entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            switch (entity.EntityType)
            {
                case Object.EntityType.Company:
                    return _WaybillToCompanyDao.GetQuery().Any(n => n.WaybillId == itemId && n.CompanyId == entity.Id);
                case Object.EntityType.Contact:
                    return _WaybillToContactDao.GetQuery().Any(n => n.WaybillId == itemId && n.ContactId == entity.Id);
                default:
                    return false;
            }
        }

        #endregion
    }
}
