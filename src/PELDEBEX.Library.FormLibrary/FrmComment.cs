/*
 * Shows a dialog for writing or viewing an HTML comment in a rich editor. Callers fill it through
 * SetHtmlText or HtmlFile and the setter properties, then show it. SetHtmlText can splice a
 * timestamp into the body and records the text it hands the editor. On Save the editor's current
 * HTML is compared with that record, and the Save event, carrying the HTML and the caller's Args
 * object, is raised only when they differ; both buttons close the form.
 */
using System;
using System.Reflection;
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;
using LanguageService = PELDEBEX.Client.Language.LanguageService;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    public class FrmComment : XtraForm
    {
        /// <summary>
        /// Logger whose category is the declaring type, found by reflection when the class is first
        /// used.
        /// </summary>
        private static readonly ILogger log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        public delegate void SaveEventHandler(object sender, SaveEventArgs args);

        private EventArgs     m_Args;
        /// <summary>
        /// HTML last handed to the editor by SetHtmlText; OnClickSave compares against it to decide
        /// whether anything changed.
        /// </summary>
        private string        m_OriginHtml;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The new modifier hides Form.CancelButton, so inside this class the name means this
        /// button, not the form's cancel-button setting.
        /// </summary>
        private new SimpleButton CancelButton;
        private SimpleButton simpleButton1;
        private SimpleEditor SimpleEditor1;

        public FrmComment():this(false)
        {
        }
        
        public FrmComment(bool readOnly)
        {
            InitializeComponent();

            SimpleEditor1.ReadOnly = readOnly;
            ApplyLanguageChange();
            
            // Register events
            simpleButton1.Click += OnClickSave;
            CancelButton.Click += OnClickCancel;
            Load += OnLoad;
            LanguageService.LanguageChanged += OnLanguageChanged;
            SimpleEditor1.Focus();
        }

        public string HtmlFile
        {
            set { SimpleEditor1.LoadMhtDocument(value); }
        }

        // EventArgs object to add to the Close event.
        public EventArgs Args
        {
            set { m_Args = value; }
        }

        public bool ReadOnly
        {
            set { SimpleEditor1.ReadOnly = value; }
        }

        public string EditorFont
        {
            set { SimpleEditor1.EditorFont = value; }
        }

        public float EditorFontSize
        {
            set {  SimpleEditor1.EditorFontSize = value; }
        }

        public void SetHtmlText(string htmlBody, bool appendTimestamp)
        {
            if (appendTimestamp)
            {
                string tsText;
                // For null, empty, or a body with nothing between <html> and </body>, the leading
                // line break is left off.
                if (AppendCommentWorkAround(htmlBody))
                {
                    tsText = $"<p dir=\"ltr\"><small>{DateTime.Now}</small></p>";
                }
                else
                {
                    tsText = $@"<br />{Environment.NewLine}<p dir=""ltr""><small>{DateTime.Now}</small></p>";
                }

                // Dev Express sometimes leaves off the closing </body> or </html> tags. Insert the timestamp before
                // the closing body if it is there. Otherwise just tack it on the end.
                var bodyEnd = htmlBody?.IndexOf("</body>", StringComparison.OrdinalIgnoreCase) ?? -1;
                if (bodyEnd > -1)
                {
                    // Example: "<html><p>x</p></body></html>" has </body> at index 14, so the
                    // timestamp goes in there, before the closing tags.
                    htmlBody = htmlBody.Substring(0, bodyEnd) + tsText + htmlBody.Substring(bodyEnd);
                }
                else
                {
                    // A null body also reaches this branch, and concatenating null with a string
                    // yields that string, so the result is just the timestamp paragraph.
                    htmlBody += tsText;
                }
            }

            // The editor and the baseline receive the same string; Save later checks the editor's
            // Html against this baseline.
            SimpleEditor1.Html = m_OriginHtml = htmlBody;
        }    
        
        public void SetHtmlText(string htmlBody)
        {
            SetHtmlText(htmlBody, false);
        }

        /// <summary>
        /// Avoid issue with the richEdit appenidng comments
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool AppendCommentWorkAround(string e)
        {
            // "<html>" is six characters, so this is true when </body> starts right after it, e.g.
            // "<html></body></html>" gives 0 + 6 == 6. Matching is case-sensitive, and text with
            // neither tag gives 5 against -1, so false.
            return string.IsNullOrEmpty(e) || e.IndexOf("<html>", StringComparison.Ordinal) +
                6 == e.IndexOf("</body>", StringComparison.Ordinal);
        }
        
        public event SaveEventHandler Save;
        
        private void OnLoad(object sender, EventArgs e)
        {
            // Read-only state is checked at load, so a ReadOnly set after construction but before
            // showing still disables Save.
            simpleButton1.Enabled = !SimpleEditor1.ReadOnly;
            SimpleEditor1.ScrollToBottom();
        }

        private void OnClickSave(object sender, EventArgs e)
        {
            // Check to see if the document was modified.
            if (m_OriginHtml == SimpleEditor1.Html)
            {
                log.LogInformation("Comment save ignored.");
            }
            else
            {
                // raise the save event.
                log.LogInformation("Comment saved");
                Save?.Invoke(this, new SaveEventArgs(SimpleEditor1.Html, m_Args));
            }

            // Closes whether or not Save was raised; no DialogResult is set on this path.
            Close();
        }

        private void OnClickCancel(object sender, EventArgs e)
        {
            log.LogInformation("Comment save cancelled");
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void OnLanguageChanged(object sender, string newLanguage)
        {
            // The event may be raised on another thread; BeginInvoke queues the caption update
            // onto the form's UI thread without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ApplyLanguageChange));
            }
            else
            {
                ApplyLanguageChange();
            }
        }

        private void ApplyLanguageChange()
        {
            Text = LanguageService.GetString(Strings.UserAddComment_caption);
            CancelButton.Text = LanguageService.GetString(Keys.OtherCancelButton);
            simpleButton1.Text = LanguageService.GetString(Keys.OtherSaveButton);
        }
        
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing from the static event keeps it from holding a reference to the
                // form after disposal.
                LanguageService.LanguageChanged -= OnLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComment));
            CancelButton = new SimpleButton();
            simpleButton1 = new SimpleButton();
            SimpleEditor1 = new SimpleEditor();
            SuspendLayout();
            // 
            // CancelButton
            // 
            CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelButton.Location = new System.Drawing.Point(608, 362);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(74, 28);
            CancelButton.TabIndex = 2;
            CancelButton.Text = "Cancel";
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            simpleButton1.Location = new System.Drawing.Point(528, 362);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(74, 28);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "Save";
            // 
            // SimpleEditor1
            // 
            SimpleEditor1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            SimpleEditor1.BackColor = System.Drawing.Color.Transparent;
            SimpleEditor1.Html = "";
            SimpleEditor1.Location = new System.Drawing.Point(2, -3);
            SimpleEditor1.Name = "SimpleEditor1";
            SimpleEditor1.ReadOnly = false;
            SimpleEditor1.Size = new System.Drawing.Size(690, 355);
            SimpleEditor1.TabIndex = 3;
            // 
            // FrmComment
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(694, 402);
            Controls.Add(SimpleEditor1);
            Controls.Add(CancelButton);
            Controls.Add(simpleButton1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FrmComment";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Add Comment";
            ResumeLayout(false);
        }
    }

    public class SaveEventArgs : EventArgs
    {
        private readonly string m_HtmlBody;
        private EventArgs m_SaveArgs;

        public SaveEventArgs(string htmlBody, EventArgs args)
        {
            Args = args;
            m_HtmlBody = htmlBody;
        }

        public string HtmlBody
        {
            get { return m_HtmlBody; }
        }

        // Contains the arguments that would have been passed to the original save event.
        public EventArgs Args
        {
            get { return m_SaveArgs; }
            set { m_SaveArgs = value; }
        }
    }
}
