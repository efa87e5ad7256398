using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToContactHeaderService : IWordPressEntitySyncHeaderService<WordPressOpportunityToContactSyncHeader>
    {
    }
}
