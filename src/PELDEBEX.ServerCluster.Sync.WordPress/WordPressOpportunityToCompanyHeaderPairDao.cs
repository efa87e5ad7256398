/*
 * Exposes the generic ObjectDao persistence for WordPressOpportunityToCompanyHeaderPair records
 * under its interface, adding no members.
 */
#pragma warning disable CS0612

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToCompanyHeaderPairDao : ObjectDao<WordPressOpportunityToCompanyHeaderPair>,
        IWordPressOpportunityToCompanyHeaderPairDao
    {
    }
}
