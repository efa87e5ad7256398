/*
 * Adapts the project type service to the interface the WordPress sync uses for local entities.
 * Get, save, update and delete are passed straight through.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixProjectTypeService : IWordPressSyncJalneLixProjectTypeService
    {
        private readonly IProjectTypeService _projectTypeService;

        public WordPressSyncJalneLixProjectTypeService(IProjectTypeService projectTypeService)
        {
            _projectTypeService = projectTypeService;
        }

        /// <summary>
        /// Nothing to prepare, and the sync config is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public ProjectType Get(Guid id)
        {
            return _projectTypeService.Get(id);
        }

        public ProjectType Save(ProjectType entity)
        {
            return _projectTypeService.Save(entity);
        }

        public ProjectType Update(ProjectType entity)
        {
            return _projectTypeService.Update(entity);
        }

        public void Delete(Guid id)
        {
            _projectTypeService.Delete(id);
        }

        /// <summary>
        /// Returns no keys for any entity; name-based keys come only from the header service.
        /// </summary>
        public IList<string> GetDistinction(ProjectType entity)
        {
            return new List<string>();
        }
    }
}
