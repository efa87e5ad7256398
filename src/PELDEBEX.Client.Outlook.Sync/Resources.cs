namespace PELDEBEX.Client.Global.System_Constant_cs
{
    /// <summary>
    /// The desktop client's texts that the Outlook sync shows in its progress lines and errors.
    /// </summary>
    public static class Resources
    {
        public static string Category_ClientName => "Categories";

        public static string CategoryCatalogue => "Category";

        public static string OutlookCalendarSynchronization_Calendar => "Calendar";

        public static string Outlook_CalendarName => "Outlook Calendar";

        public static string OutlookSyncEntity_DeleteFail => "The item {0} can not be deleted: it belongs to another user.";

        public static string DeleteCategoryId_Fail => "The category {0} can not be deleted.";
    }
}
