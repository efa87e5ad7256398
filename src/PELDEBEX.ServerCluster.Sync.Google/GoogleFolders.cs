namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A Google calendar offered for sync (<see cref="Sync.Google.IGoogleAccountInfoService"/>);
    /// no code reads its fields yet.
    /// </summary>
    public class GoogleCalendarFolder
    {
    }

    /// <summary>
    /// A Google mail folder offered for sync (<see cref="Sync.Google.IGoogleAccountInfoService"/>);
    /// no code reads its fields yet.
    /// </summary>
    public class GoogleEmailFolder
    {
    }
}
