/*
 * Data-access class for WordPressNoteToCompanyHeaderPair records; every operation comes from
 * ObjectDao unchanged.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToCompanyHeaderPairDao : ObjectDao<WordPressNoteToCompanyHeaderPair>, IWordPressNoteToCompanyHeaderPairDao
    {
    }
}
