/*
 * Repository service for WordPress note-to-category header pairs. It specialises the generic
 * WordPress header pair repository for this pair type and adds no members of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressNoteToCategoryHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressNoteToCategoryHeaderPair>
    {
    }

    #endregion

    #region Class

    public class WordPressNoteToCategoryHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressNoteToCategoryHeaderPair>, IWordPressNoteToCategoryHeaderPairRepositoryService
    {
        #region Constructor

        /// <summary>
        /// Hands the injected DAO to the base class, which performs the storage work.
        /// </summary>
        public WordPressNoteToCategoryHeaderPairRepositoryService(IWordPressNoteToCategoryHeaderPairDao wordPressNoteToCategoryHeaderPairDao) : base(wordPressNoteToCategoryHeaderPairDao)
        {
        }

        #endregion
    }

    #endregion

}
