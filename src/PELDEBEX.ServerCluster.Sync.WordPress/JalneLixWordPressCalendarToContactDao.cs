using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     JalneLix WordPress Calendar To Contact Data Access Object
    /// </summary>
    public class JalneLixWordPressCalendarToContactDao : ObjectDao<JalneLixWordPressCalendarToContact>, IJalneLixWordPressCalendarToContactDao
    {
    }
}
