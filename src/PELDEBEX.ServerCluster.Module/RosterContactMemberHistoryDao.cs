/*
 * Roster contact member history storage, where the class adds nothing, so every operation comes
 * from the generic object history DAO.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class RosterContactMemberHistoryDao : ObjectHistoryDao<RosterContactMemberHistory>, IRosterContactMemberHistoryDao
    {
    }
}
