/*
 * Pair repository for WordPress project-to-category links. It adds no behaviour of its own: it
 * hands its DAO to the generic WordPress header pair repository base, which performs the id
 * lookups.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Object;
using Spring.Context.Attributes;
using Spring.Stereotype;
using Spring.Data.Core;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress;
public class WordPressProjectToCategoryHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressProjectToCategoryHeaderPair>, IWordPressProjectToCategoryHeaderPairRepositoryService
{
        public WordPressProjectToCategoryHeaderPairRepositoryService(IWordPressProjectToCategoryHeaderPairDao wordPressProjectToCategoryHeaderPairDao) : base(
            wordPressProjectToCategoryHeaderPairDao)
        {
        }
}
