/*
 * Declares the category Outlook exclusion service contract, which adds loading and counting by
 * owner id to the generic object service keyed by Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookCategoryOutlookExclusionService : IObjectService<OutlookCategoryOutlookExclusion, Guid>
    {
        IList<OutlookCategoryOutlookExclusion> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
    }
}
