using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityConvertService : ISyncEntityConvertService<long, Module.Opportunity, WordPressOpportunity>
    {
        Module.Opportunity ConvertWordPressToJalneLix(WordPressOpportunity wordPressOpportunity, Module.Opportunity opportunity = null);
    }
}
