namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityToCompany, WordPressOpportunityToCompany, WordPressOpportunityToCompanySyncHeader>
    {
    }
}
