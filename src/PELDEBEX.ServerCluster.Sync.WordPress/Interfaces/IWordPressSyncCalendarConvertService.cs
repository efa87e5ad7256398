using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncCalendarConvertService : ISyncEntityConvertService<long, CalendarLong, WordPressCalendar>
    {
    }
}
