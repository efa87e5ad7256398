using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectService : IWordPressEntityService<WordPressProject>
    {
    }
}
