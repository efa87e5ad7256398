/*
 * Declares the calendar Outlook exclusion service contract, which adds loading and counting by
 * owner id to the generic object service keyed by Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookCalendarOutlookExclusionService : IObjectService<OutlookCalendarOutlookExclusion, Guid>
    {
        IList<OutlookCalendarOutlookExclusion> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
    }
}
