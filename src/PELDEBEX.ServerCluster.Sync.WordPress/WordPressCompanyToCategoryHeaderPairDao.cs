/*
 * Stores WordPressCompanyToCategoryHeaderPair records through the shared ObjectDao base, adding no
 * members.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressCompanyToCategoryHeaderPairDao : ObjectDao<WordPressCompanyToCategoryHeaderPair>, IWordPressCompanyToCategoryHeaderPairDao
{
}
