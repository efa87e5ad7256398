namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ProjectToCategory records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProjectToCategoryService : IJalneLixWordPressObjectService<JalneLixWordPressProjectToCategory, WordPressProjectToCategory, WordPressProjectToCategorySyncHeader>
    {
    }
}
