namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site CompanyToCategory records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCompanyToCategoryService : IJalneLixWordPressObjectService<JalneLixWordPressCompanyToCategory, WordPressCompanyToCategory, WordPressCompanyToCategorySyncHeader>
    {
    }
}
