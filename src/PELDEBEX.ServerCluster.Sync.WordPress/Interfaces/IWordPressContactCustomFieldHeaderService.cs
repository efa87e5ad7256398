using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactCustomFieldHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactCustomFieldHeaderService : IWordPressEntitySyncHeaderService<WordPressContactCustomFieldSyncHeader>
    {
    }
}
