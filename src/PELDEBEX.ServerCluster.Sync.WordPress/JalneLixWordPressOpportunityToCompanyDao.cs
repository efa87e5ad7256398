/*
 * Exposes the generic ObjectDao persistence for JalneLixWordPressOpportunityToCompany records
 * under its interface, adding no members.
 */
#pragma warning disable CS0612

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressOpportunityToCompanyDao : ObjectDao<JalneLixWordPressOpportunityToCompany>,
        IJalneLixWordPressOpportunityToCompanyDao
    {
    }
}
