using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Thin pass-through from the sync interface to an object service. Every operation goes
    /// straight to objectService with no sync-specific checks or extra logic.
    /// </summary>
    public class WordPressSyncJalneLixEntityService<TEntity> : ISyncEntityService<Guid,TEntity> where TEntity: class, IObjectBase, IObjectBase<Guid>
    {
        /// <summary>
        /// The injected service is assigned once in the constructor and never replaced. A null
        /// value is not rejected there and only fails when an operation first uses it.
        /// </summary>
        private readonly IObjectService<TEntity> objectService;

        public WordPressSyncJalneLixEntityService(IObjectService<TEntity> objectService)
        {
            // No null check is made here.
            this.objectService = objectService;
        }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="syncConfig">
        /// The <see cref="SyncConfig" /> object.
        /// </param>
        public virtual void Initialize(SyncConfig syncConfig)
        {
        }

        /// <summary>
        /// Gets the entity with the given id.
        /// </summary>
        /// <param name="id">
        /// The id of the entity.
        /// </param>
        /// <returns>
        /// A <typeparamref name="TEntity"/> object.
        /// </returns>
        public virtual TEntity Get(Guid id)
        {
            // Whatever the object service returns for an unknown id is passed back to the caller
            // unchanged.
            return objectService.Get(id);
        }

        /// <summary>
        /// Saves the entity.
        /// </summary>
        /// <param name="entity">
        /// This <typeparamref name="TEntity"/> object will be inserted.
        /// </param>
        /// <returns>
        /// A <typeparamref name="TEntity"/> object.
        /// </returns>
        public virtual TEntity Save(TEntity entity)
        {
            // Save and Update return the object service's result, which callers should use instead
            // of the entity they passed in.
            return objectService.Save(entity);
        }

        /// <summary>
        /// Updates the entity.
        /// </summary>
        /// <param name="entity">
        /// This <typeparamref name="TEntity"/> object will be updated.
        /// </param>
        /// <returns>
        /// A <typeparamref name="TEntity"/> object.
        /// </returns>
        public virtual TEntity Update(TEntity entity)
        {
            return objectService.Update(entity);
        }

        /// <summary>
        /// Deletes the entity with the given id.
        /// </summary>
        /// <param name="id">
        /// The id of the entity to delete.
        /// </param>
        public virtual void Delete(Guid id)
        {
            // Deletion rules, such as soft delete versus removal, are left entirely to the object
            // service.
            objectService.Delete(id);
        }

        /// <summary>
        /// Gets the distinctions of the entity.
        /// </summary>
        /// <returns>
        /// The distinctions corresponding to the entity.
        /// </returns>
        public virtual IList<string> GetDistinction(TEntity entity)
        {
            // Returns a new empty list on every call, so by default entities report no
            // distinctions. Callers may modify the list without affecting the service.
            return new List<string>();
        }
    }
}
