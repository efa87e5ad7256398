using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress Calendar Header Pair Repository Service
    /// </summary>
    public class WordPressCalendarHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCalendarHeaderPair>, IWordPressCalendarHeaderPairRepositoryService
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="wordPressCalendarHeaderPairDao"></param>
        public WordPressCalendarHeaderPairRepositoryService(IWordPressCalendarHeaderPairDao wordPressCalendarHeaderPairDao) : base(wordPressCalendarHeaderPairDao)
        {
        }
    }
}
