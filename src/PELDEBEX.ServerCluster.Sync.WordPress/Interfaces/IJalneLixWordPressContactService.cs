namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Contact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressContactService : IJalneLixWordPressObjectService<JalneLixWordPressContact, WordPressContact, WordPressContactSyncHeader>
    {
    }
}
