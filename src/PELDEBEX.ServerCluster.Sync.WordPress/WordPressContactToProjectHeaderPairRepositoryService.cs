/*
 * Repository of WordPressContactToProjectHeaderPair records; the constructor only gives the DAO to
 * WordPressEntityHeaderPairRepositoryService, which holds all the behaviour.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToProjectHeaderPairRepositoryService :
        WordPressEntityHeaderPairRepositoryService<WordPressContactToProjectHeaderPair>,
        IWordPressContactToProjectHeaderPairRepositoryService
    {
        public WordPressContactToProjectHeaderPairRepositoryService(
            IWordPressContactToProjectHeaderPairDao wordPressContactToProjectHeaderPairDao) :
            base(wordPressContactToProjectHeaderPairDao)
        { }
    }
}
