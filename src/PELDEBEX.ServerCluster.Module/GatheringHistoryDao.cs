/*
 * Gathering history record access, taken entirely from the generic object history DAO.
 */
using NHibernate;
using NHibernate.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringHistoryDao : ObjectHistoryDao<GatheringHistory>, IGatheringHistoryDao
    {
    }
}
