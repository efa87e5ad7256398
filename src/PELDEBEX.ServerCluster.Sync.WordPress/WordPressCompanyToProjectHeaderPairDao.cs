/*
 * Provides data access for stored company-to-project header pairs, inheriting all operations from
 * ObjectDao; the pair repository service receives it as its store.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;

using PELDEBEX.ServerCluster.Utils;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyToProjectHeaderPairDao : ObjectDao<WordPressCompanyToProjectHeaderPair>, IWordPressCompanyToProjectHeaderPairDao
    {
        //Intentionally left blank
    }
}
