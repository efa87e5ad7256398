/*
 * Roster company member history storage, with all behaviour inherited from the generic object
 * history DAO.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class RosterCompanyMemberHistoryDao : ObjectHistoryDao<RosterCompanyMemberHistory>, IRosterCompanyMemberHistoryDao
    {
    }
}
