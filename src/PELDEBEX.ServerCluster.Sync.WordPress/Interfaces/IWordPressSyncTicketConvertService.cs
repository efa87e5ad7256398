using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTicketConvertService : ISyncEntityConvertService<long, Ticket, WordPressTicket>
    {
    }
}
