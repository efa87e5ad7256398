/*
 * Roster member storage that overrides only Update, which checks the id, evicts any separately
 * loaded copy and merges its post addresses in before the base update.
 */
using System;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class RosterMemberDao : EntityDao<RosterMember>, IRosterMemberDao
    {
        public override RosterMember Update(RosterMember obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            if (obj.Id == Guid.Empty)
                throw new ArgumentOutOfRangeException("obj", "Invalid id");

            RosterMember existed = Load(obj.Id);
            if (obj != existed)
            {
                // Evicting first keeps the NHibernate session from holding two instances with one
                // id when the base update attaches obj.
                Session.Evict(existed);
                obj.PostAddresses = MergeList(obj.PostAddresses, existed.PostAddresses);
            }
            return base.Update(obj);

        }
    }
}
