using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToTaskConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityToTaskConvertService : ISyncEntityConvertService<long, OpportunityToTask, WordPressOpportunityToTask>
    {
        OpportunityToTask ConvertWordPressToJalneLix(WordPressOpportunityToTask wordPressOpportunityToTask, OpportunityToTask opportunityToTask = null);
    }
}
