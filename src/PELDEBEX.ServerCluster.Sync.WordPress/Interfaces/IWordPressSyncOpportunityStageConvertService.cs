using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityStageConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityStageConvertService : ISyncEntityConvertService<long, global::PELDEBEX.ServerCluster.Module.OpportunityStage, WordPressOpportunityStage>
    {
    }
}
