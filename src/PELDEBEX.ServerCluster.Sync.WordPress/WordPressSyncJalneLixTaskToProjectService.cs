/*
 * Gives the sync process access to local task-to-project links by forwarding Get, Save and Delete
 * to the injected ITaskToProjectService. Initialize does nothing. Update hands the entity back
 * without storing it. GetDistinction returns an empty list, so this class produces no key for a
 * link.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Object.Interface;
using PELDEBEX.ServerCluster.DatabaseAccess;
using PELDEBEX.ServerCluster.Log;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressSyncJalneLixTaskToProjectService

    public class WordPressSyncJalneLixTaskToProjectService : IWordPressSyncJalneLixTaskToProjectService
    {
        private readonly ITaskToProjectService _taskToProjectService;
                                            
        #region Constructor

        public WordPressSyncJalneLixTaskToProjectService(ITaskToProjectService taskToProjectService)
        {
            _taskToProjectService = taskToProjectService;
        }

        #endregion //Constructor

        #region Public

        /// <summary>
        /// Left empty; the SyncConfig is not read.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public TaskToProject Get(Guid id)
        {
            return _taskToProjectService.Get(id);
        }

        public TaskToProject Save(TaskToProject entity)
        {
            return _taskToProjectService.Save(entity);
        }

        /// <summary>
        /// Returns the same instance unchanged; nothing is written through the task-to-project
        /// service.
        /// </summary>
        public TaskToProject Update(TaskToProject entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _taskToProjectService.Delete(id);
        }

        /// <summary>
        /// An empty list means no key comes from this method; the header services build the
        /// "TaskId-ProjectId" keys for these links.
        /// </summary>
        public IList<string> GetDistinction(TaskToProject entity)
        {
            return new List<string>();
        }

        #endregion //Public
    }

    #endregion //WordPressSyncJalneLixTaskToProjectService
}
