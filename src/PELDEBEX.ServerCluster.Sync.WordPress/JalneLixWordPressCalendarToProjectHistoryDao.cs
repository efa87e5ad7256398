using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// JalneLix_WordPress_CalendarToProjectHistoryのDataAccessObjectクラス。
    /// </summary>
    public class JalneLixWordPressCalendarToProjectHistoryDao : ObjectHistoryDao<JalneLixWordPressCalendarToProjectHistory>, IJalneLixWordPressCalendarToProjectHistoryDao
    {
    }
}
