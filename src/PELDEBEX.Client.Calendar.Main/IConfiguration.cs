/*
 * Declares settable start and end times and user id, plus a read-only cache file path.
 */
using System;

namespace PELDEBEX.Client.Calendar.Main
{
    public interface IConfiguration
    {
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        Guid UserId { get; set; }
        string CacheFilePath { get; }
    }
}
