namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Product records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProductService : IJalneLixWordPressObjectService<JalneLixWordPressProduct, WordPressProduct, WordPressProductSyncHeader>
    {
    }
}
