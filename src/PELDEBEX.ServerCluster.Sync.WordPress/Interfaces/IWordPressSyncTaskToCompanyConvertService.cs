using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTaskToCompanyConvertService : ISyncEntityConvertService<long, TaskToCompany, WordPressTaskToCompany>
    {
        TaskToCompany ConvertWordPressToJalneLix(WordPressTaskToCompany wordPressTaskToCompany, TaskToCompany taskToCompany = null);
    }
}
