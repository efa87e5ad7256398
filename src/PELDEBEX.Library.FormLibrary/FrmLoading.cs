/*
 * Shows a borderless wait dialog with a progress panel whose caption and description callers set,
 * and an optional Cancel button tied to a CancellationTokenSource. The constructor wires events
 * and applies localized texts, and on load the form centers itself over its owner. Cancel either
 * signals the token source or, without one, closes the form.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing; using PELDEBEX.Client.Language;
using System.Threading;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class FrmLoading : DevExpress.XtraEditors.XtraForm
    {
        private readonly CancellationTokenSource _tokenSource;
        public FrmLoading(CancellationTokenSource tokenSource, bool showCancelButton)
        {
            _tokenSource = tokenSource;
            InitializeComponent();
            SetCancelButtonVisible(showCancelButton);
            AddEventHandler();
            ChangeUILanguage();
        }
        private void SetCancelButtonVisible(bool isVisible)
        {
            btnCancel.Visible = isVisible;
        }
        private void AddEventHandler()
        {
            LanguageService.LanguageChanged += LanguageService_LanguageChanged;
            btnCancel.Click += BtnCancel_Click;
            Load += FrmLoading_Load;
        }

        /// <summary>
        /// Centers on the owner using integer halves: an owner at (100,200) sized 800x600 and this
        /// form at 265x86 give X 100+400-132=368 and Y 200+300-43=457. With no owner, the location
        /// is left as it is.
        /// </summary>
        private void FrmLoading_Load(object sender, EventArgs e)
        {
            if (Owner == null)
            {
                return;
            }
            Location = new Point(Owner.Location.X + Owner.Width / 2 - Width / 2, Owner.Location.Y + Owner.Height / 2 - Height / 2);
        }

        public void CancellationTokenRegistration()
		{
			// Invoke runs Close on the form's UI thread and blocks the caller until it returns, so
			// this can be called from a worker thread.
			Invoke(new Action(Close));
		}

		public void SetCaption(string caption)
		{
			progressPanel.Caption = caption;
		}

		public void SetDescription(string description)
		{
			progressPanel.Description = description;
		}

		private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Disabled first so that repeated clicks cannot cancel twice. Cancelling leaves the
            // form open; with no token source, the form closes itself.
            btnCancel.Enabled = false;
            if (_tokenSource != null && _tokenSource.Token.CanBeCanceled)
            {
                _tokenSource.Cancel();
            }
            else
            {
                Close();
            }
        }

        private void LanguageService_LanguageChanged(object sender, string newLanguage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ChangeUILanguage));
            }
            else
            {
                ChangeUILanguage();
            }
        }

        protected void ChangeUILanguage()  {
            OnLanguageChanged();
        }

        /// <summary>
        /// Virtual so that derived forms can localize more controls. Runs once from the constructor
        /// and again on each language change.
        /// </summary>
        protected virtual void OnLanguageChanged()
        {
            Text = LanguageService.GetString(LanguageConstants.PLEASE_WAIT);
            btnCancel.Text = LanguageService.GetString(LanguageConstants.CANCEL);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // LanguageService's event is static, so without this unsubscribe the service would
                // keep the disposed form referenced and keep calling it.
                LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
