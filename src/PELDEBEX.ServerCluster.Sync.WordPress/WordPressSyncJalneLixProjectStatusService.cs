/*
 * Exposes project properties to the WordPress status sync as a plain pass-through to the project
 * property service, covering get, save, update and delete by Guid.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixProjectStatusService : IWordPressSyncJalneLixProjectStatusService
    {
        private readonly IProjectPropertyService _projectPropertyService;

        public WordPressSyncJalneLixProjectStatusService(IProjectPropertyService projectPropertyService)
        {
            _projectPropertyService = projectPropertyService;
        }

        /// <summary>
        /// Does nothing; the sync config is not used.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public ProjectProperty Get(System.Guid id)
        {
            return _projectPropertyService.Get(id);
        }

        public ProjectProperty Save(ProjectProperty entity)
        {
            // Passes false as the second argument to Save; its meaning is defined by the project
            // property service.
            return _projectPropertyService.Save(entity, false);
        }

        public ProjectProperty Update(ProjectProperty entity)
        {
            return _projectPropertyService.Update(entity);
        }

        public void Delete(System.Guid id)
        {
            _projectPropertyService.Delete(id);
        }

        /// <summary>
        /// Always returns an empty list, so entities offer no distinguishing values from this side.
        /// </summary>
        public System.Collections.Generic.IList<string> GetDistinction(ProjectProperty entity)
        {
            return new System.Collections.Generic.List<string>();
        }
    }
}
