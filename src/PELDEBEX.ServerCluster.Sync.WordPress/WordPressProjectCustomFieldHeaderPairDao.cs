/*
 * Data access object for project custom-field header pairs, with all operations inherited from
 * ObjectDao and exposed through its interface.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectCustomFieldHeaderPairDao : ObjectDao<WordPressProjectCustomFieldHeaderPair>, IWordPressProjectCustomFieldHeaderPairDao
    {
        #region Constructors

        public WordPressProjectCustomFieldHeaderPairDao()
        {
        }
        #endregion
    }
}
