/*
 * Serves team history records. The generic history service base does all the work over this DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class TeamHistoryService : ObjectHistoryService<TeamHistory>, ITeamHistoryService
    {
        public TeamHistoryService(ITeamHistoryDao teamHistoryDao)
            : base(teamHistoryDao)
        {
        }
    }
}
