/*
 * History data access for JalneLixWordPressCalendarHistory records, inherited entirely from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressCalendarHistoryDao : ObjectHistoryDao<JalneLixWordPressCalendarHistory>, IJalneLixWordPressCalendarHistoryDao
    {
    }
}
