/*
 * Data access for SavedSearch entities, with all behaviour inherited from EntityDao.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchDao : EntityDao<SavedSearch>, ISavedSearchDao
    {
    }
}
