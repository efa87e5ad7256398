/*
 * Empty serializable type, used as the external-side header info in Microsoft365CalendarSyncInfo.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365CalendarSyncHeaderInfo
    {
    }
}
