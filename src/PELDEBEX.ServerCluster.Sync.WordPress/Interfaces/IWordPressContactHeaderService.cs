using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactHeaderService : IWordPressEntitySyncHeaderService<WordPressContactSyncHeader>
    {
    }
}
