/*
 * Declares the category exclusion service contract, which adds loading and counting by owner id to
 * the generic object service keyed by Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookCategoryExclusionService : IObjectService<OutlookCategoryExclusion, Guid>
    {
        IList<OutlookCategoryExclusion> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
    }
}
