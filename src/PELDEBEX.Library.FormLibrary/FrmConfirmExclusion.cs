/*
 * Asks the user to confirm excluding a service through a modal, always-on-top Yes/No dialog with a
 * message label and two check boxes. A caller sets ConfirmText, calls ShowForm, and then reads
 * Exclude and NoPrompt, which report the check-box states at that moment. Captions come from
 * LanguageService at construction and whenever the language changes, and Dispose removes that
 * subscription.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LanguageService = PELDEBEX.Client.Language.LanguageService;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// User Interface to Confirm Exclusion
    /// </summary>
    public class FrmConfirmExclusion : XtraForm, IFrmConfirmExclusion
    {
        private System.ComponentModel.IContainer components;
        private SimpleButton yesButton;
        private SimpleButton noButton;
        private CheckEdit chkExclude;
        private Label lblConfirmationText;
        private CheckEdit chkNoPrompt;

        /// <summary>
        /// User Interface of Confirm Exclusion
        /// </summary>
        public FrmConfirmExclusion()
        {
            InitializeComponent();
            // Also applies the translated captions, so labels are localized before the form is
            // first shown.
            SetTopMost();
            RegisterEventListeners();
        }

        /// <summary>
        /// Sets the form on top and applies the current language
        /// </summary>
        private void SetTopMost()
        {
            TopMost = true;
            ApplyLanguageChange();
        }

        /// <summary>
        /// Register event listeners
        /// </summary>
        private void RegisterEventListeners()
        {
            LanguageService.LanguageChanged += OnLanguageChanged;
            // Setting DialogResult on a form shown with ShowDialog closes it and ends the modal
            // loop.
            yesButton.Click += (sender, args) => DialogResult = DialogResult.Yes;
            noButton.Click += (sender, args) => DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Confirmation text shown to the user
        /// </summary>
        public string ConfirmText
        {
            // ApplyLanguageChange does not touch this label, so a language change leaves the
            // caller's text as it is.
            get => lblConfirmationText.Text;
            set => lblConfirmationText.Text = value;
        }

        /// <summary>
        /// Property that returns the exclusion status
        /// </summary>
        public bool Exclude =>
            // Returns True if the checkbox is checked
            chkExclude.Checked;

        /// <summary>
        /// Property that returns no propmpt status 
        /// </summary>
        public bool NoPrompt =>
            // Returns True if the check box is checked
            chkNoPrompt.Checked;

        /// <summary>
        /// Function to show the User Interface
        /// </summary>
        /// <returns></returns>
        public bool ShowForm() =>

            // Dialog result is returned
            ShowDialog() == DialogResult.Yes;

        void OnLanguageChanged(object sender, string newLanguage)
        {
            // The language event may come from another thread; BeginInvoke queues the update on
            // the UI thread.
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
            Text = LanguageService.GetString(PELDEBEX.Client.Language.Strings.ConfirmExclusion);
            chkNoPrompt.Text = LanguageService.GetString(PELDEBEX.Client.Language.Keys.Constant.NoPrompt);
            chkExclude.Text = LanguageService.GetString(PELDEBEX.Client.Language.Keys.Constant.ExcludeThisService);
            yesButton.Text = LanguageService.GetString(PELDEBEX.Client.Language.Keys.Constant.OtherYesButton);
            noButton.Text = LanguageService.GetString(PELDEBEX.Client.Language.Keys.Constant.OtherNoButton);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the static-event subscription keeps the event from holding this form
                // after disposal.
                LanguageService.LanguageChanged -= OnLanguageChanged;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter maps to yesButton through AcceptButton and Esc to noButton through CancelButton;
        /// since only Yes returns true, No, Esc and closing the window all make ShowForm return
        /// false.
        /// </summary>
        private void InitializeComponent()
        {
            yesButton = new SimpleButton();
            noButton = new SimpleButton();
            chkExclude = new CheckEdit();
            lblConfirmationText = new Label();
            chkNoPrompt = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)chkExclude.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkNoPrompt.Properties).BeginInit();
            SuspendLayout();
            // 
            // yesButton
            // 
            yesButton.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            yesButton.Appearance.Options.UseFont = true;
            yesButton.Location = new System.Drawing.Point(107, 148);
            yesButton.Name = "yesButton";
            yesButton.Size = new System.Drawing.Size(103, 24);
            yesButton.TabIndex = 3;
            yesButton.Text = "Yes";
            // 
            // noButton
            // 
            noButton.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            noButton.Appearance.Options.UseFont = true;
            noButton.DialogResult = DialogResult.Cancel;
            noButton.Location = new System.Drawing.Point(223, 148);
            noButton.Name = "noButton";
            noButton.Size = new System.Drawing.Size(103, 24);
            noButton.TabIndex = 4;
            noButton.Text = "No";
            // 
            // chkExclude
            // 
            chkExclude.Location = new System.Drawing.Point(25, 77);
            chkExclude.Name = "chkExclude";
            chkExclude.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkExclude.Properties.Appearance.Options.UseFont = true;
            chkExclude.Properties.Caption = "Exclude this service";
            chkExclude.Size = new System.Drawing.Size(380, 19);
            chkExclude.TabIndex = 1;
            // 
            // lblConfirmationText
            // 
            lblConfirmationText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            lblConfirmationText.Location = new System.Drawing.Point(24, 19);
            lblConfirmationText.Name = "lblConfirmationText";
            lblConfirmationText.Size = new System.Drawing.Size(381, 55);
            lblConfirmationText.TabIndex = 0;
            lblConfirmationText.Text = "Do you want to exclude this service?";
            // 
            // chkNoPrompt
            // 
            chkNoPrompt.Location = new System.Drawing.Point(25, 102);
            chkNoPrompt.Name = "chkNoPrompt";
            chkNoPrompt.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkNoPrompt.Properties.Appearance.Options.UseFont = true;
            chkNoPrompt.Properties.Caption = "Do not prompt again";
            chkNoPrompt.Size = new System.Drawing.Size(380, 19);
            chkNoPrompt.TabIndex = 2;
            // 
            // FrmConfirmExclusion
            // 
            AcceptButton = yesButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = noButton;
            ClientSize = new System.Drawing.Size(432, 190);
            Controls.Add(chkNoPrompt);
            Controls.Add(lblConfirmationText);
            Controls.Add(chkExclude);
            Controls.Add(noButton);
            Controls.Add(yesButton);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmConfirmExclusion";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Confirm Exclusion";
            ((System.ComponentModel.ISupportInitialize)chkExclude.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkNoPrompt.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
