/*
 * Repository for WordPressTaskToCompanyHeaderPair records. It only hands its DAO to the generic
 * WordPressEntityHeaderPairRepositoryService base, which supplies every lookup and save.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToCompanyHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskToCompanyHeaderPair>, IWordPressTaskToCompanyHeaderPairRepositoryService
    {
        public WordPressTaskToCompanyHeaderPairRepositoryService(IWordPressTaskToCompanyHeaderPairDao wordPressTaskToCompanyHeaderPairDao)
            : base(wordPressTaskToCompanyHeaderPairDao)
        {
        }
    }
}
