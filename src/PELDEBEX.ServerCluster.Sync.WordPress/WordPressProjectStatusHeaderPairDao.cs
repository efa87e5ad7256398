/*
 * Data access for WordPressProjectStatusHeaderPair objects; all behaviour comes from ObjectDao.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectStatusHeaderPairDao : Object.ObjectDao<WordPressProjectStatusHeaderPair>, IWordPressProjectStatusHeaderPairDao
    {
    }
}
