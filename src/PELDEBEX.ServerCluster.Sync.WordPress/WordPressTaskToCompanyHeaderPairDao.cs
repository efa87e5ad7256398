/*
 * Data access for WordPressTaskToCompanyHeaderPair records, relying entirely on the generic
 * ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToCompanyHeaderPairDao : ObjectDao<WordPressTaskToCompanyHeaderPair>, IWordPressTaskToCompanyHeaderPairDao
    {
        public WordPressTaskToCompanyHeaderPairDao()
        {
        }
    }
}
