/*
 * Repository service for calendar-to-project header pairs. All of its behaviour comes from
 * WordPressEntityHeaderPairRepositoryService. The constructor only hands the injected header-pair
 * DAO to the base class, which does the storage through it.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToProjectHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCalendarToProjectHeaderPair>, IWordPressCalendarToProjectHeaderPairRepositoryService
    {
        public WordPressCalendarToProjectHeaderPairRepositoryService(IWordPressCalendarToProjectHeaderPairDao wordPressCalendarToProjectHeaderPairDao)
            : base(wordPressCalendarToProjectHeaderPairDao)
        {
        }
    }
}
