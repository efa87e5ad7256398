/*
 * Constant message templates for the agent's controllers, where the braced names are structured
 * logging placeholders filled by argument position.
 */
namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// Log messages of the agent's controllers.
    /// </summary>
    public static class LoggerMsg
    {
        /// <summary>
        /// The first and last templates take no arguments.
        /// </summary>
        public const string BegingLoadHeaders = "Loading headers.";
        public const string BeginGetCalendar = "Getting calendar {EntryId}.";
        public const string BeginSaveCalendar = "Saving calendar {Subject}.";
        public const string BeginUpdateCalendar = "Updating calendar {Subject}.";
        public const string BeginDeleteCalendar = "Deleting calendar {EntryId}.";
        public const string CreateCalendarFailed = "Create calendar failed.";
    }
}
