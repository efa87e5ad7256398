/*
 * Supplies task sync headers, keyed by task Guid, for the WordPress sync by passing each request
 * to the task sync header service. Both load methods take a userId but never pass it on, so the
 * same headers come back for every user.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskSyncHeader>, IWordPressSyncJalneLixTaskHeaderService
    {
        private readonly ITaskSyncHeaderService _taskSyncHeaderService;

        public WordPressSyncJalneLixTaskHeaderService(ITaskSyncHeaderService taskSyncHeaderService)
        {
            _taskSyncHeaderService = taskSyncHeaderService;
        }

        public override IDictionary<Guid, TaskSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _taskSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, TaskSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _taskSyncHeaderService.LoadAll(idList);
        }

        public override IList<string> GetDistinctions(TaskSyncHeader entityHeader)
        {
            // A new empty list is returned on each call, so task headers never give any
            // distinction strings.
            return new List<string>();
        }
    }
}
