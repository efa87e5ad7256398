/*
 * Editor window for an SMS entity, built on the generic editor with an SMS view model. The
 * constructor first builds the designer controls. It then sets icons, tab order, language and
 * saved layout, and finally wires the top-most checkbox. Overridden properties give the base
 * editor the SMS database, entity name and list config. Before saving, the form checks the
 * customer name and copies the sharing control's users onto the entity.
 */
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.Control;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using System;
using System.Windows.Forms;

namespace PELDEBEX.Client.Panel
{
    public class FrmSMS : FrmSMSBase
    {
        private System.ComponentModel.IContainer components;
        private CtrlSMSDetails m_ctrlSMSDetails;
        private CtrlSMSSharing m_ctrlSMSSharing;

        public FrmSMS()
        {
            InitializeComponent();
            InitializeControl();
            InitailizeEvent();
        }

        void InitializeControl()
        {
            this.SuspendLayout();
            this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.SMS]);
            m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.SMS];
            m_tpgDetails.ImageIndex = ControlIconList.SMS;

            // Moving to index Count puts the sharing tab after every other tab, so details stays
            // first.
            m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);
            this.ChangeUILanguage();
            this.LoadLayout();
            this.ResumeLayout();
            this.PerformLayout();

        }

        void InitailizeEvent()
        {
            m_chkTopMost.CheckedChanged += m_chkTopMost_CheckedChanged;
        }

        protected override IObjectDB<SMSMain> ObjectDB
        {
            get
            {
                return ServerProvider.Server.SMSMainDB;
            }
        }
        protected override string EntityName
        {
            get
            {
                return ItemName.SMS;
            }

        }
        protected override ItemListConfig ItemListConfig
        {
            get
            {
                return ItemList.SMS;
            }
        }

        protected override void SetDefaultFocus()
        {
            base.SetDefaultFocus();

            // Only the details tab passes focus on to its control; on any other tab the base focus
            // stands.
            if(m_tabMain.SelectedTabPage == m_tpgDetails)
            {
                m_ctrlSMSDetails.SetDefaultFocus();
            }
        }

        protected override bool OnSaving()
        {
            // Returning false cancels the save after the warning, so sharing is copied only once
            // the name check passes.
            if(string.IsNullOrEmpty(ViewModel.Entity.CustomerName))
            {
                var msg = LanguageService.GetString(LanguageMapping.FieldEnter, ItemName.SMS);
                string caption = LanguageService.ProductName;
                PELDEBEXMessageBox.Show(this, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var sharings = m_ctrlSMSSharing.GetSharing();
            ViewModel.Entity.SharedToUsers = sharings;
            return true;
        }


        void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the window above others while the checkbox is checked.
            this.TopMost = m_chkTopMost.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_ctrlSMSDetails = new CtrlSMSDetails();
            this.m_ctrlSMSSharing = new CtrlSMSSharing();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            this.m_tpgSharing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tpgSharing
            // 
            this.m_tpgSharing.Controls.Add(this.m_ctrlSMSSharing);
            this.m_tpgSharing.Size = new System.Drawing.Size(666, 465);
            // 
            // m_tabMain
            // 
            this.m_tabMain.Location = new System.Drawing.Point(12, 74);
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tabMain.Size = new System.Drawing.Size(672, 493);
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.m_ctrlSMSDetails);
            this.m_tpgDetails.Size = new System.Drawing.Size(666, 465);
            // 
            // m_ctrlSMSDetails
            // 
            this.m_ctrlSMSDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSDetails.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSDetails.Name = "m_ctrlSMSDetails";
            this.m_ctrlSMSDetails.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlSMSDetails.TabIndex = 0;
            // 
            // m_ctrlSMSSharing
            // 
            this.m_ctrlSMSSharing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSSharing.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSSharing.Name = "m_ctrlSMSSharing";
            this.m_ctrlSMSSharing.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlSMSSharing.TabIndex = 0;
            // 
            // FrmSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 608);
            this.Name = "FrmSMS";
            this.Text = "SMS";
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            this.m_tpgSharing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Binds the generic editor to the SMS view model and entity types and adds nothing of its own.
    /// </summary>
    public class FrmSMSBase : FrmEditor<SMSMainViewModel, SMSMain>
    {
        public FrmSMSBase()
        {
        }
    }
}
