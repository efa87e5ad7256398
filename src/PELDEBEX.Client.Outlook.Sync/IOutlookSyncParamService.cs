/*
 * Declares the list of entity types and a lookup of the sync parameters for each type.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncParamService
    {
        OutlookSyncParam GetOutlookSyncParam(OutlookSyncEntityType entityType);
        IList<OutlookSyncEntityType> EntityTypes { get; }
    }
}
