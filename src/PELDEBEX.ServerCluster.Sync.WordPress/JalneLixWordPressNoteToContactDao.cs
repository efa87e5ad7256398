/*
 * Data-access class for JalneLixWordPressNoteToContact records, with all behavior inherited from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressNoteToContactDao : ObjectDao<JalneLixWordPressNoteToContact>, IJalneLixWordPressNoteToContactDao
    {
    }
}
