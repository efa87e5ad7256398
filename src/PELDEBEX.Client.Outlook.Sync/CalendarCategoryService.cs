/*
 * Reads the full calendar category list from the server through
 * ServerProvider.Server.CalendarCategoryDB, with no caching or filtering of its own.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class CalendarCategoryService : ICalendarCategoryService
    {
        public IList<CalendarCategory> ReadAll()
        {
            return ServerProvider.Server.CalendarCategoryDB.ReadAll();
        }
    }
}
