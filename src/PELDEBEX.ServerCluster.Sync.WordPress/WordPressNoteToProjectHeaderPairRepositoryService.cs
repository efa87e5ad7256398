#pragma warning disable CS1591

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The repository service for WordPressNoteToProjectHeaderPair.
    /// </summary>
    public class WordPressNoteToProjectHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressNoteToProjectHeaderPair>,
        IWordPressNoteToProjectHeaderPairRepositoryService
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="wordPressNoteToProjectHeaderPairDao">The WordPressNoteToProjectHeaderPair DAO object.</param>
        public WordPressNoteToProjectHeaderPairRepositoryService(IWordPressNoteToProjectHeaderPairDao wordPressNoteToProjectHeaderPairDao)
            : base(wordPressNoteToProjectHeaderPairDao)
        {
        }
    }
}
