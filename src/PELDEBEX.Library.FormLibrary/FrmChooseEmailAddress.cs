/*
 * A dialog that lists email addresses, pre-selects those flagged as default, and lets the user
 * copy the selection to the clipboard as one comma-separated string or confirm it with Backfill. A
 * caller assigns EmailAddresses, shows the form, and on an OK result reads EmailAddresses back,
 * which then yields only the selected entries. Button enablement follows the list selection, and
 * all visible text comes from LanguageService and is refreshed whenever the language changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class FrmChooseEmailAddress : XtraForm
    {
        private readonly System.ComponentModel.Container components = null;
        private SimpleButton btnClose;
        private SimpleButton btnCopy;
        private SimpleButton btnBackfill;
        private ColumnHeader chEmailAddress;
        private ListView lviEmailAddresses;
        private PanelControl m_pnlMain;

        #region 属性

        /// <summary>
        /// The getter casts each selected row's Tag back to EmailAddress, in the order of the
        /// selected-items collection. The setter stores each address in its row's Tag so this
        /// works.
        /// </summary>
        public IList<EmailAddress> EmailAddresses
        {
            get
            {
                List<EmailAddress> emailAddresses = new List<EmailAddress>();
                for (int i = 0; i < this.lviEmailAddresses.SelectedItems.Count; ++i)
                {
                    emailAddresses.Add((EmailAddress)this
                        .lviEmailAddresses.SelectedItems[i].Tag);
                }
                return emailAddresses;
            }
            set
            {
                // Replaces all rows; a null value throws once the loop starts.
                lviEmailAddresses.Items.Clear();
                lviEmailAddresses.SelectedItems.Clear();
                foreach (EmailAddress eItem in value)
                {
                    ListViewItem item = new ListViewItem(eItem.Email);
                    item.Tag = eItem;
                    this.lviEmailAddresses.Items.Add(item);
                    // Default addresses are shown bold and pre-selected; if several are defaults,
                    // all of them are selected.
                    if (eItem.IsDefault)
                    {
                        item.Font = new Font(lviEmailAddresses.Font, FontStyle.Bold);
                        item.Selected = true;
                    }
                }
            }
        }

        #endregion //属性

        #region uiframework

        public FrmChooseEmailAddress()
        {
            // InitializeComponent must run first because the later steps use the controls it
            // creates.
            InitializeComponent();
            InitializeBinding();
            InitControls();
            RegisterEvent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler added in RegisterEvent is removed here so the language service stops
                // calling into this form after disposal.
                LanguageService.LanguageChanged -= new LanguageChangedDlg(this.FrmChooseEmailAddress_LanguageChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion //uiframework

        #region InitialUiFramework

        private void InitControls()
        {
            // Cancel is the default result, so every way of closing except Backfill reports
            // Cancel. Copy and Backfill start disabled until a row is selected.
            this.DialogResult = DialogResult.Cancel;
            this.btnBackfill.Enabled = this.btnCopy.Enabled = false;

            this.ReInitializeDisplayText();
        }

        private void RegisterEvent()
        {
            this.lviEmailAddresses.SelectedIndexChanged += new System.EventHandler(this.lviEmailAddresses_SelectedIndexChanged);
            this.lviEmailAddresses.DoubleClick += new System.EventHandler(this.lviEmailAddresses_DoubleClick);
            this.btnBackfill.Click += new System.EventHandler(this.btnBackfill_Click);
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            LanguageService.LanguageChanged += new LanguageChangedDlg(this.FrmChooseEmailAddress_LanguageChanged);
        }

        #endregion //InitialUiFramework

        #region 事件响应函数

        private void lviEmailAddresses_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.btnBackfill.Enabled = this.btnCopy.Enabled
                = this.lviEmailAddresses.SelectedItems.Count != 0;
        }

        private void btnBackfill_Click(object sender, System.EventArgs e)
        {
            // Setting OK lets the caller tell Backfill apart from Close or the Escape key.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            StringBuilder builder = new StringBuilder();
            // Appends a comma after each address and later drops the last one, so a@x and b@y give
            // "a@x,b@y," trimmed to "a@x,b@y".
            foreach (EmailAddress eItem in this.EmailAddresses)
            {
                builder.Append(eItem.Email);
                builder.Append(",");
            }
            // With nothing selected the builder is empty and ToString(0, -1) would throw, so the
            // method returns without touching the clipboard.
            if (builder.Length == 0)
            {
                return;
            }
            Clipboard.SetText(builder.ToString(0, builder.Length - 1));
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void lviEmailAddresses_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click acts as Backfill only when a row is selected, matching the button's
            // enabled state.
            if (this.btnBackfill.Enabled)
            {
                this.btnBackfill_Click(sender, e);
            }
        }

        private void FrmChooseEmailAddress_LanguageChanged(object sender, string newLanguageCode)
        {
            // The language event may arrive on another thread, so the refresh is posted to the UI
            // thread instead of being run here.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.ReInitializeDisplayText));
                return;
            }
            this.ReInitializeDisplayText();
        }

        #endregion //事件响应函数

        #region private method

        private void ReInitializeDisplayText()
        {
            this.chEmailAddress.Text = LanguageService.GetString("$CtrlForm_Umsg_EmailAccountAddress");
            this.btnBackfill.Text = LanguageService.GetString("$CtrlForm_Mbtn_Backfill");
            this.btnCopy.Text = LanguageService.GetString("$LibForm_Mbtn_Copy");
            this.btnClose.Text = LanguageService.GetString("$CtrlForm_Mbtn_Close");
            this.Text = LanguageService.GetString("$FrmDlg_Title_ChooseEmailAddress");
        }

        private void InitializeComponent()
        {
            this.m_pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnBackfill = new DevExpress.XtraEditors.SimpleButton();
            this.lviEmailAddresses = new System.Windows.Forms.ListView();
            this.chEmailAddress = new System.Windows.Forms.ColumnHeader();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlMain)).BeginInit();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.m_pnlMain.Controls.Add(this.btnClose);
            this.m_pnlMain.Controls.Add(this.btnCopy);
            this.m_pnlMain.Controls.Add(this.btnBackfill);
            this.m_pnlMain.Controls.Add(this.lviEmailAddresses);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Size = new System.Drawing.Size(314, 160);
            this.m_pnlMain.TabIndex = 0;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(188, 126);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnBackfill.Location = new System.Drawing.Point(26, 126);
            this.btnBackfill.Name = "btnBackfill";
            this.btnBackfill.Size = new System.Drawing.Size(75, 24);
            this.btnBackfill.TabIndex = 1;
            this.btnBackfill.Text = "Backfill";
            this.lviEmailAddresses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.chEmailAddress});
            this.lviEmailAddresses.Font = new System.Drawing.Font("Tahoma", 13F);
            this.lviEmailAddresses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lviEmailAddresses.Location = new System.Drawing.Point(8, 8);
            this.lviEmailAddresses.Name = "lviEmailAddresses";
            this.lviEmailAddresses.Size = new System.Drawing.Size(296, 112);
            this.lviEmailAddresses.TabIndex = 0;
            this.lviEmailAddresses.UseCompatibleStateImageBehavior = false;
            this.lviEmailAddresses.View = System.Windows.Forms.View.Details;
            this.chEmailAddress.Text = "Email Address";
            this.chEmailAddress.Width = 272;
            this.btnCopy.Location = new System.Drawing.Point(107, 126);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 24);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "Copy";
            this.AcceptButton = this.btnBackfill;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(314, 160);
            this.Controls.Add(this.m_pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmChooseEmailAddress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Email Address";
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlMain)).EndInit();
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion //private method
    }
}
