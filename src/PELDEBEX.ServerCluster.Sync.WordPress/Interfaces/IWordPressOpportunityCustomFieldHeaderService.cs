using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityCustomFieldHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityCustomFieldHeaderService : IWordPressEntitySyncHeaderService<WordPressOpportunityCustomFieldSyncHeader>
    {
    }
}
