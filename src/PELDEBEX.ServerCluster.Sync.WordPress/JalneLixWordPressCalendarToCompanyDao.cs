using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     JalneLix WordPress Calendar To Company Data Access Object
    /// </summary>
    public class JalneLixWordPressCalendarToCompanyDao : ObjectDao<JalneLixWordPressCalendarToCompany>, IJalneLixWordPressCalendarToCompanyDao
    {
    }
}
