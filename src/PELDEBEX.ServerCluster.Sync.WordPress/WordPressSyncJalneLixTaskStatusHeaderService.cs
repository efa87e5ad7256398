/*
 * Supplies task-status sync headers on the JalneLix side by delegating lookups by change time and
 * by id list to the injected ITaskStatusSyncHeaderService, and reports each header's Name as its
 * sole distinction.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskStatusHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskStatusSyncHeader>, IWordPressSyncJalneLixTaskStatusHeaderService
    {
        private readonly ITaskStatusSyncHeaderService _taskStatusSyncHeaderService;

        public WordPressSyncJalneLixTaskStatusHeaderService(ITaskStatusSyncHeaderService taskStatusSyncHeaderService)
        {
            this._taskStatusSyncHeaderService = taskStatusSyncHeaderService;
        }

        public override IDictionary<Guid, TaskStatusSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return this._taskStatusSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// As in LoadAllHeaders, userId is not passed on, so only the id list selects headers.
        /// </summary>
        public override IDictionary<Guid, TaskStatusSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return this._taskStatusSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// The list holds one item, so headers are told apart by Name alone.
        /// </summary>
        public override IList<string> GetDistinctions(TaskStatusSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name,
            };
        }
    }
}
