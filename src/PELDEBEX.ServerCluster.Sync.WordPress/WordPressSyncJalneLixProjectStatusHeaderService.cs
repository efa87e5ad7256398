/*
 * Supplies local project status sync headers, keyed by Guid, to the generic WordPress header base
 * class by delegating to the project status sync header service.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Interface;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixProjectStatusHeaderService : WordPressSyncJalneLixEntityHeaderService<ProjectStatusSyncHeader>, IWordPressSyncJalneLixProjectStatusHeaderService
    {
        private readonly IProjectStatusSyncHeaderService _projectStatusSyncHeaderService;

        public WordPressSyncJalneLixProjectStatusHeaderService(IProjectStatusSyncHeaderService projectStatusSyncHeaderService)
        {
            _projectStatusSyncHeaderService = projectStatusSyncHeaderService;
        }
        
        /// <summary>
        /// The name is the only distinguishing value.
        /// </summary>
        public override IList<string> GetDistinctions(ProjectStatusSyncHeader entityHeader)
        {
            return new List<string> { entityHeader.Name };
        }

        /// <summary>
        /// The userId argument is not passed on, so the result depends only on lastSync.
        /// </summary>
        public override IDictionary<Guid, ProjectStatusSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return
                _projectStatusSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Also ignores userId and looks headers up only by the given ids.
        /// </summary>
        public override IDictionary<Guid, ProjectStatusSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return
                _projectStatusSyncHeaderService.LoadAll(idList);
        }
    }
}
