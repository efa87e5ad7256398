using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressCalendarToContactDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressCalendarToContactDao : IObjectDao<JalneLixWordPressCalendarToContact>
    {
    }
}
