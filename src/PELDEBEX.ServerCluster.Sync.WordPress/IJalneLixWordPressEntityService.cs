namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Pairs a local object with the WordPress entity it wraps. The first type parameter must be an
    /// JalneLixWordPressObject of the second.
    /// </summary>
    public interface IJalneLixWordPressEntityService<TJalneLixWordPressEntity, TWordPressEntity>
        where TJalneLixWordPressEntity : JalneLixWordPressObject<TWordPressEntity>
        where TWordPressEntity : WordPressEntity
    {
        TJalneLixWordPressEntity Save(TJalneLixWordPressEntity jalneLixWordPressEntity);

        /// <summary>
        /// Load and Get are kept as separate calls. Their behaviour when no record matches is left
        /// to the implementation.
        /// </summary>
        TJalneLixWordPressEntity Load(Guid id);

        TJalneLixWordPressEntity Get(Guid id);

        TJalneLixWordPressEntity Update(TJalneLixWordPressEntity jalneLixWordPressEntity);

        void Delete(TJalneLixWordPressEntity jalneLixWordPressEntity);

        /// <summary>
        /// Deletes by id, for when the caller does not have the object.
        /// </summary>
        void Delete(Guid id);

        ListResponse<TJalneLixWordPressEntity> LoadAll(PageSortFilter pageSortFilter);

        /// <summary>
        /// WordPress ids are longs, while local ids are Guids.
        /// </summary>
        TWordPressEntity GetWordPressEntity(long id);

        /// <summary>
        /// Returns every WordPress entity, with no paging.
        /// </summary>
        IList<TWordPressEntity> LoadAllWordPressEntities();

        /// <summary>
        /// Creates or updates the record in one call.
        /// </summary>
        TJalneLixWordPressEntity SaveOrUpdate(TJalneLixWordPressEntity jalneLixWordPressEntity);
    }
}
