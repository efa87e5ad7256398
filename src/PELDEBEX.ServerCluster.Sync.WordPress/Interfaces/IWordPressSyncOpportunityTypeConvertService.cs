using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityTypeConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityTypeConvertService : ISyncEntityConvertService<long, OpportunityType, WordPressOpportunityType>
    {
        OpportunityType ConvertWordPressToJalneLix(WordPressOpportunityType wordPressOpportunityType, OpportunityType opportunityType = null);
    }
}
