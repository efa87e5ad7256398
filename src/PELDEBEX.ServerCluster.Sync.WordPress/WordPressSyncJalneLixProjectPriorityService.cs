namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.Client;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync;

    /// <summary>
    /// Provides data query methods for jalneLix ProjectPriority sync service.
    /// </summary>
    public class WordPressSyncJalneLixProjectPriorityService : IWordPressSyncJalneLixProjectPriorityService
    {
        private readonly IProjectPropertyService projectPropertyService;

        public WordPressSyncJalneLixProjectPriorityService(IProjectPropertyService projectPropertyService)
        {
            this.projectPropertyService = projectPropertyService;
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
        public ProjectProperty Get(System.Guid id)
        {
            return this.projectPropertyService.Get(id);
        }

        /// <summary>
        /// Save new Entity.
        /// </summary>
        /// <param name="entity">Entity to be saved.</param>
        /// <returns>Returns saved entity.</returns>
        public ProjectProperty Save(ProjectProperty entity)
        {
            // The second argument is passed as false on every save made by the sync.
            return this.projectPropertyService.Save(entity, false);
        }

        /// <summary>
        /// Update Entity.
        /// </summary>
        /// <param name="entity">Entity to be updated.</param>
        /// <returns>Returns updated entity.</returns>
        public ProjectProperty Update(ProjectProperty entity)
        {
            return this.projectPropertyService.Update(entity);
        }

        /// <summary>
        /// Delete Entity by Id.
        /// </summary>
        /// <param name="id">The entity Id.</param>
        public void Delete(System.Guid id)
        {
            this.projectPropertyService.Delete(id);
        }

        /// <summary>
        /// Get distinct information from entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>Returns list of distinctions.</returns>
        public IList<string> GetDistinction(ProjectProperty entity)
        {
            // An empty list means the priority entity offers no distinguishing values of its own.
            return new List<string>();
        }
    }
}
