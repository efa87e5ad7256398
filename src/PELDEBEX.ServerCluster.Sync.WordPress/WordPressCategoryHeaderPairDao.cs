/*
 * Data access object for WordPress category header pairs; all of its behaviour comes from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategoryHeaderPairDao : ObjectDao<WordPressCategoryHeaderPair>, IWordPressCategoryHeaderPairDao
	{}
}
