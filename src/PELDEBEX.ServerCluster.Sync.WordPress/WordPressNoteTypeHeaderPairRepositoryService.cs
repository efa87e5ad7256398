/*
 * Repository for WordPress note type header pairs: it passes the injected pair DAO to the generic
 * WordPressEntityHeaderPairRepositoryService base and adds nothing else.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteTypeHeaderPairRepositoryService :
    WordPressEntityHeaderPairRepositoryService<WordPressNoteTypeHeaderPair>,
    IWordPressNoteTypeHeaderPairRepositoryService
    {
        public WordPressNoteTypeHeaderPairRepositoryService(IWordPressNoteTypeHeaderPairDao wordPressNoteTypeHeaderPairDao)
            : base(wordPressNoteTypeHeaderPairDao)
        {
        }
    }
}
