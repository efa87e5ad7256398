/*
 * Repository for WordPressTaskStatusHeaderPair records. It only hands its DAO to the generic
 * WordPressEntityHeaderPairRepositoryService base, which supplies every lookup and save.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskStatusHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskStatusHeaderPair>, IWordPressTaskStatusHeaderPairRepositoryService
    {
        public WordPressTaskStatusHeaderPairRepositoryService(IWordPressTaskStatusHeaderPairDao wordPressTaskStatusHeaderPairDao)
            : base(wordPressTaskStatusHeaderPairDao)
        {
        }
    }
}
