namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     WordPress Calendar To Company Header Pair Repository Service
    /// </summary>
    public class WordPressCalendarToCompanyHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCalendarToCompanyHeaderPair>,
        IWordPressCalendarToCompanyHeaderPairRepositoryService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WordPressCalendarToCompanyHeaderPairRepositoryService(IWordPressCalendarToCompanyHeaderPairDao wordPressCalendarToCompanyHeaderPairDao)
            : base(wordPressCalendarToCompanyHeaderPairDao)
        {
        }
    }
}
