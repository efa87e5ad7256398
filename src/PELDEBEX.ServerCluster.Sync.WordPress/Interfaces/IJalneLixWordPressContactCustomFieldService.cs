namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ContactCustomField records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressContactCustomFieldService : IJalneLixWordPressObjectService<JalneLixWordPressContactCustomField, WordPressCustomField, WordPressContactCustomFieldSyncHeader>, IJalneLixWordPressCustomFieldService
    {
    }
}
