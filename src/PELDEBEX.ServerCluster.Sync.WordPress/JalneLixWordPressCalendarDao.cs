/*
 * Data access for JalneLixWordPressCalendar records, inherited entirely from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressCalendarDao : ObjectDao<JalneLixWordPressCalendar>, IJalneLixWordPressCalendarDao
    {
    }
}
