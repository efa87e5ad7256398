/*
 * Data-access class for WordPress opportunity-to-project header pairs that adds nothing to its
 * generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToProjectHeaderPairDao :
        ObjectDao<WordPressOpportunityToProjectHeaderPair>,
        IWordPressOpportunityToProjectHeaderPairDao
    {
    }
}
