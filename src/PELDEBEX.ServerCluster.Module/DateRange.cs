namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// A span of days counted back from today.
    /// </summary>
    public enum DateRange
    {
        None,
        Today,
        Yesterday,
        CurrentWeek,
        LastWeek,
        CurrentMonth,
        LastMonth,
        CurrentYear,
        LastYear,
        LastXDays
    }
}
