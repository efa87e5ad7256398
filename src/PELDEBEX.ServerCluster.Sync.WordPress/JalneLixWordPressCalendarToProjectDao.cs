using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// JalneLix_WordPress_CalendarToProjectのDataAccessObjectクラス。
    /// </summary>
    public class JalneLixWordPressCalendarToProjectDao : ObjectDao<JalneLixWordPressCalendarToProject>, IJalneLixWordPressCalendarToProjectDao
    {
    }
}
