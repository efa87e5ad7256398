namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Tax records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaxService : IJalneLixWordPressObjectService<JalneLixWordPressTax, WordPressTax, WordPressTaxSyncHeader>
    {
    }
}
