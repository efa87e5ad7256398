using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToProjectHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToProjectHeaderService : IWordPressEntitySyncHeaderService<WordPressCalendarToProjectSyncHeader>
    {
    }
}
