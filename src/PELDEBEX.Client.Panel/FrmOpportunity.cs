/*
 * Editor form for one opportunity. InitializeComponent adds attachment, custom-fields and comment
 * pages to the base tab control and puts the sharing and details controls into the base's pages.
 * InitializeUI then sets icons, hides or removes pages according to configuration and metadata,
 * moves sharing to the end, and applies language and saved layout. The overrides give the base
 * editor its data access, entity name and list configuration. OnSaving checks the name and copies
 * the selected sharing users onto the entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Permission;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Client.Panel
{
    public class FrmOpportunity : FrmOpportunityBase
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabPage m_tpgAttachment;
        private DevExpress.XtraTab.XtraTabPage m_tpgCustomFields;
        private DevExpress.XtraTab.XtraTabPage m_tpgComment;
        /// <summary>
        /// Placed on the base's details page, which receives default focus.
        /// </summary>
        private CtrlOpportunityDetails m_ctrlOpportunityTopics;
        private CtrlOpportunityAttachment m_ctrlOpportunityAttachment;
        private CtrlOpportunityCustomFields m_ctrlOpportunityCustomFields;
        private CtrlOpportunityComment m_ctrlOpportunityComment;

        /// <summary>
        /// Placed on the base's sharing page; OnSaving reads the selected users from it.
        /// </summary>
        private CtrlOpportunitySharing m_ctrlOpportunitySharing;

        public FrmOpportunity()
        {

            // Must run first, because InitializeUI sets icons and visibility on the pages and
            // controls it creates.
            InitializeComponent();
            InitializeUI();            
            InitializeEvent();
        }

        // Initialize User Interface
        private void InitializeUI()
        {
            // Layout is suspended while pages are hidden, removed and reordered, then applied once
            // at the end.
            this.SuspendLayout();
            //icon
            this.Icon = (System.Drawing.Icon)ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Opportunity]);
            this.m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Opportunity];

            m_tpgDetails.ImageIndex = ControlIconList.Opportunity;
            m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
            m_tpgAttachment.ImageIndex = ControlIconList.Attachment;
            m_tpgCustomFields.ImageIndex = ControlIconList.CustomFields;
            m_tpgComment.ImageIndex = ControlIconList.Comment;

            // The attachment page is only hidden, so it stays in the tab collection.
            m_tpgAttachment.PageVisible = OpportunityFieldsConfig.InstanceOf().AttachmentField.IsVisible;
            // With no custom-field metadata the page is removed entirely rather than hidden.
            if (OpportunityGlobal.OpportunityMetas.Count == 0)
                m_tabMain.TabPages.Remove(m_tpgCustomFields);

            // Move sharing to last position
            m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);

            // Language and saved layout are applied after the sharing page has been moved to the
            // end.
            ChangeUILanguage();
            LoadLayout();

            this.ResumeLayout();
            // Forces the layout suspended above to be calculated now.
            this.PerformLayout();
        }

        private void InitializeEvent()
        {
            m_chkTopMost.CheckedChanged += new EventHandler(m_chkTopMost_CheckedChanged);
        }

        #region Override Method
        /// <summary>
        /// These three overrides tie the generic editor to the opportunity store, name and list
        /// configuration.
        /// </summary>
        protected override IObjectDB<Opportunity> ObjectDB
        {
            get { return ServerProvider.Server.OpportunityDB; }
        }

        protected override string EntityName
        {
            get { return ItemName.Opportunity; }
        }

        protected override ItemListConfig ItemListConfig
        {
            get { return ItemList.Opportunity; }
        }

        protected override void SetDefaultFocus()
        {
            base.SetDefaultFocus();
            // Focus goes to the details control only when the details page is the selected tab.
            if (this.m_tabMain.SelectedTabPage == this.m_tpgDetails)
                this.m_ctrlOpportunityTopics.SetDefaultFocus();
        }

        protected override bool OnSaving()
        {
            // An empty or null name shows a warning and returns false before any sharing is read.
            if (string.IsNullOrEmpty(ViewModel.Entity.Name))
            {
                string msg = LanguageService.GetString(MESSAGE_REQUIRED_ENTRY, ItemName.Opportunity);
                string caption = LanguageService.ProductName;
                PELDEBEXMessageBox.Show(this, msg, caption, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
                        
            //Get sharing
            System.Collections.Generic.IList<Guid> lstSharing = m_ctrlOpportunitySharing.GetSharing();
            // The sharing list is copied only after validation has passed.
            ViewModel.Entity.SharedToUsers = lstSharing;            
            return true;
        }
        #endregion

        private void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            // The form's always-on-top state follows the checkbox on every change.
            this.TopMost = m_chkTopMost.Checked;
        }

        #region Language
        override protected void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Captions for the pages this form adds; the custom-fields caption comes from
            // OpportunityGlobal.
            this.m_tpgAttachment.Text = OpportunityFieldsConfig.InstanceOf().AttachmentField.ToString();
            this.m_tpgComment.Text = LanguageService.GetString(ROOT_CATEGORY_COMMENT);
            this.m_tpgCustomFields.Text = OpportunityGlobal.CustomFieldsTabName;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tpgAttachment = new DevExpress.XtraTab.XtraTabPage();
            this.m_ctrlOpportunityAttachment = new CtrlOpportunityAttachment();

            this.m_tpgCustomFields = new DevExpress.XtraTab.XtraTabPage();
            this.m_ctrlOpportunityCustomFields = new CtrlOpportunityCustomFields();

            this.m_tpgComment = new DevExpress.XtraTab.XtraTabPage();
            this.m_ctrlOpportunityComment = new CtrlOpportunityComment();

            this.m_ctrlOpportunityTopics = new CtrlOpportunityDetails();
            this.m_ctrlOpportunitySharing = new CtrlOpportunitySharing();

            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            this.m_tpgSharing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.m_tpgAttachment.SuspendLayout();
            this.m_tpgCustomFields.SuspendLayout();
            this.m_tpgComment.SuspendLayout();

            this.SuspendLayout();

            //m_tpgSharing
            this.m_tpgSharing.Controls.Add(this.m_ctrlOpportunitySharing);

            // 
            // m_tabMain
            // 
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.m_tpgAttachment,
                this.m_tpgCustomFields,
                this.m_tpgComment});
            base.m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
            base.m_tabMain.Controls.SetChildIndex(this.m_tpgComment, 0);
            base.m_tabMain.Controls.SetChildIndex(this.m_tpgCustomFields, 0);
            base.m_tabMain.Controls.SetChildIndex(this.m_tpgAttachment, 0);
            base.m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
            
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.m_ctrlOpportunityTopics);
            // 
            // m_tpgAttachment
            // 
            this.m_tpgAttachment.Controls.Add(this.m_ctrlOpportunityAttachment);
            this.m_tpgAttachment.Name = "m_tpgAttachment";
            this.m_tpgAttachment.Size = new System.Drawing.Size(666, 462);
            this.m_tpgAttachment.Text = "Attachment";
            // 
            // m_ctrlOpportunityAttachment
            // 
            this.m_ctrlOpportunityAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlOpportunityAttachment.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlOpportunityAttachment.Name = "m_ctrlOpportunityAttachment";
            this.m_ctrlOpportunityAttachment.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlOpportunityAttachment.TabIndex = 0;
            
            // 
            // m_tpgCustomFields
            // 
            this.m_tpgCustomFields.Controls.Add(this.m_ctrlOpportunityCustomFields);
            this.m_tpgCustomFields.Name = "m_tpgCustomFields";
            this.m_tpgCustomFields.Size = new System.Drawing.Size(666, 462);
            this.m_tpgCustomFields.Text = "Custom Fields";
            // 
            // m_ctrlOpportunityCustomFields
            // 
            this.m_ctrlOpportunityCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlOpportunityCustomFields.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlOpportunityCustomFields.Margin = new Padding(0);
            this.m_ctrlOpportunityCustomFields.Name = "m_ctrlOpportunityCustomFields";
            this.m_ctrlOpportunityCustomFields.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlOpportunityCustomFields.TabIndex = 0;

            // 
            // m_tpgComment
            // 
            this.m_tpgComment.Controls.Add(this.m_ctrlOpportunityComment);
            this.m_tpgComment.Name = "m_tpgComment";
            this.m_tpgComment.Size = new System.Drawing.Size(666, 462);
            this.m_tpgComment.Text = "Comment";
            // 
            // m_ctrlOpportunityComment
            // 
            this.m_ctrlOpportunityComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlOpportunityComment.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlOpportunityComment.Name = "m_ctrlOpportunityComment";
            this.m_ctrlOpportunityComment.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlOpportunityComment.TabIndex = 0;
            
            // 
            // m_ctrlOpportunityTopics
            // 
            this.m_ctrlOpportunityTopics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlOpportunityTopics.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlOpportunityTopics.Name = "m_ctrlOpportunityTopics";
            this.m_ctrlOpportunityTopics.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlOpportunityTopics.TabIndex = 0;
            // 
            // m_ctrlOpportunitySharing
            // 
            this.m_ctrlOpportunitySharing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlOpportunitySharing.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlOpportunitySharing.Name = "m_ctrlOpportunitySharing";
            this.m_ctrlOpportunitySharing.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlOpportunitySharing.TabIndex = 0;
            // 
            // FrmOpportunity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 608);
            this.Name = "FrmOpportunity";
            this.Text = "FrmOpportunity";
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            this.m_tpgSharing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.m_tpgAttachment.ResumeLayout(false);
            this.m_tpgCustomFields.ResumeLayout(false);
            this.m_tpgComment.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
