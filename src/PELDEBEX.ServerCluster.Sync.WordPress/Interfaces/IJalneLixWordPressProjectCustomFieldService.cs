namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ProjectCustomField records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProjectCustomFieldService : IJalneLixWordPressObjectService<JalneLixWordPressProjectCustomField, WordPressCustomField, WordPressProjectCustomFieldSyncHeader>, IJalneLixWordPressCustomFieldService
    {
    }
}
