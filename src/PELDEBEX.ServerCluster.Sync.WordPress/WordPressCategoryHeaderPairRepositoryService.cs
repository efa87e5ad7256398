/*
 * Repository for WordPress category header pairs, which passes its DAO to the generic pair
 * repository base and adds nothing else.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategoryHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCategoryHeaderPair>, IWordPressCategoryHeaderPairRepositoryService
	{
		public WordPressCategoryHeaderPairRepositoryService(IWordPressCategoryHeaderPairDao wordPressCategoryHeaderPairDao) : base(wordPressCategoryHeaderPairDao)
		{
		}
	}
}
