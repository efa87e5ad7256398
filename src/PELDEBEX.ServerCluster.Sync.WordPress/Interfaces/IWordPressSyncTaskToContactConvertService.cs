using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskToContactConvertService : ISyncEntityConvertService<long, TaskToContact, WordPressTaskToContact>
    {
        TaskToContact ConvertWordPressToJalneLix(WordPressTaskToContact wordPressTaskToContact, TaskToContact taskToContact = null);
    }
}
