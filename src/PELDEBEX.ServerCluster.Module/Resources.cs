/*
 * Constant message, caption and progress strings, grouped in static classes, that the services use
 * when they build exceptions and progress reports. RosterService passes
 * Resources.Common.ParameterNullOrEmpty as the message of its argument exceptions. Because each
 * value is const, it is compiled into the calling code.
 */
namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The messages and names the services read from their resource files, which are not among
    /// the sources.
    /// </summary>
    internal static class resources
    {
        internal const string InvalidArgument = "The argument is not valid.";
        internal const string CrucialDataMissing = "Crucial data is missing.";
        /// <summary>
        /// The {0} placeholder needs String.Format with the task id as its one argument.
        /// </summary>
        internal const string TaskDoesNotExist = "The task {0} does not exist.";
    }

    /// <summary>
    /// C# names are case-sensitive, so this class and the resources class above are separate types.
    /// </summary>
    internal static class Resources
    {
        internal static class Common
        {
            internal const string ParameterNullOrEmpty = "The parameter is null or empty.";
        }

        internal static class Shared
        {
            internal const string NoteId = "The note id is empty.";
            /// <summary>
            /// Formatted like TaskDoesNotExist, with the note id as the single argument.
            /// </summary>
            internal const string NoteIdDoesNotExist = "The note {0} does not exist.";
            internal const string Read = "Read";
        }
    }

    /// <summary>
    /// The messages and progress texts of the gathering and roster services.
    /// </summary>
    internal static class ServiceResource
    {
        internal const string COMPLETED = "Completed.";
        internal const string CREATING_RECORDS = "Creating records...";
        internal const string GATHERING_DATE_IS_INVALID = "The gathering date is not valid.";
        internal const string GATHERING_ROSTER_REQUIRED = "A roster is required for the gathering.";
        internal const string ID_IS_INVALID = "The id is not valid.";
        internal const string LOADED = "Loaded.";
        internal const string LOADING_DATABASE_RECORDS = "Loading database records...";
        internal const string NAME_IS_REQUIRED = "A name is required.";
        internal const string NOT_FOUND = "Not found.";
        internal const string ROSTERID_IS_REQUIRED = "A roster id is required.";
        internal const string SELECTED_RECORD_REQUIRED = "A selected record is required.";
    }
}
