namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Provides methods for managing WordPress ticket to contact header pairs in a repository.
    /// </summary>
    public class WordPressTicketToContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTicketToContactHeaderPair>, IWordPressTicketToContactHeaderPairRepositoryService
    {
        /// <summary>
        /// All pair storage and lookup comes from the base class; this type only binds it to the
        /// ticket-to-contact data access object.
        /// </summary>
        public WordPressTicketToContactHeaderPairRepositoryService(IWordPressTicketToContactHeaderPairDao wordPressTicketToContactHeaderPairDao) : base(wordPressTicketToContactHeaderPairDao)
        {
        }
    }
}
