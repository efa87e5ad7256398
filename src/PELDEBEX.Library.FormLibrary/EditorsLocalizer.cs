/*
 * Supplies DevExpress editor captions from the language service. Activate installs the single,
 * lazily created instance as the global active localizer, after which message box buttons take
 * their captions from language keys. Only the listed ids are overridden; a default localizer
 * answers every other id.
 */
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// Localizer for the standard editor strings, taking captions from the language service
    /// </summary>
    internal class EditorsLocalizer : Localizer
    {
        private static EditorsLocalizer instance;

        private EditorsLocalizer()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static EditorsLocalizer GetInstance()
        {
            if (instance == null)
            {
                instance = new EditorsLocalizer();
            }
            return instance;
        }

        public static void Activate()
        {
            Localizer.Active = GetInstance();
        }

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxOkButtonText:
                    // The OK button shows the Common.Save caption and Cancel shows Common.Close,
                    // the same keys the editor form uses for its own buttons.
                    return LanguageService.GetString("Common.Save");
                case StringId.XtraMessageBoxCancelButtonText:
                    return LanguageService.GetString("Common.Close");
                case StringId.XtraMessageBoxYesButtonText:
                    return LanguageService.GetString("Common.Yes");
                case StringId.XtraMessageBoxNoButtonText:
                    return LanguageService.GetString("Common.No");
                case StringId.XtraMessageBoxAbortButtonText:
                    return LanguageService.GetString("Common.Abort");
                case StringId.XtraMessageBoxRetryButtonText:
                    return LanguageService.GetString("Common.Retry");
                case StringId.XtraMessageBoxIgnoreButtonText:
                    return LanguageService.GetString("Common.Ignore");
                case StringId.LookUpEditValueIsNull:
                    return string.Empty;
                default:
                    // A new default localizer is created for each unmatched id, so unlisted
                    // strings keep the library's own text.
                    return Localizer.CreateDefaultLocalizer().GetLocalizedString(id);
            }
        }
    }
}
