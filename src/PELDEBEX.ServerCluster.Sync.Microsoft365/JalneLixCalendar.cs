/*
 * Serializable holder for one CalendarLong value, read and written through a single property.
 */
using System;

using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class JalneLixCalendar
    {
        #region Properties...

        public CalendarLong CalendarLong { get; set; }

        #endregion
    }
}
