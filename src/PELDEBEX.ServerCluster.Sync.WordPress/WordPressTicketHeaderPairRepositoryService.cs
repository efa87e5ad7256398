/*
 * Binds WordPressTicketHeaderPair records to the generic header pair repository base, handing it
 * the injected DAO through the constructor.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress {
    public class WordPressTicketHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTicketHeaderPair>, IWordPressTicketHeaderPairRepositoryService {
        public WordPressTicketHeaderPairRepositoryService(IWordPressTicketHeaderPairDao wordPressTicketHeaderPairDao) : base(wordPressTicketHeaderPairDao) {
        }
    }
}
