using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Thin adapter over the project service so the sync loop can read and write server projects.
    /// </summary>
    public class WordPressSyncJalneLixProjectService : IWordPressSyncJalneLixProjectService
    {
        private readonly IProjectService _projectService;

        public WordPressSyncJalneLixProjectService(IProjectService projectService)
        {
            _projectService=projectService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public ProjectLong Get(Guid id)
        {
            return _projectService.Get(id);
        }

        public ProjectLong Save(ProjectLong projectLong)
        {
            // Save is called with fixed flags rather than values from the caller. Saved and updated projects are read back
            // as stored, with the time they were stored at.
            var id = _projectService.Save(projectLong, false, true).Project.Id;
            // The replicate mode (a header of the flow) holds for that save alone: the pass's later saves on this thread are stamped.
            ContextHeader.AddHeader("ReplicateMode", false);
            return Get(id);
        }

        public ProjectLong Update(ProjectLong entity)
        {
            return Get(_projectService.Update(entity).Project.Id);
        }

        public void Delete(Guid id)
        {
            _projectService.Delete(id);
        }

        /// <summary>
        /// Returns an empty list, so entities from this side carry no distinction of their own
        /// here.
        /// </summary>
        public IList<string> GetDistinction(ProjectLong entity)
        {
            return new List<string>();
        }
    }
}
