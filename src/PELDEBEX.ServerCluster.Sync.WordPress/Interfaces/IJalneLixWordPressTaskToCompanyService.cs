namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressTaskToCompany, WordPressTaskToCompany, WordPressTaskToCompanySyncHeader>
    {
    }
}
