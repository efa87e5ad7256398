/*
 * Returns an empty string for the message box OK button text; every other string id uses the base
 * localizer's text.
 */
using DevExpress.XtraEditors.Controls;

namespace App.Localization
{
    internal class EmptyStringLocalizer : Localizer
    {
        public override string GetLocalizedString(StringId id)
        {
            string str = base.GetLocalizedString(id);
            if (id == StringId.XtraMessageBoxOkButtonText)
                str = string.Empty;
            return str;
        }
    }
}
