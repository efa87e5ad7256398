/*
 * Declares the gathering and roster data-access, history data-access and history service
 * interfaces, each with an empty body that only names its generic base for one stored type.
 * Gatherings, attendees, rosters and roster members use IEntityDao, the category links IObjectDao,
 * and every history type pairs an IObjectHistoryDao with an IObjectHistoryService.
 */
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Data.Common;
using Spring.Data.NHibernate;
using Spring.Transaction.Interceptor;
using Spring.Transaction;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IGatheringAttendeeDao : IEntityDao<GatheringAttendee>
    {
    }

    public interface IGatheringAttendeeHistoryDao : IObjectHistoryDao<GatheringAttendeeHistory>
    {
    }

    /// <summary>
    /// Unlike the e-mail history service, which builds on IEntityHistoryService, the history
    /// services here all build on IObjectHistoryService.
    /// </summary>
    public interface IGatheringAttendeeHistoryService : IObjectHistoryService<GatheringAttendeeHistory>
    {
    }

    public interface IGatheringDao : IEntityDao<Gathering>
    {
    }

    public interface IGatheringHistoryDao : IObjectHistoryDao<GatheringHistory>
    {
    }

    public interface IGatheringHistoryService : IObjectHistoryService<GatheringHistory>
    {
    }

    public interface IGatheringToCategoryDao : IObjectDao<GatheringToCategory>
    {
    }

    /// <summary>
    /// Its rows are GatheringToCategoryHistory objects, which add OriginalId and Operation to the
    /// link's fields and compare equal only when all of them match.
    /// </summary>
    public interface IGatheringToCategoryHistoryDao : IObjectHistoryDao<GatheringToCategoryHistory>
    {
    }

    public interface IGatheringToCategoryHistoryService : IObjectHistoryService<GatheringToCategoryHistory>
    {
    }

    /// <summary>
    /// Roster member history is split by the member's kind, company or contact, into separate dao
    /// and service pairs.
    /// </summary>
    public interface IRosterCompanyMemberHistoryDao : IObjectHistoryDao<RosterCompanyMemberHistory>
    {
    }

    public interface IRosterCompanyMemberHistoryService : IObjectHistoryService<RosterCompanyMemberHistory>
    {
    }

    public interface IRosterContactMemberHistoryDao : IObjectHistoryDao<RosterContactMemberHistory>
    {
    }

    public interface IRosterContactMemberHistoryService : IObjectHistoryService<RosterContactMemberHistory>
    {
    }

    public interface IRosterDao : IEntityDao<Roster>
    {
    }

    public interface IRosterHistoryDao : IObjectHistoryDao<RosterHistory>
    {
    }

    public interface IRosterHistoryService : IObjectHistoryService<RosterHistory>
    {
    }

    public interface IRosterMemberDao : IEntityDao<RosterMember>
    {
    }

    public interface IRosterToCategoryDao : IObjectDao<RosterToCategory>
    {
    }

    public interface IRosterToCategoryHistoryDao : IObjectHistoryDao<RosterToCategoryHistory>
    {
    }

    public interface IRosterToCategoryHistoryService : IObjectHistoryService<RosterToCategoryHistory>
    {
    }
}
