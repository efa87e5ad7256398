using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Thin adapter that lets the sync layer read and write categories through the existing
    /// category service.
    /// </summary>
    public class WordPressSyncJalneLixCategoryService : IWordPressSyncJalneLixCategoryService
    {
        private readonly ICategoryService _categoryService;

        public WordPressSyncJalneLixCategoryService(
            ICategoryService categoryService)
        {
            this._categoryService = categoryService;
        }

        /// <summary>
        /// Has nothing to set up, so the sync config is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public CategoryLong Get(Guid id)
        {
            return this._categoryService.Get(id);
        }

        public CategoryLong Save(CategoryLong jalneLixEntity)
        {
            // Saving always passes true as the second argument to the category service. Saved and updated categories are
            // read back as stored, with the time they were stored at.
            return Get(this._categoryService.Save(jalneLixEntity, true).Category.Id);
        }

        public CategoryLong Update(CategoryLong jalneLixEntity)
        {
            return Get(this._categoryService.Update(jalneLixEntity).Category.Id);
        }

        public void Delete(Guid id)
        {
            this._categoryService.Delete(id);
        }

        public IList<string> GetDistinction(CategoryLong entity)
        {
            // Returns an empty list, so categories carry no distinguishing values.
            return new List<string>();
        }
    }

}
