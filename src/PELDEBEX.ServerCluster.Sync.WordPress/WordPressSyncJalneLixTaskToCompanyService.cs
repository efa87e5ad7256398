/*
 * Adapts ITaskToCompanyService to the sync's JalneLix-side entity interface. Get, Save and Delete
 * pass straight through to the wrapped service. Initialize does nothing, Update hands back the
 * entity it receives, and GetDistinction returns an empty list, so task-to-company records supply
 * no distinction keys through this class.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Gives the sync access to JalneLix task-to-company links through ITaskToCompanyService.
    /// </summary>
    public class WordPressSyncJalneLixTaskToCompanyService : IWordPressSyncJalneLixTaskToCompanyService
    {
        /// <summary>
        /// The wrapped service; Get, Save and Delete are the only members that call it.
        /// </summary>
        private readonly ITaskToCompanyService _taskToCompanyService;

        public WordPressSyncJalneLixTaskToCompanyService(ITaskToCompanyService taskToCompanyService)
        {
            _taskToCompanyService = taskToCompanyService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public TaskToCompany Get(Guid id)
        {
            return _taskToCompanyService.Get(id);
        }

        public TaskToCompany Save(TaskToCompany entity)
        {
            return _taskToCompanyService.Save(entity);
        }

        /// <summary>
        /// Returns the same instance it was given, without calling the wrapped service.
        /// </summary>
        public TaskToCompany Update(TaskToCompany entity)
        {
            return (entity);
        }

        public void Delete(Guid id)
        {
            _taskToCompanyService.Delete(id);
        }

        public IList<string> GetDistinction(TaskToCompany entity)
        {
            return new List<string>();
        }
    }
}
