using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCurrencyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCurrencyService : ISyncEntityService<Guid,Currency>
    {
    }
}
