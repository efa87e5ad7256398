namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site CompanyCustomField records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCompanyCustomFieldService : IJalneLixWordPressObjectService<JalneLixWordPressCompanyCustomField, WordPressCustomField, WordPressCompanyCustomFieldSyncHeader>, IJalneLixWordPressCustomFieldService
    {
    }
}
