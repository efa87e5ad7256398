using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityCustomFieldConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityCustomFieldConvertService : ISyncEntityConvertService<long, OpportunityMeta, WordPressCustomField>
    {
    }
}
