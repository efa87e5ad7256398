using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     WordPress Calendar To Company Header Pair Data Access Object
    /// </summary>
    public class WordPressCalendarToCompanyHeaderPairDao : ObjectDao<WordPressCalendarToCompanyHeaderPair>, IWordPressCalendarToCompanyHeaderPairDao
    {
    }
}
