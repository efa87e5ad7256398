/*
 * Notification hooks for the entity lifecycle. Save, update and delete each receive the entity's
 * list view, and some overloads add an explicit list of recipient user ids. Both type parameters
 * are contravariant and are bound to EntityBase and EntityListView.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityMessageService<in TEntity, in TEntityListView> where TEntity : EntityBase where TEntityListView : EntityListView
    {
        void OnSaved(TEntityListView entityListView);

        void OnSaved(TEntityListView entityListView, IList<Guid> toUserIds);

        void OnUpdated(TEntityListView entityListView);

        void OnUpdated(TEntityListView entityListView, IList<Guid> toUserIds);

        /// <summary>
        /// Delete has only the overload that takes explicit user ids.
        /// </summary>
        void OnDeleted(TEntityListView entityListView, IList<Guid> toUserIds);

        IList<Guid> LoadRelateUserIds(Guid entityId, Guid ownerId);

        void RefreshEntity(TEntity entity);

        /// <summary>
        /// The Object qualifier picks the Entity type from the Object namespace rather than the
        /// enclosing Entity namespace.
        /// </summary>
        void RefreshEntity(IList<Object.Entity> entities, TEntity entity, IList<Guid> toUserIds);
    }
}
