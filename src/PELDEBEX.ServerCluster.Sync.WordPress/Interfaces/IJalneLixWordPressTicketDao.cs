using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressTicketDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressTicketDao : IObjectDao<JalneLixWordPressTicket>
    {
    }
}
