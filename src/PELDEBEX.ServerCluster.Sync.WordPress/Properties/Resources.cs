namespace PELDEBEX.ServerCluster.Sync.WordPress.Properties
{
    /// <summary>
    /// Resources of the WordPress sync: the empty HTML document that a site calendar entry's description is put into
    /// (at its &lt;!--BODY--&gt; mark) before it is stored as the appointment's or note's body, and the note
    /// converter's messages.
    /// </summary>
    internal static class Resources
    {
        internal static string RichEditEmpty =>
            "<html><head><meta charset=\"utf-8\"></head><body><!--BODY--></body></html>";

        internal static string RichEditBodyReplaceTag => "<!--BODY-->";
        internal static string RichEditFormattedContentTag => "<p></p>";
        internal static string HumanReadableLogDescription => " (note)";
        internal static string LoggerStringSpacing => ": ";
        internal static string ConvertArgumentNullExceptionMessage => "Nothing to convert.";
        internal static string MissingWordPressIdentification => "The record has no site id.";
        internal static string NoteTypeMissingExceptionMessage => "Note type {0} is not paired.";
        internal static string ErrorSavingBinaryMessage => "Error saving the body file ";
        internal static string LoggerSeeInnerException => "; see the inner exception.";
    }
}
