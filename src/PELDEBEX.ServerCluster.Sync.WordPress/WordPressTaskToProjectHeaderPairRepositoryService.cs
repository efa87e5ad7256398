/*
 * Provides the pair repository for task-to-project links by passing the
 * WordPressTaskToProjectHeaderPair data access object to the generic
 * WordPressEntityHeaderPairRepositoryService base. The class adds only its constructor, so all
 * lookup and storage behaviour comes from the base.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    #region WordPressTaskToProjectHeaderPairRepositoryService

    public class WordPressTaskToProjectHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskToProjectHeaderPair>,
                                                                    IWordPressTaskToProjectHeaderPairRepositoryService 
    {
        #region Constructors

        public WordPressTaskToProjectHeaderPairRepositoryService(IWordPressTaskToProjectHeaderPairDao wordPressTaskToProjectHeaderPairDao) : 
                                                                                                    base(wordPressTaskToProjectHeaderPairDao)
        {
        }

        #endregion //Constructors

    }
    #endregion //WordPressTaskToProjectHeaderPairRepositoryService 
}
