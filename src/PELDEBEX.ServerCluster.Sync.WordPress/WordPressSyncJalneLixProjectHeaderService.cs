/*
 * Loads JalneLix-side project sync headers keyed by Guid, either by a last-sync time or by a list
 * of ids. It distinguishes the headers by TicketId.
 */
using System;

using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixProjectHeaderService : WordPressSyncJalneLixEntityHeaderService<ProjectSyncHeader>, IWordPressSyncJalneLixProjectHeaderService
    {
        private readonly IProjectSyncHeaderService _wordPressProjectSyncHeaderService;

        public WordPressSyncJalneLixProjectHeaderService(IProjectSyncHeaderService projectSyncHeaderService)
        {
            _wordPressProjectSyncHeaderService=projectSyncHeaderService;
        }

        /// <summary>
        /// userId is not forwarded, so every user gets the same result. Headers are selected by
        /// lastSync alone, and in the overload below by the id list alone.
        /// </summary>
        public override System.Collections.Generic.IDictionary<Guid, ProjectSyncHeader> LoadAllHeaders(Guid userId, System.DateTime lastSync)
        {
            return _wordPressProjectSyncHeaderService.LoadAll(lastSync);
        }

        public override System.Collections.Generic.IDictionary<Guid, ProjectSyncHeader> LoadAllHeadersById(Guid userId, System.Collections.Generic.IList<Guid> idList)
        {
            return _wordPressProjectSyncHeaderService.LoadAll(idList);
        }

        public override System.Collections.Generic.IList<string> GetDistinctions(ProjectSyncHeader entityHeader)
        {
            // A null TicketId gives a list holding one null entry.
            return new System.Collections.Generic.List<string>{ entityHeader.TicketId };
        }
    }
}
