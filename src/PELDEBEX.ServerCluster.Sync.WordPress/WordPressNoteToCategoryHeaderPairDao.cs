/*
 * Empty data-access class for WordPress note-to-category header pairs, inheriting all behaviour
 * from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Class

    public class WordPressNoteToCategoryHeaderPairDao : ObjectDao<WordPressNoteToCategoryHeaderPair>, IWordPressNoteToCategoryHeaderPairDao
    {
    }

    #endregion

}
