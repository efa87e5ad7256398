/*
 * Pairing store for calendar-to-contact link ids, which wires the generic WordPress header-pair
 * repository to its DAO; the class body adds only the constructor.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCalendarToContactHeaderPair>, IWordPressCalendarToContactHeaderPairRepositoryService
    {
        public WordPressCalendarToContactHeaderPairRepositoryService(IWordPressCalendarToContactHeaderPairDao wordPressCalendarToContactHeaderPairDao) : base(wordPressCalendarToContactHeaderPairDao)
        {
        }
    }
}
