/*
 * Builds the ticket editing window on the generic editor form by adding reply and comment tab
 * pages beside the inherited details and sharing pages. The designer code creates the child
 * controls, then InitializeComponentLayout sets icons, language and saved layout. Before a save,
 * OnSaving confirms, validates and copies sharing data into the bound Ticket. The overridden
 * properties point the base form at the server's ticket store and the ticket item list settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;

namespace PELDEBEX.Client.Panel
{
    public class FrmTicket : FrmTicketBase
    {
        /// <summary>
        /// Designer components container, released in Dispose.
        /// </summary>
        private IContainer components;
        private CtrlTicketSharing ctrlTicketSharing;
        private CtrlTicketDetails ctrlTicketDetails;
       
        private DevExpress.XtraTab.XtraTabPage tpgReply;
        private CtrlTicketReply ctrlTicketReply;

     
        private DevExpress.XtraTab.XtraTabPage tpgComment;
        private CtrlTicketComment ctrlTicketComment;

        /// <summary>
        /// The order matters: the designer call creates the tab pages that the layout step then
        /// gives icons, and the TopMost handler needs the inherited checkbox in place.
        /// </summary>
        public FrmTicket():base()
        {
            InitializeComponent();            
            InitializeComponentLayout();
            AddEventHandler();
        }

        private void InitializeComponentLayout()
        {
            this.SuspendLayout();

            this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Ticket]);
            this.m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Ticket];
            this.m_tpgDetails.ImageIndex = ControlIconList.Ticket;
            this.m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
           
            this.tpgReply.ImageIndex = ControlIconList.Reply;
            this.tpgComment.ImageIndex = ControlIconList.Comment;
            

            // Language and saved layout are applied after the icons, while layout is still
            // suspended, so the form is laid out once at the end.
            base.ChangeUILanguage();
            base.LoadLayout();

            this.ResumeLayout(); this.PerformLayout();
        }

        private void AddEventHandler()
        {
            m_chkTopMost.CheckedChanged += new EventHandler(m_chkTopMost_CheckedChanged);
        }

        protected override IObjectDB<Ticket> ObjectDB
        {
            get
            {
                return ServerProvider.Server.TicketDB;
            }
        }

        protected override string EntityName
        {
            get
            {
                return ItemName.Ticket;
            }
        }

        protected override ItemListConfig ItemListConfig
        {
            get
            {
                return ItemList.Ticket;
            }
        }

        /// <summary>
        /// The base focus runs first, and the details control takes focus only when the details tab
        /// is the selected page.
        /// </summary>
        protected override void SetDefaultFocus()
        {
           
            base.SetDefaultFocus();

            if (m_tabMain.SelectedTabPage == m_tpgDetails)
            {
                ctrlTicketDetails.SetDefaultFocus();
            }
        }

        #region Override From EditingForm
        
        /// <summary>
        /// Returning false cancels the save and keeps the form open.
        /// </summary>
        protected override bool OnSaving()
        {
            // When the ticket id's text is empty, the user must confirm the save, and answering No
            // stops it before any validation runs.
            if (string.IsNullOrEmpty(ViewModel.Entity.TicketId.ToString()))
            {
                string message = LanguageService.GetString(LanguageConst.AreYouSureSaveTicketEditor);
                string title = LanguageService.ProductName;

                DialogResult result = PELDEBEXMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                    return false;
            }

            // On a validation failure the details tab is brought to the front so the user sees
            // what to correct.
            if (!ctrlTicketDetails.ValidateControl())
            {
                m_tpgDetails.Show();
                m_tabMain.SelectedTabPage = m_tpgDetails;
                return false;
            }

            // The sharing list is written to the entity only after every check has passed, just
            // before the save is allowed.
            IList<Guid> sharedToUsers = ctrlTicketSharing.GetSharing();
            ViewModel.Entity.SharedToUsers = sharedToUsers;

            return true;
        }

        #endregion Override From EditingForm

        #region UI Language Change

        /// <summary>
        /// Keeps the window above other windows while the checkbox is ticked.
        /// </summary>
        private void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = m_chkTopMost.Checked;
        }
      

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            

            tpgComment.Text = LanguageService.GetString(LanguageConst.Comment);
            // The replies tab title comes from the ticket field configuration rather than the
            // language strings, so it follows that configured field name.
            tpgReply.Text = TicketFieldsConfig.InstanceOf().RepliesField.ToString();
        }

        #endregion UI Language Change

        #region Release Resources

        /// <summary>
        /// Releases the designer components before the base form disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Release Resources

        #region Windows Form Designer generated code

        /// <summary>
        /// Adds the reply and comment pages to the inherited tab control, and each SetChildIndex
        /// call moves a page to the front of the controls list.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlTicketSharing = new CtrlTicketSharing();
            this.ctrlTicketDetails = new CtrlTicketDetails();
            this.tpgReply = new DevExpress.XtraTab.XtraTabPage();
            this.ctrlTicketReply = new CtrlTicketReply();
            this.tpgComment = new DevExpress.XtraTab.XtraTabPage();
            this.ctrlTicketComment = new CtrlTicketComment();
            ((ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            this.m_tpgSharing.SuspendLayout();
            ((ISupportInitialize)(this.m_tabMain)).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((ISupportInitialize)(this.m_imgHeader)).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.tpgReply.SuspendLayout();
            this.tpgComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tpgSharing
            // 
            this.m_tpgSharing.Controls.Add(this.ctrlTicketSharing);
            this.m_tpgSharing.Size = new Size(666, 459);
            // 
            // m_tabMain
            // 
            this.m_tabMain.Location = new Point(12, 74);
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpgReply,
            this.tpgComment});
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
            this.m_tabMain.Controls.SetChildIndex(this.tpgComment, 0);
            this.m_tabMain.Controls.SetChildIndex(this.tpgReply, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.Size = new Size(775, 13);
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.ctrlTicketDetails);
            this.m_tpgDetails.Size = new Size(666, 459);
            // 
            // ctrlTicketSharing
            // 
            this.ctrlTicketSharing.Dock = DockStyle.Fill;
            this.ctrlTicketSharing.Location = new Point(0, 0);
            this.ctrlTicketSharing.Name = "ctrlTicketSharing";
            this.ctrlTicketSharing.Size = new Size(666, 459);
            this.ctrlTicketSharing.TabIndex = 0;
            // 
            // ctrlTicketDetails
            // 
            this.ctrlTicketDetails.Dock = DockStyle.Fill;
            this.ctrlTicketDetails.Location = new Point(0, 0);
            this.ctrlTicketDetails.Name = "ctrlTicketDetails";
            this.ctrlTicketDetails.Size = new Size(666, 459);
            this.ctrlTicketDetails.TabIndex = 0;
            // 
            // tpgReply
            // 
            this.tpgReply.Controls.Add(this.ctrlTicketReply);
            this.tpgReply.Name = "tpgReply";
            this.tpgReply.Size = new Size(666, 459);
            this.tpgReply.Text = "Replies";
            // 
            // ctrlTicketReply
            // 
            this.ctrlTicketReply.Dock = DockStyle.Fill;
            this.ctrlTicketReply.Location = new Point(0, 0);
            this.ctrlTicketReply.Name = "ctrlTicketReply";
            this.ctrlTicketReply.Size = new Size(666, 459);
            this.ctrlTicketReply.TabIndex = 0;
            // 
            // tpgComment
            // 
            this.tpgComment.Controls.Add(this.ctrlTicketComment);
            this.tpgComment.Name = "tpgComment";
            this.tpgComment.Size = new Size(666, 459);
            this.tpgComment.Text = "Comment";
            // 
            // ctrlTicketComment
            // 
            this.ctrlTicketComment.Dock = DockStyle.Fill;
            this.ctrlTicketComment.Location = new Point(0, 0);
            this.ctrlTicketComment.Name = "ctrlTicketComment";
            this.ctrlTicketComment.Size = new Size(666, 459);
            this.ctrlTicketComment.TabIndex = 0;
            // 
            // FrmTicket
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(694, 608);
            this.Name = "FrmTicket";
            this.Text = "Ticket";
            ((ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            this.m_tpgSharing.ResumeLayout(false);
            ((ISupportInitialize)(this.m_tabMain)).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((ISupportInitialize)(this.m_imgHeader)).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.tpgReply.ResumeLayout(false);
            this.tpgComment.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
