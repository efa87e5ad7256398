using System.Collections.Generic;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskService : IWordPressEntityService<WordPressTask>
    {
    }
}
