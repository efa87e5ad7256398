/*
 * Plain holder for one tracking event: a driver identifier, status and date.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillTracking
    {
        public int DriverIdentifier { get; set; }

        public WordPressWaybillTrackingStatus Status { get; set; }

        public DateTime Date { get; set; }
    }
}
