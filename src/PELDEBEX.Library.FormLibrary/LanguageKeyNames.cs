/*
 * Holds the string keys that the form library passes to the language service, grouped into static
 * classes. Most constants are built with nameof, so each key always equals its constant's name,
 * and renaming the constant changes the key the service receives. A few entries are not lookup
 * keys: BindingProperty and BindingMember name a data-binding pair, and SearchTab is a composite
 * format string with one placeholder.
 */
namespace PELDEBEX.Client.Language
{
    // Keys of the form library's captions for the language service. No string tables ship with the client:
    // each key is its own name, which is what the language service then shows.
    public static class Keys
    {
        public const string FormDebugLog = nameof(FormDebugLog);
        public const string OtherCancelButton = nameof(OtherCancelButton);
        public const string OtherClear = nameof(OtherClear);
        public const string OtherSaveButton = nameof(OtherSaveButton);

        /// <summary>
        /// Nested keys are written as Keys.Constant.NoPrompt in code, but the nesting only groups
        /// them. The key text is just the member name, such as NoPrompt.
        /// </summary>
        public static class Constant
        {
            public const string ExcludeThisService = nameof(ExcludeThisService);
            public const string NoPrompt = nameof(NoPrompt);
            public const string OtherNoButton = nameof(OtherNoButton);
            public const string OtherYesButton = nameof(OtherYesButton);
        }
    }

    public static class Strings
    {
        public const string ConfirmExclusion = nameof(ConfirmExclusion);
        public const string ErrorOpeningUnownedPanel = nameof(ErrorOpeningUnownedPanel);
        public const string GetAndCreateTaskFailedError = nameof(GetAndCreateTaskFailedError);
        public const string InitializingEditor = nameof(InitializingEditor);
        public const string UserAddComment_caption = nameof(UserAddComment_caption);

        /// <summary>The saved-search editor's name box: its bound property and the entity's member.</summary>
        public const string BindingProperty = "Text";
        public const string BindingMember = "Name";
    }

    /// <summary>
    /// Names like ADD_CAPTION keep their upper case and underscores in the key text, since nameof
    /// copies the identifier exactly.
    /// </summary>
    public static class LanguageConstants
    {
        public const string Information = nameof(Information);
        public const string MessageInvalidItemObjectPrintWithoutItemInfo = nameof(MessageInvalidItemObjectPrintWithoutItemInfo);
        public const string LabelWaybillNumberHasBeenStatusAt = nameof(LabelWaybillNumberHasBeenStatusAt);
        public const string LabelEmailWaybill = nameof(LabelEmailWaybill);
        public const string LabelPrintWaybill = nameof(LabelPrintWaybill);
        public const string LabelSaveAsWaybill = nameof(LabelSaveAsWaybill);
        public const string ADD_CAPTION = nameof(ADD_CAPTION);
        public const string ADDRESSES = nameof(ADDRESSES);
        public const string CANCEL = nameof(CANCEL);
        public const string OUTLOOK_CALENDAR = nameof(OUTLOOK_CALENDAR);
        public const string OUTLOOK_CALENDARS = nameof(OUTLOOK_CALENDARS);
        public const string PLAY_READING = nameof(PLAY_READING);
        public const string PLEASE_WAIT = nameof(PLEASE_WAIT);
        public const string TICKET_MODULE = nameof(TICKET_MODULE);
        public const string STOP_READING = nameof(STOP_READING);
        public const string TEXT_TO_SPEECH_TITLE = nameof(TEXT_TO_SPEECH_TITLE);
        public const string Name = nameof(Name);
        /// <summary>
        /// Unlike its neighbours, the value is not its own name. {0} is a composite-format
        /// placeholder, so formatting it with the tab name "Notes" gives "Search Notes".
        /// </summary>
        public const string SearchTab = "Search {0}";
    }
}
