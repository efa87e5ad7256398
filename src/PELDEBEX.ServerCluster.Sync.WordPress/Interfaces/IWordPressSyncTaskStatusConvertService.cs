using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskStatusConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskStatusConvertService : ISyncEntityConvertService<long, TaskStatus, WordPressTaskStatus>
    {
        TaskStatus ConvertWordPressToJalneLix(WordPressTaskStatus wordPressTaskStatus, TaskStatus taskStatus = null);
    }
}
