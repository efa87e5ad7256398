/*
 * Gives the WordPress sync the headers of local project types, keyed by Guid and loaded through
 * the project type sync header service. Headers are compared by name.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixProjectTypeHeaderService :
        WordPressSyncJalneLixEntityHeaderService<ProjectTypeSyncHeader>,
        IWordPressSyncJalneLixProjectTypeHeaderService
    {
        private readonly IProjectTypeSyncHeaderService _projectTypeSyncHeaderService;

        public WordPressSyncJalneLixProjectTypeHeaderService(IProjectTypeSyncHeaderService projectTypeSyncHeaderService)
        {
            _projectTypeSyncHeaderService = projectTypeSyncHeaderService;
        }

        /// <summary>
        /// Matches the WordPress-side header service, which also compares by name alone.
        /// </summary>
        public override IList<string> GetDistinctions(ProjectTypeSyncHeader entityHeader)
        {
            return new List<string> {entityHeader.Name};
        }

        /// <summary>
        /// userId is not passed on, so the result depends only on lastSync.
        /// </summary>
        public override IDictionary<Guid, ProjectTypeSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _projectTypeSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// As with the time-based load, userId is ignored and only the id list is used.
        /// </summary>
        public override IDictionary<Guid, ProjectTypeSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _projectTypeSyncHeaderService.LoadAll(idList);
        }
    }
}
