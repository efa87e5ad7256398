/*
 * Holds the header page size cap and a minimum DateTime shared across callers.
 */
using System;

namespace PELDEBEX.Client.Outlook
{
    public static class OutlookConstants
    {
        public const int MaxHeaderPageSize = 10000;
        public static DateTime OutlookMinDateTime = new DateTime(1950, 1, 1);
    }
}
