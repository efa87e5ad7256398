/*
 * Loads MHT files or HTML into the FastRTE editor, then copies the editor's HTML output into Html;
 * language changes are marshalled to the UI thread, and the static language handler is removed on
 * dispose.
 */
namespace PELDEBEX.Library.FormLibrary
{
    using DevExpress.XtraEditors;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class SimpleEditor : UserControl
    {
        public void LoadMhtDocument(string filename)
        {
            // Empty or missing paths are ignored, leaving the document and Html unchanged.
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return;
            }

            FastRTE.LoadDocument(filename, DevExpress.XtraRichEdit.DocumentFormat.Mht);
            Html = FastRTE.HtmlText;
        }

        public void SetHtmlText(string htmlBody)
        {
            FastRTE.Document.HtmlText = htmlBody;
            // Html takes the control's HTML output, not htmlBody itself.
            Html = FastRTE.HtmlText;
        }

        private void LanguageService_LanguageChanged(object sender, string languageCode)
        {
            // BeginInvoke posts the update to the UI thread without blocking the raising thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateAllText));
                return;
            }

            UpdateAllText();
        }

        private void UpdateAllText()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing from the static event stops it from keeping this disposed control
                // reachable.
                global::PELDEBEX.Client.Language.LanguageService.LanguageChanged -= new global::PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
