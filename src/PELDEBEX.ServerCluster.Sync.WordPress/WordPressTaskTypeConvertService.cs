/*
 * Converts task types between the local and WordPress forms by copying Name, IsDefault and
 * OrderIndex in both directions. Each direction throws an ApplicationException on a null source,
 * fills the passed-in entity or creates a new one, and stamps it with the time from the injected
 * IDateTime. Only the website-to-local direction sets IsRemoved, and only a newly created
 * WordPress task type gets Active status. The overrides forward to the direction methods without
 * using SyncConfig.
 */
using System;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskTypeConvertService

    public class WordPressTaskTypeConvertService : 
        SyncEntityConvertService<long, TaskType, WordPressTaskType>, IWordPressSyncTaskTypeConvertService
    {
        #region Class Members
        /// <summary>
        /// The clock source for every Timestamp set in this class.
        /// </summary>
        private readonly IDateTime _dateTime;

        #endregion //Class Members

        #region Constructors

        public WordPressTaskTypeConvertService(IDateTime dateTime) 
        {
            _dateTime = dateTime;
        }

        #endregion //Constructors

        #region Public

        internal WordPressTaskType ConvertJalneLixToWordPress(TaskType taskType, WordPressTaskType wordPressTaskType = null)
        {
            if (taskType == null)
            {
                throw new ApplicationException("taskType is null");
            }

            // An existing WordPress task type keeps its current status, so a trashed one is not
            // set back to Active here.
            if (wordPressTaskType == null)
            {
                wordPressTaskType = new WordPressTaskType()
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressTaskType.Name = taskType.Name;
            wordPressTaskType.IsDefault = taskType.IsDefault;
            wordPressTaskType.OrderIndex = taskType.OrderIndex;
            wordPressTaskType.Timestamp = _dateTime.UtcNow;

            return wordPressTaskType;
        }

        /// <summary>
        /// The result's Timestamp is the time of conversion, not a time taken from the website
        /// entity.
        /// </summary>
        public TaskType ConvertWordPressToJalneLix(WordPressTaskType wordPressTaskType, TaskType taskType = null)
        {
            if (wordPressTaskType == null)
            {
                throw new ApplicationException("taskType is null");
            }

            if (taskType == null)
            {
                taskType = new TaskType();
            }

            taskType.Name = wordPressTaskType.Name;
            taskType.IsDefault = wordPressTaskType.IsDefault;
            taskType.OrderIndex = wordPressTaskType.OrderIndex;
            // Only the Trash status marks the type as removed. Any other status clears the flag.
            taskType.IsRemoved = wordPressTaskType.Status == WordPressStatus.Trash;
            taskType.Timestamp = _dateTime.UtcNow;

            return taskType;
        }

        public override TaskType ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTaskType externalEntity, TaskType jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTaskType ConvertJalneLixToExternal(SyncConfig syncConfig, TaskType jalneLixEntity, WordPressTaskType externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }

        #endregion //Public
    }
    #endregion //WordPressTaskTypeConvertService
}
