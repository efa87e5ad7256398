/*
 * Gives the waybill discount header pair type its repository service by handing the injected pair
 * data access object to the shared header pair repository base.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillDiscountHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressWaybillDiscountHeaderPair>, IWordPressWaybillDiscountHeaderPairRepositoryService
    {
        public WordPressWaybillDiscountHeaderPairRepositoryService(IWordPressWaybillDiscountHeaderPairDao wordPressWaybillDiscountHeaderPairDao) : base(wordPressWaybillDiscountHeaderPairDao)
        {
        }

	}
}
