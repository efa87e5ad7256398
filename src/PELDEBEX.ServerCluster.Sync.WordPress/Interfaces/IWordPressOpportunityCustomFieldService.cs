namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityCustomFieldService : IWordPressCustomFieldService
    {
    }
}
