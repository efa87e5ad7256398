/*
 * Modal dialog that asks whether the bulk add should run by company or by contact. On OK, the
 * value of the selected radio item is parsed into BulkSMSType and stored in a public field for the
 * caller. Captions use the configured entity names and are refreshed when the language changes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Panel
{
    public class FrmBulkType : XtraForm
    {
        /// <summary>
        /// Set only when OK is clicked; otherwise it keeps the enum's default value.
        /// </summary>
        public BulkSMSType BulkSMSType;

        private System.ComponentModel.IContainer components;
        private LabelControl lblCompaniesContacts;
        private RadioGroup rgrpBulkType;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmBulkType()
        {
            InitializeComponent();
            InitProperties();
            InitEvents();
        }

        #region View

        private void InitProperties()
        {
            SuspendLayout();

            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.SMS]);

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        #endregion

        #region Events

        private void InitEvents()
        {
            btnOK.Click += BtnOK_Click;

            LanguageService.LanguageChanged += LanguageService_LanguageChanged;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The item values are "Company" and "Contact", so Enum.Parse needs BulkSMSType members
            // with exactly those names. The designer presets EditValue to "Contact", so index 1 is
            // selected until the user changes it, and it parses to BulkSMSType.Contact.
            string strBulkType = ((rgrpBulkType.Properties.Items[rgrpBulkType.SelectedIndex].Value)).ToString();
            // btnOK's DialogResult of OK closes the dialog, so the caller reads this field after
            // ShowDialog returns OK.
            BulkSMSType = (BulkSMSType)Enum.Parse(typeof(BulkSMSType), strBulkType);
        }

        #endregion

        #region Language

        private void LanguageService_LanguageChanged(object sender, string language)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new Action(ChangeUILanguage));
            }
            else
            {
                ChangeUILanguage();
            }
        }

        private void ChangeUILanguage()
        {
            Text = LanguageService.GetString("Select the appropriate option");

            // {0} and {1} receive the lowercased plural contact and company names.
            lblCompaniesContacts.Text = LanguageService.GetString("Request to add all the {0} for all {1} in the database ?", Config.EntityName.ContactPlural.ToLower(), Config.EntityName.CompanyPlural.ToLower());

            // Only the captions change; the item values stay "Company" and "Contact", so parsing
            // in BtnOK_Click still works.
            rgrpBulkType.Properties.Items[0].Description = Config.EntityName.Company;
            rgrpBulkType.Properties.Items[1].Description = Config.EntityName.Contact;

            btnOK.Text = LanguageService.GetString("&OK");
            btnCancel.Text = LanguageService.GetString("Cancel");
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Detach from the class-level language event so a closed dialog is not called
                // back.
                LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
            }
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            lblCompaniesContacts = new LabelControl();
            rgrpBulkType = new RadioGroup();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)rgrpBulkType.Properties).BeginInit();
            SuspendLayout();

            lblCompaniesContacts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCompaniesContacts.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblCompaniesContacts.Location = new System.Drawing.Point(16, 16);
            lblCompaniesContacts.Name = "lblCompaniesContacts";
            lblCompaniesContacts.Size = new System.Drawing.Size(355, 13);
            lblCompaniesContacts.TabIndex = 0;
            lblCompaniesContacts.Text = "Request to add all the contacts for all companies in the database ?";

            rgrpBulkType.EditValue = "Contact";
            rgrpBulkType.Location = new System.Drawing.Point(42, 38);
            rgrpBulkType.Name = "rgrpBulkType";
            rgrpBulkType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            rgrpBulkType.Properties.Appearance.Options.UseBackColor = true;
            rgrpBulkType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rgrpBulkType.Properties.Columns = 1;
            rgrpBulkType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("Company", "Company"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("Contact", "Contact")});
            rgrpBulkType.Size = new System.Drawing.Size(301, 61);
            rgrpBulkType.TabIndex = 6;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(118, 112);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 26);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(199, 112);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 26);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "&Cancel";

            AutoScaleMode = AutoScaleMode.Font;
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(393, 152);
            Controls.Add(rgrpBulkType);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblCompaniesContacts);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmBulkType";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select option";
            TopMost = true;

            ((System.ComponentModel.ISupportInitialize)rgrpBulkType.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
