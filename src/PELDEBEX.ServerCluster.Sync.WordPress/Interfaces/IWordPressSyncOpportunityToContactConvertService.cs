using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityToContactConvertService : ISyncEntityConvertService<long, OpportunityToContact, WordPressOpportunityToContact>
    {
        OpportunityToContact ConvertWordPressToJalneLix(WordPressOpportunityToContact wordPressOpportunityToContact, OpportunityToContact opportunityToContact = null);
    }
}
