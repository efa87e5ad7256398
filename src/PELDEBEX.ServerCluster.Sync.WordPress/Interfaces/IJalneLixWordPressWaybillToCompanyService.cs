namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site WaybillToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressWaybillToCompany, WordPressWaybillToCompany, WordPressWaybillToCompanySyncHeader>
    {
    }
}
