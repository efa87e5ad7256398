using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToCompanyHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToCompanyHeaderPairDao : IObjectDao<WordPressCalendarToCompanyHeaderPair>
    {
    }
}
