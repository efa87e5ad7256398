namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskToContactService : IJalneLixWordPressObjectService<JalneLixWordPressTaskToContact, WordPressTaskToContact, WordPressTaskToContactSyncHeader>
    {
    }
}
