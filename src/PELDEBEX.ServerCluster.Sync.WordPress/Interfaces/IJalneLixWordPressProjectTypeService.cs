namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ProjectType records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProjectTypeService : IJalneLixWordPressObjectService<JalneLixWordPressProjectType, WordPressProjectType, WordPressProjectTypeSyncHeader>
    {
    }
}
