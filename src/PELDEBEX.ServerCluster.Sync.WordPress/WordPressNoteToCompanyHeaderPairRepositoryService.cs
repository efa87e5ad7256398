/*
 * Repository for note-to-company header pairs, which link WordPress ids to JalneLix ids; the
 * generic base class does all the work through the injected dao.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToCompanyHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressNoteToCompanyHeaderPair>, IWordPressNoteToCompanyHeaderPairRepositoryService
    {
        public WordPressNoteToCompanyHeaderPairRepositoryService(IWordPressNoteToCompanyHeaderPairDao wordPressNoteToCompanyHeaderPairDao) : base(wordPressNoteToCompanyHeaderPairDao)
        {
        }
    }
}
