/*
 * Data access for WordPressContactToProjectHeaderPair records, entirely inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToProjectHeaderPairDao :
        ObjectDao<WordPressContactToProjectHeaderPair>,
        IWordPressContactToProjectHeaderPairDao
    { }
}
