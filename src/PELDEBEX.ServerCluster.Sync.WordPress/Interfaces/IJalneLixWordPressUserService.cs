namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site User records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressUserService : IJalneLixWordPressObjectService<JalneLixWordPressUser, WordPressUser, WordPressUserSyncHeader>
    {
    }
}
