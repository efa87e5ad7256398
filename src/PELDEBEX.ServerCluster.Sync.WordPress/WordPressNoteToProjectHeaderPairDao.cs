using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The object data access object for JalneLix WordPressNoteToProjectHeaderPair.
    /// </summary>
    public class WordPressNoteToProjectHeaderPairDao : ObjectDao<WordPressNoteToProjectHeaderPair>,
        IWordPressNoteToProjectHeaderPairDao
    {
    }
}
