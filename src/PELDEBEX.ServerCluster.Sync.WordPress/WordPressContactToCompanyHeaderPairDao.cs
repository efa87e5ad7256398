/*
 * Persists WordPressContactToCompanyHeaderPair records through ObjectDao alone, adding no members
 * here.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCompanyHeaderPairDao : ObjectDao<WordPressContactToCompanyHeaderPair>, IWordPressContactToCompanyHeaderPairDao
    {
    }
}
