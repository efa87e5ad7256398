using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketCategoryConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketCategoryConvertService : ISyncEntityConvertService<long, TicketCategory, WordPressTicketCategory>
    {
        WordPressTicketCategory ConvertTicketCategoryToWordPressTicketCategory(TicketCategory ticketCategory, WordPressTicketCategory wordPressTicketCategory = null);
        TicketCategory ConvertWordPressToJalneLix(WordPressTicketCategory wordPressTicketCategory, TicketCategory ticketCategory = null);
    }
}
