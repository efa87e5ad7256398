/*
 * Data access for JalneLixWordPressNoteToCategory records, with all behavior inherited from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class JalneLixWordPressNoteToCategoryDao : ObjectDao<JalneLixWordPressNoteToCategory>, IJalneLixWordPressNoteToCategoryDao
{
}
