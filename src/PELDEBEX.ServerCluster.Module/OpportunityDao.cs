/*
 * Adds argument checks and a merge step to opportunity updates before the base entity update runs.
 */
using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityDao : EntityDao<Opportunity>, IOpportunityDao
    {
        public override Opportunity Update(Opportunity obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (obj.Id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(obj), nameof(obj.Id));
            }

            // Loads the stored copy by Id. When the caller passed a different instance, the stored
            // one is evicted so the session tracks only one. The Assignees, Attachments and
            // Reminders lists are then rebuilt with MergeList from both copies.
            var optimizedObj = Load(obj.Id);
            if (!ReferenceEquals(obj, optimizedObj))
            {
                Session.Evict(optimizedObj);
                obj.Assignees = MergeList(obj.Assignees, optimizedObj.Assignees);
                obj.Attachments = MergeList(obj.Attachments, optimizedObj.Attachments);
                obj.Reminders = MergeList(obj.Reminders, optimizedObj.Reminders);
            }

            return base.Update(obj);
        }
    }
}
