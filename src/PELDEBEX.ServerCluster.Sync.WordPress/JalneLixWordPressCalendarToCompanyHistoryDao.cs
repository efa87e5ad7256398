using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     JalneLix WordPress Calendar To Company History Data Access Object
    /// </summary>
    public class JalneLixWordPressCalendarToCompanyHistoryDao : ObjectHistoryDao<JalneLixWordPressCalendarToCompanyHistory>, IJalneLixWordPressCalendarToCompanyHistoryDao
    {
    }
}
