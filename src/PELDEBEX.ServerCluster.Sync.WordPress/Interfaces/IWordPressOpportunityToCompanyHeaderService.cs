using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToCompanyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToCompanyHeaderService : IWordPressEntitySyncHeaderService<WordPressOpportunityToCompanySyncHeader>
    {
    }
}
