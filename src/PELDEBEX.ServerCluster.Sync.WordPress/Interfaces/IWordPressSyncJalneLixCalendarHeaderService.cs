using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCalendarHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCalendarHeaderService : ISyncEntityHeaderService<Guid, CalendarSyncHeader>
    {
    }
}
