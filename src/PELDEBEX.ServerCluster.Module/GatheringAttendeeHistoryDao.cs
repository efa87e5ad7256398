/*
 * Gathering attendee history storage, inherited unchanged from the generic history DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringAttendeeHistoryDao : ObjectHistoryDao<GatheringAttendeeHistory>, IGatheringAttendeeHistoryDao
    {
    }
}
