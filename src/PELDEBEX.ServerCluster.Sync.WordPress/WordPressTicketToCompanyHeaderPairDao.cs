/*
 * Data access for WordPressTicketToCompanyHeaderPair records, relying wholly on the inherited
 * ObjectDao behaviour.
 */
#region Packages

using PELDEBEX.ServerCluster.Object;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketToCompanyHeaderPairDao : ObjectDao<WordPressTicketToCompanyHeaderPair>,
        IWordPressTicketToCompanyHeaderPairDao
    {
    }
}
