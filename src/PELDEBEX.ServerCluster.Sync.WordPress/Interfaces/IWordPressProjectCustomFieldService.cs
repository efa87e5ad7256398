namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectCustomFieldService : IWordPressCustomFieldService
    {
    }
}
