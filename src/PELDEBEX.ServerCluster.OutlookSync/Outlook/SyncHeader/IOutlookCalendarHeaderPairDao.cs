/*
 * Declares the calendar header pair data access contract, which adds raw SQL execution that
 * returns an int.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookCalendarHeaderPairDao : IObjectDao<OutlookCalendarHeaderPair, Guid>
    {
        int ExecuteSql(string sql);
    }
}
