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
        internal const string TaskDoesNotExist = "The task {0} does not exist.";
    }

    internal static class Resources
    {
        internal static class Shared
        {
            internal const string NoteId = "The note id is empty.";
            internal const string NoteIdDoesNotExist = "The note {0} does not exist.";
            internal const string Read = "Read";
        }
    }
}
