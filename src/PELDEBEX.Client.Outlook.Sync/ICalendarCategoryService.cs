/*
 * Declares one call that reads every calendar category as a list.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface ICalendarCategoryService
    {
        IList<CalendarCategory> ReadAll();
    }
}
