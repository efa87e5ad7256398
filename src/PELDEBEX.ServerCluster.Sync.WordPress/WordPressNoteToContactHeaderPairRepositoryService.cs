/*
 * Repository for note-to-contact header pairs; the constructor just hands the dao to the generic
 * base class, which supplies every operation.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressNoteToContactHeaderPair>, IWordPressNoteToContactHeaderPairRepositoryService
    {
        public WordPressNoteToContactHeaderPairRepositoryService(IWordPressNoteToContactHeaderPairDao wordPressNoteToContactHeaderPairDao) : base(wordPressNoteToContactHeaderPairDao)
        {
        }
    }
}
