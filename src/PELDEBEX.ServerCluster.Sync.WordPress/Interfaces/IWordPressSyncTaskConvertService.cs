using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskConvertService : ISyncEntityConvertService<long, Task, WordPressTask>
    {
        Task ConvertWordPressToJalneLix(WordPressTask wordPressTask,Task task=null);
    }
}
