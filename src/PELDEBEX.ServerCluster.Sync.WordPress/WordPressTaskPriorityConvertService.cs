/*
 * Maps task priorities between the JalneLix TaskPriority and WordPressTaskPriority in both
 * directions, copying the same four fields each way. The SyncConfig-taking overrides of
 * SyncEntityConvertService ignore the config and forward to the direction-specific methods. Each
 * conversion fills the supplied target or a new one, returns that object, and stamps Timestamp
 * from the injected clock rather than copying it from the source.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskPriorityConvertService : SyncEntityConvertService<long, TaskPriority, WordPressTaskPriority>,
        IWordPressSyncTaskPriorityConvertService
    {
        private readonly IDateTime _datetime;

        public WordPressTaskPriorityConvertService(IDateTime datetime)
        {
            this._datetime = datetime;
        }

        internal WordPressTaskPriority ConvertJalneLixToWordPress(TaskPriority taskPriority,
            WordPressTaskPriority wordPressTaskPriority = null)
        {
            if (taskPriority == null)
            {
                throw new ApplicationException("taskPriority is null.");
            }

            // A new WordPress record starts Active, while a supplied one keeps its Status, since
            // this direction never writes Status.
            if (wordPressTaskPriority == null)
            {
                wordPressTaskPriority = new WordPressTaskPriority()
                {
                    Status = WordPressStatus.Active,
                };
            }

            wordPressTaskPriority.Name = taskPriority.Name;
            wordPressTaskPriority.IsDefault = taskPriority.IsDefault;
            wordPressTaskPriority.OrderIndex = taskPriority.OrderIndex;
            wordPressTaskPriority.IconIndex = taskPriority.IconIndex;
            // This is the conversion time, not the source's Timestamp, so converting the same
            // priority twice can give different stamps.
            wordPressTaskPriority.Timestamp = this._datetime.UtcNow;
            return wordPressTaskPriority;
        }

        public TaskPriority ConvertWordPressToJalneLix(WordPressTaskPriority wordPressTaskPriority,
            TaskPriority taskPriority = null)
        {
            if (wordPressTaskPriority == null)
            {
                throw new ApplicationException("wordPressTaskPriority is null.");
            }

            // Without a target, a fresh TaskPriority is filled; with one, fields not mapped below
            // keep their values.
            if (taskPriority == null)
            {
                taskPriority = new TaskPriority();
            }

            taskPriority.Name = wordPressTaskPriority.Name;
            taskPriority.IsDefault = wordPressTaskPriority.IsDefault;
            taskPriority.OrderIndex = wordPressTaskPriority.OrderIndex;
            taskPriority.IconIndex = wordPressTaskPriority.IconIndex;
            // Only Trash marks the priority removed: Active or any other status gives IsRemoved
            // false.
            taskPriority.IsRemoved = wordPressTaskPriority.Status == WordPressStatus.Trash;
            taskPriority.Timestamp = this._datetime.UtcNow;

            return taskPriority;
        }

        public override TaskPriority ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressTaskPriority externalEntity, TaskPriority jalneLixEntity = null)
        {
            return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTaskPriority ConvertJalneLixToExternal(SyncConfig syncConfig,
            TaskPriority jalneLixEntity, WordPressTaskPriority externalEntity = null)
        {
            return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
