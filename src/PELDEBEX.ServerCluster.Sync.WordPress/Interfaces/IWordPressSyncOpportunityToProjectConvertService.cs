using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToProjectConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityToProjectConvertService : ISyncEntityConvertService<long, OpportunityToProject, WordPressOpportunityToProject>
    {
        OpportunityToProject ConvertWordPressToJalneLix(WordPressOpportunityToProject wordPressOpportunityToProject, OpportunityToProject opportunityToProject = null);
    }
}
