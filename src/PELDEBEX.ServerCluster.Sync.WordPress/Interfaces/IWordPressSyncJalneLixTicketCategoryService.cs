using System;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTicketCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTicketCategoryService : ISyncEntityService<Guid,Module.TicketCategory>
    {
    }
}
