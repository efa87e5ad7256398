/*
 * Exposes the generic ObjectDao persistence for WordPressOpportunityStageHeaderPair records under
 * its interface, adding no members.
 */
#pragma warning disable CS0612

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityStageHeaderPairDao : ObjectDao<WordPressOpportunityStageHeaderPair>,
        IWordPressOpportunityStageHeaderPairDao
    {
    }
}
