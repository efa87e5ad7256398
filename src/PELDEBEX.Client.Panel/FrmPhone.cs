/*
 * Phone editor window built on the generic editor form. It places detail, sharing and comment
 * controls on the inherited tab strip, sets icons and localized captions, and points the form at
 * the phone store and the phone item-list configuration. A stay-on-top checkbox toggles TopMost.
 */
namespace PELDEBEX.Client.Panel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Access.Proxy;
    using Framework;
    using Icon;
    using Language;
    using ServerCluster.Module;

    public class FrmPhone : FrmPhoneBase
    {
        private System.ComponentModel.IContainer components = null;


        private CtrlPhoneSharing m_ctrlSharing;
        private CtrlPhoneDetails m_ctlrDetails;
        private DevExpress.XtraTab.XtraTabPage m_tpgComment;
        private CtrlPhoneComment ctrlPhoneComment1;


        public FrmPhone()
        {
            // Controls must exist before InitializeForm sets their icons and tab order, and event
            // wiring comes last.
            InitializeComponent();
            InitializeForm();
            RegisterEventHandler();
        }


        private void InitializeForm()
        {
            SuspendLayout();
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.PhoneCall]);
            m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Phone];

            m_tpgDetails.ImageIndex = ControlIconList.PhoneCall;
            m_tpgComment.ImageIndex = ControlIconList.Comment;

            // Moving to index Count puts the sharing page after the comment page appended in
            // InitializeComponent, so sharing stays last.
            m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);
            ChangeUILanguage();
            LoadLayout();
            ResumeLayout();
            PerformLayout();
        }


        private void RegisterEventHandler()
        {
            m_chkTopMost.CheckedChanged += Chk_CheckedChanged;
        }


        protected override IObjectDB<Phone> ObjectDB => ServerProvider.Server.PhoneDB;

        protected override string EntityName => Config.ItemName.Phone;

        protected override Config.ItemListConfig ItemListConfig => Config.ItemList.Phone;


        private void Chk_CheckedChanged(object sender, EventArgs e)
        {
            TopMost = m_chkTopMost.Checked;
        }


        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Replaces the comment page's designer caption with the localized particle whenever
            // the language changes.
            m_tpgComment.Text = LanguageService.GetString(ParticleList.Comment);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Fills tab pages the base form already provides; the sharing page starts hidden and the
        /// comment page is appended after the inherited pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ctrlSharing = new PELDEBEX.Client.Panel.CtrlPhoneSharing();
            this.m_ctlrDetails = new PELDEBEX.Client.Panel.CtrlPhoneDetails();
            this.m_tpgComment = new DevExpress.XtraTab.XtraTabPage();
            this.ctrlPhoneComment1 = new PELDEBEX.Client.Panel.CtrlPhoneComment();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            this.m_tpgSharing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.m_tpgComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tpgSharing
            // 
            this.m_tpgSharing.Controls.Add(this.m_ctrlSharing);
            this.m_tpgSharing.PageVisible = false;
            // 
            // m_tabMain
            // 
            this.m_tabMain.Location = new System.Drawing.Point(12, 74);
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tabMain.Size = new System.Drawing.Size(672, 493);
            this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tpgComment});
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgComment, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.m_ctlrDetails);
            // 
            // m_ctrlSharing
            // 
            this.m_ctrlSharing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSharing.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSharing.Name = "m_ctrlSharing";
            this.m_ctrlSharing.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlSharing.TabIndex = 0;
            // 
            // m_ctlrDetails
            // 
            this.m_ctlrDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctlrDetails.Location = new System.Drawing.Point(0, 0);
            this.m_ctlrDetails.Name = "m_ctlrDetails";
            this.m_ctlrDetails.Padding = new System.Windows.Forms.Padding(10);
            this.m_ctlrDetails.Size = new System.Drawing.Size(666, 462);
            this.m_ctlrDetails.TabIndex = 0;
            // 
            // m_tpgComment
            // 
            this.m_tpgComment.Controls.Add(this.ctrlPhoneComment1);
            this.m_tpgComment.Name = "m_tpgComment";
            this.m_tpgComment.Size = new System.Drawing.Size(666, 462);
            this.m_tpgComment.Text = "Comment";
            // 
            // ctrlPhoneComment1
            // 
            this.ctrlPhoneComment1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlPhoneComment1.Location = new System.Drawing.Point(0, 0);
            this.ctrlPhoneComment1.Name = "ctrlPhoneComment1";
            this.ctrlPhoneComment1.Size = new System.Drawing.Size(666, 462);
            this.ctrlPhoneComment1.TabIndex = 0;
            // 
            // FrmPhone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 608);
            this.MinimumSize = new System.Drawing.Size(361, 330);
            this.Name = "FrmPhone";
            this.Text = "Phone";
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            this.m_tpgSharing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.m_tpgComment.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
