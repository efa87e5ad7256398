namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactCustomFieldService : IWordPressCustomFieldService
    {
    }
}
