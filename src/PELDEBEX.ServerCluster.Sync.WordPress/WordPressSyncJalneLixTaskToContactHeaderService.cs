/*
 * Supplies JalneLix-side sync headers for task-to-contact links, keyed by JalneLix Guid, by
 * handing each load to the task-to-contact header service. It also turns each header into a single
 * distinction key built from its task and contact ids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskToContactHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskToContactSyncHeader>, IWordPressSyncJalneLixTaskToContactHeaderService
    {
        private readonly ITaskToContactSyncHeaderService _taskToContactSyncHeaderService;


        public WordPressSyncJalneLixTaskToContactHeaderService(ITaskToContactSyncHeaderService taskToContactSyncHeaderService)
        {
            _taskToContactSyncHeaderService = taskToContactSyncHeaderService;
        }

        /// <summary>
        /// The userId argument is ignored: headers come from the task-to-contact header service
        /// filtered only by lastSync, so every user's links are returned.
        /// </summary>
        public override IDictionary<Guid,TaskToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _taskToContactSyncHeaderService.LoadAll(lastSync);
        }
        
        public override IDictionary<Guid,TaskToContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _taskToContactSyncHeaderService.LoadAll(idList);
        }
        
        /// <summary>
        /// The key takes the form "task|contact", so task A with contact B gives "A|B".
        /// WordPressTaskToContactHeaderService builds the same form after translating WordPress ids
        /// to JalneLix Guids, so a linked pair gets equal keys on both sides.
        /// </summary>
        public override IList<string> GetDistinctions(TaskToContactSyncHeader entityHeader)
        {
            string key = $"{entityHeader.TaskId}|{entityHeader.ContactId}";

            return new List<string>() {key};
        }
    }
}
