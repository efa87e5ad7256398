using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityStageService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityStageService : IWordPressEntityService<WordPressOpportunityStage>
    {
    }
}
