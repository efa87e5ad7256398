using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskPriorityConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskPriorityConvertService : ISyncEntityConvertService<long, TaskPriority, WordPressTaskPriority>
    {
        TaskPriority ConvertWordPressToJalneLix(WordPressTaskPriority wordPressTaskPriority, TaskPriority taskPriority = null);
    }
}
