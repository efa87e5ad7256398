using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketStatusConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketStatusConvertService : ISyncEntityConvertService<long, TicketStatus, WordPressTicketStatus>
    {
        WordPressTicketStatus ConvertTicketStatusToWordPressTicketStatus(TicketStatus ticketStatus, WordPressTicketStatus wordPressTicketStatus = null);
        TicketStatus ConvertWordPressToJalneLix(WordPressTicketStatus wordPressTicketStatus, TicketStatus ticketStatus = null);
    }
}
