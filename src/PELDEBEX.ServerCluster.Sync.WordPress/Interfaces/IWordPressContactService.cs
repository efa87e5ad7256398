using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactService : IWordPressEntityService<WordPressContact>
    {
    }
}
