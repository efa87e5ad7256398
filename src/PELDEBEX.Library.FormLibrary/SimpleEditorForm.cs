/*
 * Shows a rich text editor in a dialog whose Html property carries the text in and out. Save
 * copies the editor's HTML back and closes with OK, while Close ends with Cancel. Captions come
 * from the language service and are refreshed whenever the language changes, until Dispose
 * unsubscribes. Also holds a template helper for empty editor HTML and three validation rules that
 * run the base check first.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class SimpleEditorForm : XtraForm
    {
        /// <summary>
        /// Cached text returned by the Html getter. Only Save overwrites it with the editor's
        /// content, so after Cancel it still holds what the caller last set.
        /// </summary>
        private string html;

        public SimpleEditorForm()
        {
            InitializeComponent();
            UpdateLanguage();

            // Subscribe to language change events
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        public string Html
        {
            get => html;
            set
            {
                html = value;
                simpleEditor1.Html = value;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Read before closing so that a caller checking for DialogResult.OK after ShowDialog
            // gets the edited text from Html.
            html = simpleEditor1.Html;
            DialogResult = DialogResult.OK;
            Close();
        }

        public string EditorFont
        {
            set => simpleEditor1.EditorFont = value;
        }

        public float EditorFontSize
        {
            set => simpleEditor1.EditorFontSize = value;
        }

        private void OnLanguageChanged(object sender, string newLanguage)
        {
            // Ensure we're on the UI thread
            if (InvokeRequired)
            {
                // The event may be raised on another thread, so UpdateLanguage is posted to the UI
                // thread and the return keeps controls from being touched off that thread.
                BeginInvoke(new Action(UpdateLanguage));
                return;
            }

            // Update all localized strings
            UpdateLanguage();
        }

        /// <summary>
        /// Replaces the designer's placeholder captions. It runs in the constructor after
        /// InitializeComponent because the buttons must already exist.
        /// </summary>
        private void UpdateLanguage()
        {
            // Update form title
            Text = LanguageService.GetString("SimpleEditorForm.Title");

            // Update buttons
            btnSave.Text = LanguageService.GetString("Common.Save");
            btnCancel.Text = LanguageService.GetString("Common.Close");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribe from language change events
                LanguageService.LanguageChanged -= OnLanguageChanged;
                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    public static class SimpleEditorUtils
    {
        public static string GetRichEditEmptyHtml(string fontName, float fontSize)
        {
            string html = Properties.Resources.RichEditEmpty.Replace("$FONT_NAME", fontName);
            // Invariant culture keeps the decimal point fixed: a size of 10.5 is inserted as
            // "10.5" even under a culture that would write "10,5".
            html = html.Replace("$FONT_SIZE", fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return html;
        }
    }

    /// <summary>
    /// Validation rule that checks if a value is a valid integer
    /// </summary>
    public class NumberValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        public override bool Validate(Control control, object value)
        {
            if (!base.Validate(control, value))
                return false;

            // Accepts only text that parses as an Int32. For example, "42" passes, while "4.2" and
            // "3000000000" (which overflows) fail.
            return int.TryParse(value.ToString(), out _);
        }
    }

    public class RangeValidationRule<T>
        : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        where T : IComparable<T>
    {
        public Func<object, T> TranslateFunc { get; set; }
        public T Min { get; set; }
        public T Max { get; set; }

        public override bool Validate(Control control, object value)
        {
            if (!base.Validate(control, value))
                return false;

            try
            {
                var v = TranslateFunc(value);
                // Both bounds are inclusive. With Min 1 and Max 10, a value of 10 passes and 11
                // fails.
                return Min.CompareTo(v) <= 0 && Max.CompareTo(v) >= 0;
            }
            catch (Exception)
            {
                // Any exception from the conversion, such as unparsable input, counts as invalid
                // instead of propagating.
                return false;
            }
        }
    }

    public class RegexValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        private readonly string regex;
        public RegexValidationRule(string regexPattern)
        {
            regex = regexPattern;
        }

        public override bool Validate(Control control, object value)
        {
            if (!base.Validate(control, value))
                return false;

            string inputValue = value?.ToString() ?? "";
            // Match finds the pattern anywhere in the text unless the pattern is anchored. For
            // example, "\d+" accepts "ab12". A null value is tested as an empty string.
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(inputValue, regex);
            return m.Success;
        }
    }
}
