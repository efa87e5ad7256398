using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToProjectConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskToProjectConvertService : ISyncEntityConvertService<long, TaskToProject, WordPressTaskToProject>
    {
        TaskToProject ConvertWordPressToJalneLix(WordPressTaskToProject wordPressTaskToProject, TaskToProject taskToProject = null);
    }
}
