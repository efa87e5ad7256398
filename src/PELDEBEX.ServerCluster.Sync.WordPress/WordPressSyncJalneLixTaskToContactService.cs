/*
 * Gives the sync engine its JalneLix-side entity access for task-to-contact links. Get, Save and
 * Delete forward to the task-to-contact service.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskToContactService : IWordPressSyncJalneLixTaskToContactService
    {
        private readonly ITaskToContactService _taskToContactService;

        public WordPressSyncJalneLixTaskToContactService(ITaskToContactService taskToContactService)
        {
            _taskToContactService = taskToContactService;
        }

        /// <summary>
        /// Takes no setup, so the sync config passed in is not read.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public TaskToContact Get(Guid id)
        {
            return _taskToContactService.Get(id);
        }

        public TaskToContact Save(TaskToContact entity)
        {
            return _taskToContactService.Save(entity);
        }

        /// <summary>
        /// Returns the passed entity as it is, without calling the task-to-contact service, so
        /// nothing is written by this call.
        /// </summary>
        public TaskToContact Update(TaskToContact entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _taskToContactService.Delete(id);
        }

        /// <summary>
        /// Gives a new empty list on each call, so an entity here yields no distinction keys.
        /// </summary>
        public System.Collections.Generic.IList<string> GetDistinction(
            TaskToContact entity)
        {
            return new System.Collections.Generic.List<string>();
        }
    }
}
