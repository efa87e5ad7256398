namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskCustomFieldService : IWordPressCustomFieldService
    {
    }
}
