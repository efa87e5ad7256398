/*
 * Callers get the IEntityService contract of a wrapped entity service, and writes also produce
 * notices. Reads, queries, access checks and the Changed event go straight through to the wrapped
 * service. Save and Update forward first, then build the list view from the returned entity and
 * hand it to the message service. Deletes run the other way round: the list view and the
 * recipients are gathered while the entity still exists, then the entity is deleted, and only then
 * is the deletion announced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Hands each call on to the entity service; after each write the message service tells the
    /// related users about the entity's list view (a deletion before the entity is gone).
    /// </summary>
    public abstract class EntityServiceProxy<TEntity, TListView, TIEntityService, TIEntityMessageService> : IEntityService<TEntity, TListView>
        where TEntity : EntityBase
        where TListView : EntityListView
        where TIEntityService : IEntityService<TEntity, TListView>
        where TIEntityMessageService : IEntityMessageService<TEntity, TListView>
    {
        protected readonly TIEntityService m_entityService;

        protected readonly TIEntityMessageService m_entityMessageService;

        protected EntityServiceProxy(TIEntityService entityService, TIEntityMessageService entityMessageService)
        {
            m_entityService = entityService;
            m_entityMessageService = entityMessageService;
        }

        /// <summary>
        /// Handlers are stored on the wrapped service, not on this proxy, so any event that service
        /// raises reaches them.
        /// </summary>
        public virtual event EventHandler<ChangedEventArgs> Changed
        {
            add { m_entityService.Changed += value; }
            remove { m_entityService.Changed -= value; }
        }

        public virtual void Initialize() => m_entityService.Initialize();

        public virtual Type GetObjectType() => m_entityService.GetObjectType();

        public virtual void ObjectChanged(object sender, ChangedEventArgs changedEventArgs) => m_entityService.ObjectChanged(sender, changedEventArgs);

        public virtual bool Exists(Guid id) => m_entityService.Exists(id);

        public virtual IList<TEntity> LoadAll() => m_entityService.LoadAll();

        public virtual ListResponse<TEntity> LoadAll(PageSortFilter pageSortFilter) => m_entityService.LoadAll(pageSortFilter);

        public virtual TEntity Get(Guid id) => m_entityService.Get(id);

        public virtual TEntity Load(Guid id) => m_entityService.Load(id);

        public virtual IList<TEntity> LoadAllByIds(IList<Guid> ids) => m_entityService.LoadAllByIds(ids);

        public virtual TEntity Save(TEntity entity)
        {
            // No notice is sent if Save throws. The view comes from the saved entity, not the
            // argument, so values the service sets during the save appear in the notice.
            TEntity saved = m_entityService.Save(entity);
            // GetListView is the virtual member here, so a subclass that overrides it changes what
            // save and update notices carry.
            m_entityMessageService.OnSaved(GetListView(saved));
            return saved;
        }

        public virtual TEntity Save(TEntity entity, bool replicateMode)
        {
            // The notice is the same whether or not replicateMode is set.
            TEntity saved = m_entityService.Save(entity, replicateMode);
            m_entityMessageService.OnSaved(GetListView(saved));
            return saved;
        }

        public virtual TEntity Update(TEntity entity)
        {
            TEntity updated = m_entityService.Update(entity);
            m_entityMessageService.OnUpdated(GetListView(updated));
            return updated;
        }

        public virtual void Delete(TEntity entity)
        {
            // The wrapped service's GetListView is called directly here, so a subclass override of
            // GetListView does not affect delete notices. Both lookups must come before Delete,
            // since afterwards the entity and its relations may no longer be readable.
            TListView listView = m_entityService.GetListView(entity);
            IList<Guid> toUserIds = m_entityMessageService.LoadRelateUserIds(entity.Id, entity.OwnerId);
            m_entityService.Delete(entity);
            m_entityMessageService.OnDeleted(listView, toUserIds);
        }

        public virtual void Delete(Guid id)
        {
            TListView listView = m_entityService.GetListView(id);
            // An id with no list view is still passed on to Delete, but no recipients are loaded
            // and no notice is sent.
            IList<Guid> toUserIds = listView == null ? null : m_entityMessageService.LoadRelateUserIds(id, listView.OwnerId);
            m_entityService.Delete(id);
            if (listView != null)
            {
                m_entityMessageService.OnDeleted(listView, toUserIds);
            }
        }

        public virtual void Delete(IList<TListView> listViews)
        {
            // Recipients are keyed by id before anything is deleted. For example, views A and B
            // owned by O give {A: users(A, O), B: users(B, O)}. Duplicate ids make ToDictionary
            // throw, so nothing is deleted. An empty list still reaches Delete but sends no
            // notices.
            var toUserIds = listViews.ToDictionary(e => e.Id, e => m_entityMessageService.LoadRelateUserIds(e.Id, e.OwnerId));
            m_entityService.Delete(listViews);
            foreach (TListView listView in listViews)
            {
                m_entityMessageService.OnDeleted(listView, toUserIds[listView.Id]);
            }
        }

        public virtual ListResponse<EntityView> LoadAllEntityView(PageSortFilter pageSortFilter, IQueryable<Guid> filterIds) => m_entityService.LoadAllEntityView(pageSortFilter, filterIds);

        public virtual IQueryable<Guid> LoadAllIds(IQueryable<Guid> ids, AccessRight requiredAccessRight) => m_entityService.LoadAllIds(ids, requiredAccessRight);

        public virtual bool HasAccessRight(Guid id, AccessRight requiredAccessRight) => m_entityService.HasAccessRight(id, requiredAccessRight);

        public virtual void RecreateSharing(Guid id, bool reIndex = true) => m_entityService.RecreateSharing(id, reIndex);

        public virtual Guid GetOwnerId(Guid id) => m_entityService.GetOwnerId(id);

        public virtual ListResponse<TListView> LoadAllListView(PageSortFilter pageSortFilter) => m_entityService.LoadAllListView(pageSortFilter);

        public virtual ListResponse<TListView> LoadAllListView(Object.Entity entity, bool deepView, PageSortFilter pageSortFilter) => m_entityService.LoadAllListView(entity, deepView, pageSortFilter);

        public virtual IList<TListView> LoadAllListView(IList<Guid> ids) => m_entityService.LoadAllListView(ids);

        public virtual TListView GetListView(Guid id) => m_entityService.GetListView(id);

        public virtual TListView GetListView(TEntity entity) => m_entityService.GetListView(entity);

        public virtual IList<Object.Entity> LoadAllRelatedEntities(Guid itemId) => m_entityService.LoadAllRelatedEntities(itemId);

        public virtual bool HasRelation(Object.Entity entity, Guid itemId) => m_entityService.HasRelation(entity, itemId);
    }
}
