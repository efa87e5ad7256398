/*
 * Exposes gathering attendee history through the generic history service, which is built over the
 * injected history DAO and supplies all behaviour.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringAttendeeHistoryService : ObjectHistoryService<GatheringAttendeeHistory>, IGatheringAttendeeHistoryService
    {
        public GatheringAttendeeHistoryService(IGatheringAttendeeHistoryDao gatheringAttendeeHistoryDao) : base(gatheringAttendeeHistoryDao)
        {
        }
    }
}
