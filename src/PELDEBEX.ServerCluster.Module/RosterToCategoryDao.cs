/*
 * Roster-to-category link storage, inherited unchanged from the generic object DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class RosterToCategoryDao : ObjectDao<RosterToCategory>, IRosterToCategoryDao
    {
    }
}
