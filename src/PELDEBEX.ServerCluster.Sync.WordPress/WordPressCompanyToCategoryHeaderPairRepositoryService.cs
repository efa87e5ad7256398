/*
 * Provides header-pair lookups for company-to-category links. It gets all of its behaviour from
 * WordPressEntityHeaderPairRepositoryService, which is built over the injected company-to-category
 * header-pair DAO.
 */
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressCompanyToCategoryHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCompanyToCategoryHeaderPair>, IWordPressCompanyToCategoryHeaderPairRepositoryService
{
    public WordPressCompanyToCategoryHeaderPairRepositoryService(IWordPressCompanyToCategoryHeaderPairDao wordPressCompanyToCategoryHeaderPairDao) : base(wordPressCompanyToCategoryHeaderPairDao)
    {
    }
}
