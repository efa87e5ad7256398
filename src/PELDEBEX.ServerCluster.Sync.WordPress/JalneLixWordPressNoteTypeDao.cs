using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The object data access object for JalneLix WordPressNoteType.
    /// </summary>
    public class JalneLixWordPressNoteTypeDao : ObjectDao<JalneLixWordPressNoteType>,
        IJalneLixWordPressNoteTypeDao
    {
    }
}
