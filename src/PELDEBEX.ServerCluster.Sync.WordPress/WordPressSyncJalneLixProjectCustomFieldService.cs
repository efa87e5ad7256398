namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.MetaData;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync;

    /// <summary>
    /// Provides data query methods for jalneLix Project custom field header sync service.
    /// </summary>
    public class WordPressSyncJalneLixProjectCustomFieldService : IWordPressSyncJalneLixProjectCustomFieldService
    {
        private readonly IProjectMetaService projectMetaService;
        private readonly IProjectMetaDao projectMetaDao;

        public WordPressSyncJalneLixProjectCustomFieldService(IProjectMetaService projectMetaService, IProjectMetaDao projectMetaDao)
        {
            this.projectMetaService = projectMetaService;
            this.projectMetaDao = projectMetaDao;
        }

        /// <summary>
        /// Initialize properties from user config settings.
        /// </summary>
        /// <param name="syncConfig">The sync service configuration.</param>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        /// <summary>
        /// Get Entity by Id.
        /// </summary>
        /// <param name="id">The entity Id.</param>
        /// <returns>Returns entity.</returns>
        public ProjectMeta Get(System.Guid id)
        {
            // Reads bypass the meta service and come straight from the dao.
            return this.projectMetaDao.Get(id);
        }

        /// <summary>
        /// Save new Entity.
        /// </summary>
        /// <param name="entity">Entity to be saved.</param>
        /// <returns>Returns saved entity.</returns>
        public ProjectMeta Save(ProjectMeta entity)
        {
            // Writes go through the meta service, while reads use the dao directly.
            return this.projectMetaService.Save(entity);
        }

        /// <summary>
        /// Update Entity.
        /// </summary>
        /// <param name="entity">Entity to be updated.</param>
        /// <returns>Returns updated entity.</returns>
        public ProjectMeta Update(ProjectMeta entity)
        {
            return this.projectMetaService.Update(entity);
        }

        /// <summary>
        /// Delete Entity by Id.
        /// </summary>
        /// <param name="id">The entity Id.</param>
        public void Delete(System.Guid id)
        {
            this.projectMetaService.Delete(id);
        }

        /// <summary>
        /// Get distinct information from entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>Returns list of distinctions.</returns>
        public IList<string> GetDistinction(ProjectMeta entity)
        {
            // An empty list means a custom field entity offers no distinguishing values of its
            // own; matching relies on the header distinctions instead.
            return new List<string>();
        }
    }
}
