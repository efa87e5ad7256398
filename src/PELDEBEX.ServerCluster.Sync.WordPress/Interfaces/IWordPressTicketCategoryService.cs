using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketCategoryService : IWordPressEntityService<WordPressTicketCategory>
    {
    }
}
