using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskTypeConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskTypeConvertService : ISyncEntityConvertService<long, TaskType, WordPressTaskType>
    {
        TaskType ConvertWordPressToJalneLix(WordPressTaskType wordPressTaskType, TaskType taskType = null);
    }
}
