/*
 * Provides the pair repository for task types by passing the WordPressTaskTypeHeaderPair data
 * access object to the generic WordPressEntityHeaderPairRepositoryService base. The class adds
 * only its constructor, so all lookup and storage behaviour comes from the base.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    #region WordPressTaskTypeHeaderPairRepositoryService

    public class WordPressTaskTypeHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskTypeHeaderPair>,
                                                                IWordPressTaskTypeHeaderPairRepositoryService 
    {
        #region Constructors

        public WordPressTaskTypeHeaderPairRepositoryService(IWordPressTaskTypeHeaderPairDao wordPressTaskTypeHeaderPairDao) : 
                                                                                                    base(wordPressTaskTypeHeaderPairDao)
        {
        }

        #endregion //Constructors

    }
    #endregion //WordPressTaskTypeHeaderPairRepositoryService 
}
