/*
 * Dialog that asks for a name and hands that name, with the rosters supplied through
 * LoadMergeRoster, to a server-side roster merge. Pressing OK, or Enter in the name box, checks
 * the name, shows a cancellable progress form and runs the merge on a background task. When the
 * merge returns a roster, a reload action is raised with its id and the dialog closes; on other
 * failures the error is shown and the dialog stays open. Captions follow the current language and
 * are refreshed whenever the language service reports a change.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    public class FrmDuplicateRoster : XtraForm
    {
        /// <summary>
        /// Set by LoadMergeRoster, which must run before OK is pressed because the merge reads its
        /// RosterListViews.
        /// </summary>
        private MergeRosterArgs _mergeRoster;

        public FrmDuplicateRoster()
        {
            InitializeComponent();
            RegisterForm();
            RegisterFormIcon();
            LanguageChanged();
        }

        private void RegisterFormIcon()
        {
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Roster]);
        }

        private void RegisterForm()
        {
            // Removed again in Dispose so a disposed form stops receiving language updates.
            LanguageService.LanguageChanged += DicionaryLanguageChanged;
            _btnOk.Click += OnSaveClick;
            _btnCancel.Click += (e, o) => Close();
        }

        public void LoadMergeRoster(MergeRosterArgs args)
        {
            _mergeRoster = args;
        }

        private async void OnSaveClick(object e, EventArgs o)
        {
            var name = _txtName.Text;
            // A name of only spaces, e.g. "   ", trims to empty and is rejected with a warning
            // before any merge starts.
            if (name?.Trim() == string.Empty)
            {
                PELDEBEXMessageBox.Show(this, LanguageService.GetString(MessageId.MsgRequiredValue,
                    LanguageService.GetString("LblName")), LanguageService.GetString("LblError"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var cancel = new CancellationTokenSource();
            var progress = new FrmProgress(cancel, true);
            Common.CenterFormStartPosition(progress, Global.Global.FrmMain);

            // Cancelling the token closes the progress form; the same token is given to both the
            // merge and StartNew.
            cancel.Token.Register(progress.InvokeClose);

            progress.Show();

            var task = System.Threading.Tasks.Task.Factory.StartNew(() => ServerProvider.Server.RosterDB.Merge(name, _mergeRoster.RosterListViews, progress, cancel.Token), cancel.Token);
            try
            {
                // The await resumes on the UI thread, so the reload action and Close below run
                // where the form's controls live.
                var roster = await task;

                if (roster != null)
                {
                    Framework.Actions.PerformAction("Roster.ReloadRosterItems", "GridTreeReloadImpl", this, new IdEventArgs(roster.Id));
                }

                Close();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // A cancelled merge is caught above and ends silently with the dialog open; other
                // errors close the progress form before the message is shown.
                progress.InvokeClose();
                PELDEBEXMessageBox.Show(this, ex.Message, LanguageService.GetString("LblError"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DicionaryLanguageChanged(object e, string o)
        {
            // Language events may arrive off the UI thread; BeginInvoke posts the caption update
            // to it without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke((System.Action)LanguageChanged);
            }
            else
            {
                LanguageChanged();
            }
        }

        private void LanguageChanged()
        {
            Text = LanguageService.GetString("LblDuplicateRoster");
            _lblName.Text = LanguageService.GetString("LblName");
        }

        private void OnShown(object e, EventArgs o)
        {
            _txtName.Focus();
        }

        private void OnInputKeyDown(object e, KeyEventArgs o)
        {
            // Enter runs the same save path as OK; the async handler is started without being
            // awaited.
            if (o.KeyCode == System.Windows.Forms.Keys.Return)
            {
                OnSaveClick(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= DicionaryLanguageChanged;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDuplicateRoster));
            _btnOk = new SimpleButton();
            _btnCancel = new SimpleButton();
            _lblName = new DevExpress.XtraEditors.LabelControl();
            _txtName = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)_txtName.Properties).BeginInit();
            SuspendLayout();
            // 
            // _btnOk
            // 
            _btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnOk.Location = new System.Drawing.Point(105, 43);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(75, 23);
            _btnOk.TabIndex = 7;
            _btnOk.Text = "OK";
            // 
            // _btnCancel
            // 
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnCancel.Location = new System.Drawing.Point(186, 43);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(75, 23);
            _btnCancel.TabIndex = 6;
            _btnCancel.Text = "Cancel";
            // 
            // _lblName
            // 
            _lblName.Location = new System.Drawing.Point(5, 8);
            _lblName.Name = "_lblName";
            _lblName.Size = new System.Drawing.Size(99, 13);
            _lblName.TabIndex = 11;
            _lblName.Text = "labelControl1";
            // 
            // _txtName
            // 
            _txtName.Location = new System.Drawing.Point(113, 5);
            _txtName.Name = "_txtName";
            _txtName.Size = new System.Drawing.Size(136, 20);
            _txtName.TabIndex = 0;
            _txtName.KeyDown += OnInputKeyDown;
            // 
            // FrmDuplicateRoster
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(273, 78);
            Controls.Add(_txtName);
            Controls.Add(_lblName);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FrmDuplicateRoster";
            Text = "Record Item";
            Shown += OnShown;
            ((System.ComponentModel.ISupportInitialize)_txtName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;
        private DevExpress.XtraEditors.LabelControl _lblName;
        private DevExpress.XtraEditors.TextEdit _txtName;
    }
}
