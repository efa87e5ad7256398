/*
 * Data access for gathering attendees, taken wholly from the generic entity DAO with nothing
 * added.
 */
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringAttendeeDao : EntityDao<GatheringAttendee>, IGatheringAttendeeDao
    {
    }
}
