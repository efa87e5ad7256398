using System;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCalendarService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCalendarService : ISyncEntityService<Guid, CalendarLong>
    {
    }
}
