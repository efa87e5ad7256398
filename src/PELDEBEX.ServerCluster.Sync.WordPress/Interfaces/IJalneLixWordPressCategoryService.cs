namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Category records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCategoryService : IJalneLixWordPressObjectService<JalneLixWordPressCategory, WordPressCategory, WordPressCategorySyncHeader>
    {
    }
}
