namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ContactToCategory records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressContactToCategoryService : IJalneLixWordPressObjectService<JalneLixWordPressContactToCategory, WordPressContactToCategory, WordPressContactToCategorySyncHeader>
    {
    }
}
