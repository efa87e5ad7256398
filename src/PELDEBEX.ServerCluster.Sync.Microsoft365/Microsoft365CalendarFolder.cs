namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A Microsoft 365 calendar offered for sync (Microsoft365AccountInfoService.LoadAllCalendarFolders).
    /// </summary>
    public class Microsoft365CalendarFolder
    {
        public string Id { get; set; }

        public string Path { get; set; }

        public bool IsDefaultCalendar { get; set; }
    }
}
