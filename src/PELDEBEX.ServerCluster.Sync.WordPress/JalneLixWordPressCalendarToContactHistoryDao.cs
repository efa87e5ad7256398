using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     JalneLix WordPress Calendar To Contact History Data Access Object
    /// </summary>
    public class JalneLixWordPressCalendarToContactHistoryDao : ObjectHistoryDao<JalneLixWordPressCalendarToContactHistory>, IJalneLixWordPressCalendarToContactHistoryDao
    {
    }
}
