using System;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTicketStatusService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTicketStatusService : ISyncEntityService<Guid,Module.TicketStatus>
    {
    }
}
