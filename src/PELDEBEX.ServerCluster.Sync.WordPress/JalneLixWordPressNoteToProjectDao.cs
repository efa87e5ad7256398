using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The object data access object for JalneLix WordPressNoteToProject.
    /// </summary>
    public class JalneLixWordPressNoteToProjectDao : ObjectDao<JalneLixWordPressNoteToProject>,
        IJalneLixWordPressNoteToProjectDao
    {
    }
}
