/*
 * Provides the generic header pair repository for WordPressWaybillStatusHeaderPair records. The
 * repository is backed by the DAO passed to the base constructor and adds no behaviour of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillStatusHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressWaybillStatusHeaderPair>, IWordPressWaybillStatusHeaderPairRepositoryService
    {
        public WordPressWaybillStatusHeaderPairRepositoryService( IWordPressWaybillStatusHeaderPairDao wordPressWaybillStatusHeaderPairDao ) : base(wordPressWaybillStatusHeaderPairDao)
        {
        }
    }
}
