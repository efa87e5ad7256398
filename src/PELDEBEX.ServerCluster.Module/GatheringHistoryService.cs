/*
 * Gathering history service, with all behaviour coming from the generic history service built over
 * the injected history DAO.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringHistoryService : ObjectHistoryService<GatheringHistory>, IGatheringHistoryService
    {
        public GatheringHistoryService(IGatheringHistoryDao gatheringHistoryDao) : base(gatheringHistoryDao)
        {
        }
    }
}
