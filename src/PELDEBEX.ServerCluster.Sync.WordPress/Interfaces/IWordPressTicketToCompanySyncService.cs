using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToCompanySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketToCompanySyncService : ISyncService
    {
    }
}
