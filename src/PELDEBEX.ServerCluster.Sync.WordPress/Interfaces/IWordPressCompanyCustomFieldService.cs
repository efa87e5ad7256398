namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyCustomFieldService : IWordPressCustomFieldService
    {
    }
}
