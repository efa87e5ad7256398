/*
 * Supplies sync headers for local task-to-project links to the WordPress sync, loading them
 * through the injected ITaskToProjectSyncHeaderService either by change time or by a list of ids.
 * It also builds each header's key from its TaskId and ProjectId. The key has the same
 * "TaskId-ProjectId" form that WordPressTaskToProjectHeaderService builds for links on the
 * website, so headers from the two sides produce comparable strings.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Object.Interface;
using PELDEBEX.ServerCluster.DatabaseAccess;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    #region WordPressSyncJalneLixTaskToProjectHeaderService

    public class WordPressSyncJalneLixTaskToProjectHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskToProjectSyncHeader>,
                                        IWordPressSyncJalneLixTaskToProjectHeaderService
    {
        private readonly ITaskToProjectSyncHeaderService _taskToProjectSyncHeaderService;
                                            
        #region Constructor

        public WordPressSyncJalneLixTaskToProjectHeaderService(ITaskToProjectSyncHeaderService taskToProjectSyncHeaderService) 
        {
            _taskToProjectSyncHeaderService = taskToProjectSyncHeaderService;
        }

        #endregion //Constructor

        #region Public

        /// <summary>
        /// userId is not passed on; only lastSync reaches the header service.
        /// </summary>
        public override IDictionary<Guid, TaskToProjectSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _taskToProjectSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, TaskToProjectSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _taskToProjectSyncHeaderService.LoadAll(idList);
        }

        public override IList<string> GetDistinctions(TaskToProjectSyncHeader entityHeader)
        {
            // Example: TaskId a and ProjectId b give the single key "a-b". The task comes first,
            // the same order the website-side header service uses.
            var distinction = $"{entityHeader.TaskId}-{entityHeader.ProjectId}";

            return new List<string> { distinction };
        }

        #endregion //Public
    }

    #endregion //WordPressSyncJalneLixTaskToProjectHeaderService
}
