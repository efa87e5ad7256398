/*
 * Declares the contact exclusion service contract, which adds loading and counting by owner id to
 * the generic object service keyed by Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookContactExclusionService : IObjectService<OutlookContactExclusion, Guid>
    {
        IList<OutlookContactExclusion> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
    }
}
