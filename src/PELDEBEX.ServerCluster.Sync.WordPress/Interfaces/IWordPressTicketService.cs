namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketService : IWordPressEntityService<WordPressTicket>
    {
    }
}
