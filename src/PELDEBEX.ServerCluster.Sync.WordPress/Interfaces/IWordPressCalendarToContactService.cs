using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToContactService : IWordPressEntityService<WordPressCalendarToContact>
    {
    }
}
