/*
 * Task editor form that hosts details, sharing, attachment, custom-field and comment tabs and
 * saves tasks through the server TaskDB. The constructor first builds the controls, then sets
 * icons, hides or removes tabs, reorders them and applies language and layout, and finally wires
 * the top-most checkbox. On save, OnSaving rejects an empty subject and copies the sharing
 * selection into ViewModel.Entity. OnSaved then reloads the task's linked document, if any, and
 * announces it as updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.BaseControls.BaseForm;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Default.Types;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.Types;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Document;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public class FrmTask : FrmTaskBase
    {
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private IContainer components;

        private CtrlTaskDetails m_ctrlDetails;
        private CtrlTaskAttachment m_ctrlAttachment;
        private CtrlTaskSharing m_ctrlSharing;
        private CtrlTaskComment m_ctrlComment;
        private CtrlTaskCustomFields m_ctrlCustomFields;

        /// <summary>
        /// Only these three pages are created here; the details and sharing pages used below are
        /// inherited.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage m_tpgAttachment;
        private DevExpress.XtraTab.XtraTabPage m_tpgCustomFields;
        private DevExpress.XtraTab.XtraTabPage m_tpgComment;

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmTask()
        {
            // InitializeControl and RegisterEvent dereference controls created here, so this call
            // must come first.
            InitializeComponent();
            InitializeControl();
            RegisterEvent();
        }

        #region Initialize Control

        /// <summary>
        /// Initialize the control
        /// </summary>
        private void InitializeControl()
        {
            SuspendLayout();
            Icon = ControlIconList.ToIcon(
                ControlIconList.ImageList.Images[ControlIconList.Task]);
            m_imgHeader.Image = Control32IconList.ImageList.Images[
                Control32IconList.Task];

            m_tpgDetails.ImageIndex = ControlIconList.Task;
            m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
            m_tpgAttachment.ImageIndex = ControlIconList.Attachment;
            m_tpgCustomFields.ImageIndex = ControlIconList.CustomFields;
            m_tpgComment.ImageIndex = ControlIconList.Comment;

            // Hidden rather than removed, so the page stays in TabPages and keeps its position.
            m_tpgAttachment.PageVisible = TaskFieldsConfig.InstanceOf().AttachmentsField.IsVisible;

            // With zero task metas the custom fields page is removed entirely, so the tab strip
            // shows one page fewer.
            if (TaskGlobal.TaskMetas.Count == 0)
            {
                m_tabMain.TabPages.Remove(m_tpgCustomFields);
            }

            // Position Count lies past the last index, which places the sharing page after every
            // page added in InitializeComponent.
            m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);

            // Captions and saved layout are applied while layout is suspended, so ResumeLayout and
            // PerformLayout lay the form out once.
            ChangeUILanguage();
            LoadLayout();
            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Register events
        /// </summary>
        private void RegisterEvent()
        {
            m_chkTopMost.CheckedChanged += new EventHandler(
                CheckeTopmostChanged);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The base editor loads and saves tasks through this server store.
        /// </summary>
        protected override IObjectDB<ServerCluster.Module.Task> ObjectDB
        {
            get
            {
                return ServerProvider.Server.TaskDB;
            }
        }
        protected override string EntityName
        {
            get
            {
                return ItemName.Task;
            }
        }
        protected override ItemListConfig ItemListConfig
        {
            get
            {
                return ItemList.Task;
            }
        }

        #endregion

        #region Control Constructor

        /// <summary>
        /// Set default focus control
        /// </summary>
        protected override void SetDefaultFocus()
        {
            base.SetDefaultFocus();

            // The details control takes focus only when its tab is selected; otherwise the base
            // focus stands.
            if (m_tabMain.SelectedTabPage == m_tpgDetails)
            {
                m_ctrlDetails.SetDefaultFocus();
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Perform before save data
        /// 
        /// 1. get sharing
        /// </summary>
        /// <returns>true if need to continue savingData, false otherwise</returns>
        protected override bool OnSaving()
        {
            // A null or empty subject shows resource S1035, filled with the task item name, and
            // returns false, which stops the save.
            if (string.IsNullOrEmpty(ViewModel.Entity.Subject))
            {
                string strLocalizeMessage = LanguageService.GetString(
                    PELDEBEX.Client.Resources.LanguageResource.S1035, ItemName.Task);
                string productName = LanguageService.ProductName;

                PELDEBEXMessageBox.Show(this, strLocalizeMessage,
                    productName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Sharing is copied only after validation passes, so a rejected save leaves the
            // entity's sharing unchanged.
            var sharedToUsers = m_ctrlSharing.GetSharing();
            ViewModel.Entity.SharedToUsers = sharedToUsers;

            return true;
        }

        /// <summary>
        /// Perform after data saved
        /// </summary>
        protected override void OnSaved()
        {
            // Guid.Empty means the task has no linked document, and no event is raised.
            if (ViewModel.Entity.DocumentId != Guid.Empty)
            {
                // The document is reloaded from the server, so the event carries its stored state.
                ServerCluster.Module.Document document = 
                    ServerProvider.Server.DocumentDB.Load(
                    ViewModel.Entity.DocumentId);
                
                // The depot item marks the document as an update, owned by a Task entity with the
                // document's OwnerId.
                ItemUpdatedEventArgs<DepotItem> args = 
                    new ItemUpdatedEventArgs<DepotItem>(
                    new DepotItem()
                    {
                        Document = document,
                        EntityOwner = new Entity(EntityType.Task,
                            document.OwnerId),
                        OwnerId = document.OwnerId,
                        Type = DepotItemType.Update
                    }, ItemUpdatedType.Update);

                // Raised by name through the default module; any subscriber to "DocumentUpdated"
                // receives this form as sender.
                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("DocumentUpdated",
                    this, args);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Occured when check top most is changed
        /// </summary>
        private void CheckeTopmostChanged(object sender, System.EventArgs e)
        {
            this.TopMost = m_chkTopMost.Checked;
        }

        #endregion

        /// <summary>
        /// Occured when language is changed
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // The base captions are set first; the attachment caption comes from field config, the
            // comment caption from resource S1074, and the custom fields caption from TaskGlobal.
            m_tpgAttachment.Text = 
                TaskFieldsConfig.InstanceOf().AttachmentsField.ToString();
            m_tpgComment.Text = LanguageService.GetString(
                PELDEBEX.Client.Resources.LanguageResource.S1074);
            m_tpgCustomFields.Text = TaskGlobal.CustomFieldsTabName;
        }

        #region Dispose Resource

        /// <summary>
        /// Dispose resource
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// The English captions set here are replaced in OnLanguageChanged; each BeginInit and
        /// SuspendLayout call is matched by an EndInit or ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ctrlDetails = new PELDEBEX.Client.Panel.CtrlTaskDetails();
            this.m_ctrlAttachment = new PELDEBEX.Client.Panel.CtrlTaskAttachment();
            this.m_ctrlSharing = new PELDEBEX.Client.Panel.CtrlTaskSharing();
            this.m_ctrlComment = new PELDEBEX.Client.Panel.CtrlTaskComment();
            this.m_ctrlCustomFields = new PELDEBEX.Client.Panel.CtrlTaskCustomFields();
            this.m_tpgAttachment = new DevExpress.XtraTab.XtraTabPage();
            this.m_tpgCustomFields = new DevExpress.XtraTab.XtraTabPage();
            this.m_tpgComment = new DevExpress.XtraTab.XtraTabPage();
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
            // 
            // m_tpgSharing
            // 
            this.m_tpgSharing.Controls.Add(this.m_ctrlSharing);
            this.m_tpgSharing.Size = new System.Drawing.Size(666, 465);
            // 
            // m_tabMain
            // 
            this.m_tabMain.Location = new System.Drawing.Point(12, 74);
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tabMain.Size = new System.Drawing.Size(672, 493);
            this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tpgAttachment,
            this.m_tpgCustomFields,
            this.m_tpgComment});
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.m_ctrlDetails);
            this.m_tpgDetails.Size = new System.Drawing.Size(666, 465);
            // 
            // m_ctrlDetails
            // 
            this.m_ctrlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_ctrlDetails.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlDetails.Name = "m_ctrlDetails";
            this.m_ctrlDetails.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlDetails.TabIndex = 0;
            // 
            // m_ctrlAttachment
            // 
            this.m_ctrlAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlAttachment.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlAttachment.Name = "m_ctrlAttachment";
            this.m_ctrlAttachment.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlAttachment.TabIndex = 0;
            // 
            // m_ctrlSharing
            // 
            this.m_ctrlSharing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSharing.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSharing.Name = "m_ctrlSharing";
            this.m_ctrlSharing.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlSharing.TabIndex = 0;
            // 
            // m_ctrlComment
            // 
            this.m_ctrlComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlComment.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlComment.Name = "m_ctrlComment";
            this.m_ctrlComment.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlComment.TabIndex = 0;
            // 
            // m_ctrlCustomFields
            // 
            this.m_ctrlCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlCustomFields.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlCustomFields.Margin = new System.Windows.Forms.Padding(0);
            this.m_ctrlCustomFields.Name = "m_ctrlCustomFields";
            this.m_ctrlCustomFields.Size = new System.Drawing.Size(666, 465);
            this.m_ctrlCustomFields.TabIndex = 0;
            // 
            // m_tpgAttachment
            // 
            this.m_tpgAttachment.Controls.Add(this.m_ctrlAttachment);
            this.m_tpgAttachment.Name = "m_tpgAttachment";
            this.m_tpgAttachment.Size = new System.Drawing.Size(666, 465);
            this.m_tpgAttachment.Text = "Attachments";
            // 
            // m_tpgCustomFields
            // 
            this.m_tpgCustomFields.Controls.Add(this.m_ctrlCustomFields);
            this.m_tpgCustomFields.Name = "m_tpgCustomFields";
            this.m_tpgCustomFields.Size = new System.Drawing.Size(666, 465);
            this.m_tpgCustomFields.Text = "Custom Fields";
            // 
            // m_tpgComment
            // 
            this.m_tpgComment.Controls.Add(this.m_ctrlComment);
            this.m_tpgComment.Name = "m_tpgComment";
            this.m_tpgComment.Size = new System.Drawing.Size(666, 465);
            this.m_tpgComment.Text = "Comments";
            // 
            // FrmTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 608);
            this.Name = "FrmTask";
            this.Text = "Task";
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
    }
}
