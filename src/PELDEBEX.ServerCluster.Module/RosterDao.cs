/*
 * Roster data access, inherited unchanged from the generic entity DAO.
 */
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class RosterDao : EntityDao<Roster>, IRosterDao
    {
    }
}
