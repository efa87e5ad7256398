/*
 * Maps task statuses between the JalneLix TaskStatus and WordPressTaskStatus in both directions,
 * copying six fields each way, with Color on the JalneLix side matching StatusColor on the
 * WordPress side. The SyncConfig-taking overrides of SyncEntityConvertService ignore the config
 * and forward to the direction-specific methods. Each conversion fills the supplied target or a
 * new one, returns it, and stamps Timestamp from the injected clock instead of copying it.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskStatusConvertService : SyncEntityConvertService<long, TaskStatus, WordPressTaskStatus>,
        IWordPressSyncTaskStatusConvertService
    {
        private readonly IDateTime _datetime;

        public WordPressTaskStatusConvertService(IDateTime datetime)
        {
            this._datetime = datetime;
        }

        internal WordPressTaskStatus ConvertJalneLixToWordPress(TaskStatus taskStatus,
            WordPressTaskStatus wordPressTaskStatus = null)
        {
            if (taskStatus == null)
            {
                throw new ApplicationException("taskStatus is null.");
            }

            // A new WordPress record starts Active, while a supplied one keeps its Status, because
            // this direction never writes Status or reads IsRemoved.
            if (wordPressTaskStatus == null)
            {
                wordPressTaskStatus = new WordPressTaskStatus()
                {
                    Status = WordPressStatus.Active,
                };
            }

            wordPressTaskStatus.Name = taskStatus.Name;
            wordPressTaskStatus.IsDefault = taskStatus.IsDefault;
            wordPressTaskStatus.OrderIndex = taskStatus.OrderIndex;
            wordPressTaskStatus.IconIndex = taskStatus.IconIndex;
            wordPressTaskStatus.IsCompleted = taskStatus.IsCompleted;
            wordPressTaskStatus.StatusColor = taskStatus.Color;
            // This is the conversion time, not the source's Timestamp, so converting one status
            // twice can yield different stamps.
            wordPressTaskStatus.Timestamp = this._datetime.UtcNow;
            return wordPressTaskStatus;
        }

        public TaskStatus ConvertWordPressToJalneLix(WordPressTaskStatus wordPressTaskStatus,
            TaskStatus taskStatus = null)
        {
            // A null source throws ApplicationException rather than returning null.
            if (wordPressTaskStatus == null)
            {
                throw new ApplicationException("wordPressTaskStatus is null.");
            }

            // Without a target, a fresh TaskStatus is filled; with one, unmapped fields keep their
            // values.
            if (taskStatus == null)
            {
                taskStatus = new TaskStatus();
            }

            taskStatus.Name = wordPressTaskStatus.Name;
            taskStatus.IsDefault = wordPressTaskStatus.IsDefault;
            taskStatus.OrderIndex = wordPressTaskStatus.OrderIndex;
            taskStatus.IconIndex = wordPressTaskStatus.IconIndex;
            taskStatus.IsCompleted = wordPressTaskStatus.IsCompleted;
            taskStatus.Color = wordPressTaskStatus.StatusColor;
            // Only Trash marks the status removed; for example, Active gives IsRemoved false and
            // Trash gives true.
            taskStatus.IsRemoved = wordPressTaskStatus.Status == WordPressStatus.Trash;
            taskStatus.Timestamp = this._datetime.UtcNow;

            return taskStatus;
        }

        public override TaskStatus ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressTaskStatus externalEntity, TaskStatus jalneLixEntity = null)
        {
            return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTaskStatus ConvertJalneLixToExternal(SyncConfig syncConfig,
            TaskStatus jalneLixEntity, WordPressTaskStatus externalEntity = null)
        {
            return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
