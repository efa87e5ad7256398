/*
 * Converts task-to-project links between the local form, which holds task and project Guids, and
 * the WordPress form, which holds long ids. Each direction translates both ids through the task
 * and project header pair repositories. If either id has no pair, it logs an error and throws an
 * ApplicationException; otherwise it fills the entity passed in or a new one. New WordPress links
 * start as Active, and every outgoing link is stamped with the current UTC time. The two
 * SyncEntityConvertService overrides forward to the direction-specific methods without using
 * SyncConfig.
 */
using System;
using System.Reflection;

using Microsoft.Extensions.Logging;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskToProjectConvertService

    public class WordPressTaskToProjectConvertService :
        SyncEntityConvertService<long, TaskToProject, WordPressTaskToProject>, IWordPressSyncTaskToProjectConvertService
    {
        #region Class Members

        /// <summary>
        /// A single logger shared by all instances, named after the declaring type.
        /// </summary>
        private static readonly ILogger _log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        #endregion //Class Members

        #region Constructors

        public WordPressTaskToProjectConvertService(IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService,
                                                    IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        #endregion //Constructors

        #region Public

        internal WordPressTaskToProject ConvertJalneLixToWordPress(TaskToProject taskToProject, WordPressTaskToProject wordPressTaskToProject = null)
        {
            if (taskToProject == null)
            {
                throw new ApplicationException("taskToProject is null");
            }

            // Each local Guid is turned into its website id. The check below treats any result of
            // zero or less as a missing pair, and the error names both local ids.
            var taskId = _wordPressTaskHeaderPairRepositoryService.GetExternalId(taskToProject.TaskId);
            var projectId = _wordPressProjectHeaderPairRepositoryService.GetExternalId(taskToProject.ProjectId);

            if (projectId <= 0 || taskId <= 0)
            {
                var error = "Wordpress Ids are not found for JalneLix: " + $"Task: {taskToProject.TaskId} and " + $"Project: {taskToProject.ProjectId}";
                _log.LogError(this.GetType().Name + ", Error: " + error);
                throw new ApplicationException(error);
            }

            // Only a newly created object gets Active status. An existing one keeps its status and
            // has only its ids and timestamp overwritten.
            if (wordPressTaskToProject == null)
            {
                wordPressTaskToProject = new WordPressTaskToProject()
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressTaskToProject.ProjectId = projectId;
            wordPressTaskToProject.TaskId = taskId;
            // Reads the system clock directly, while the task type converter takes its time from
            // an injected IDateTime.
            wordPressTaskToProject.Timestamp = DateTime.UtcNow;

            return wordPressTaskToProject;
        }

        /// <summary>
        /// Only TaskId and ProjectId are written; every other property of a passed-in entity keeps
        /// its value.
        /// </summary>
        public TaskToProject ConvertWordPressToJalneLix(WordPressTaskToProject wordPressTaskToProject,  TaskToProject taskToProject = null)
        {
            if (taskToProject == null)
            {
                taskToProject = new TaskToProject();
            }

            var taskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(wordPressTaskToProject.TaskId);
            var projectId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(wordPressTaskToProject.ProjectId);

            // Guid.Empty marks a missing pair here. Because the ids are assigned only after this
            // check, a passed-in entity is left untouched when either lookup fails.
            if (taskId == Guid.Empty || projectId == Guid.Empty)
            {
                var error = "Wordpress Ids are not found for JalneLix: " + $"Task: {wordPressTaskToProject.TaskId}" + $" and Project: {wordPressTaskToProject.ProjectId}";
                _log.LogError(this.GetType().Name + ", Error: " + error);
                throw new ApplicationException(error);
            }

            taskToProject.TaskId = taskId;
            taskToProject.ProjectId = projectId;

            return taskToProject;
        }

        /// <summary>
        /// syncConfig is not used by either override.
        /// </summary>
        public override TaskToProject ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTaskToProject externalEntity, TaskToProject jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTaskToProject ConvertJalneLixToExternal(SyncConfig syncConfig, TaskToProject jalneLixEntity, WordPressTaskToProject externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }

        #endregion //Public
    }
    #endregion //WordPressTaskToProjectConvertService
}
