using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>Button captions of the message boxes, read from the language service.</summary>
    internal class MessageBoxLocalizer : Localizer
    {
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxOkButtonText: return LanguageService.GetString("Common.OK");
                case StringId.XtraMessageBoxCancelButtonText: return LanguageService.GetString("Common.Cancel");
                case StringId.XtraMessageBoxYesButtonText: return LanguageService.GetString("Common.Yes");
                case StringId.XtraMessageBoxNoButtonText: return LanguageService.GetString("Common.No");
                default: return base.GetLocalizedString(id);
            }
        }
    }
}

namespace PELDEBEX.Library.ResourceHelper
{
    /// <summary>Editor captions of the help dialogs, read from the language service.</summary>
    internal class XtraLocalizerControls : PELDEBEX.Library.FormLibrary.MessageBoxLocalizer
    {
    }
}

namespace PELDEBEX.Library.Language
{
    /// <summary>Common captions of the form library, read from the language service.</summary>
    public static class CommonResource
    {
        public static string Snooze => LanguageService.GetString("Common.Snooze");
    }
}
