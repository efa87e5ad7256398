namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskCustomField records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskCustomFieldService : IJalneLixWordPressObjectService<JalneLixWordPressTaskCustomField, WordPressCustomField, WordPressTaskCustomFieldSyncHeader>, IJalneLixWordPressCustomFieldService
    {
    }
}
