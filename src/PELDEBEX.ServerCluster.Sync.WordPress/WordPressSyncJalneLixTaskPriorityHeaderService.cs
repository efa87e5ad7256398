/*
 * Supplies task-priority sync headers on the JalneLix side by delegating both lookups, by change
 * time and by id list, to the injected ITaskPrioritySyncHeaderService, and reports each header's
 * Name as its only distinction.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskPriorityHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskPrioritySyncHeader>, IWordPressSyncJalneLixTaskPriorityHeaderService
    {
        private readonly ITaskPrioritySyncHeaderService _taskPrioritySyncHeaderService;

        public WordPressSyncJalneLixTaskPriorityHeaderService(ITaskPrioritySyncHeaderService taskPrioritySyncHeaderService)
        {
            this._taskPrioritySyncHeaderService = taskPrioritySyncHeaderService;
        }

        /// <summary>
        /// The userId argument is not passed on, so the result depends only on lastSync.
        /// </summary>
        public override IDictionary<Guid, TaskPrioritySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return this._taskPrioritySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, TaskPrioritySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return this._taskPrioritySyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// The list holds one item, so headers compare on Name alone.
        /// </summary>
        public override IList<string> GetDistinctions(TaskPrioritySyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name,
            };
        }
    }
}
