using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Supplies JalneLix-side task-to-company headers for change detection and matching.
    /// </summary>
    public class WordPressSyncJalneLixTaskToCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskToCompanySyncHeader>,
        IWordPressSyncJalneLixTaskToCompanyHeaderService
    {
        private readonly ITaskToCompanySyncHeaderService _taskToCompanySyncHeaderService;

        public WordPressSyncJalneLixTaskToCompanyHeaderService(
            ITaskToCompanySyncHeaderService taskToCompanySyncHeaderService)
        {
            _taskToCompanySyncHeaderService = taskToCompanySyncHeaderService;
        }

        /// <summary>
        /// userId is not used; changes are loaded for every user since lastSync.
        /// </summary>
        public override IDictionary<Guid, TaskToCompanySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _taskToCompanySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, TaskToCompanySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _taskToCompanySyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// The key is built from the JalneLix task and company ids, for example "task_id={task
        /// guid}&amp;company_id={company guid}". The WordPress header service builds the same
        /// format after mapping its ids back, which lets links be matched across systems.
        /// </summary>
        public override IList<string> GetDistinctions(TaskToCompanySyncHeader entityHeader)
        {
            var distinction = $"task_id={entityHeader.TaskId}&company_id={entityHeader.CompanyId}";

            return new List<string>
            {
                distinction
            };
        }
    }
}
