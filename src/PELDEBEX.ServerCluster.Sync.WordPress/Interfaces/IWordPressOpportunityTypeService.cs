using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityTypeService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityTypeService : IWordPressEntityService<WordPressOpportunityType>
    {
    }
}
