using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressNoteHeaderPairDao"/>
    public class WordPressNoteHeaderPairDao : ObjectDao<WordPressNoteHeaderPair>, IWordPressNoteHeaderPairDao
    {
        //All done via DAO
    }
}
