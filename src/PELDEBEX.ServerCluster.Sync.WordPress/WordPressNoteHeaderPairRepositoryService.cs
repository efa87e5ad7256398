/*
 * Binds the generic WordPress header pair repository to note header pairs by passing the note
 * header pair DAO to its base; it adds no behaviour of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressNoteHeaderPairRepositoryService"/>
    public class WordPressNoteHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressNoteHeaderPair>, IWordPressNoteHeaderPairRepositoryService
    {
        public WordPressNoteHeaderPairRepositoryService(IWordPressNoteHeaderPairDao wordPressNoteHeaderPairDao) : base(wordPressNoteHeaderPairDao)
        {
            //Nothing to do
        }
    }
}
