/*
 * Edits one invoice or estimate through the inherited generic editor, adding contact/address,
 * comment, memo and payment-history tabs beside the inherited details and sharing tabs. The
 * constructor builds the controls, then sets icons, captions and layout, then wires events. When
 * an entity is bound, OnBound picks the icons and entity name from the entity's type. Before
 * saving, OnSaving rejects any payment without a method and copies discount, taxes and the sharing
 * list from child controls into the entity. Each tab switch pushes the details control's total
 * price into the payment-history control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Property;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Core;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Client.Panel
{
    public class FrmInvoiceBase : FrmInvoiceBaseBase
    {
        /// <summary>
        /// Stays at its initial value until OnBound sees an Invoice or Estimate type; EntityName
        /// returns it directly.
        /// </summary>
        private string m_strEntityName = "";

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabPage m_tabPageContactAddress;
        private DevExpress.XtraTab.XtraTabPage m_tpgComment;
        private DevExpress.XtraTab.XtraTabPage m_tpgMemo;
        private DevExpress.XtraTab.XtraTabPage m_tabPageLogHistory;
        private CtrlInvoiceComment m_ctrlComment;
        private CtrlInvoiceMemo m_ctrlMemo;
        private CtrlInvoiceSharing m_ctrlSharing;
        private CtrlInvoiceBaseDetails m_ctrlInvoiceDetails;
        private CtrlInvoiceContactAddress m_ctrlContactAddress;
        private CtrlInvoiceBasePaymentHistory m_ctrlPaymentHistory;

        public FrmInvoiceBase() : base()
        {
            // Must run first: InitializeForm and InitializeEvent touch tab pages and controls that
            // InitializeComponent creates or fills.
            InitializeComponent();
            InitializeForm();
            InitializeEvent();
        }

        private void InitializeForm()
        {
            this.SuspendLayout();

            this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Invoice]);
            m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Invoice];
            m_tpgDetails.ImageIndex = ControlIconList.Invoice;
            m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
            m_tpgComment.ImageIndex = ControlIconList.Comment;
            m_tpgMemo.ImageIndex = ControlIconList.Memo;
            // Moving to index Count places the sharing tab last, after the four pages
            // InitializeComponent added.
            m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);

            ChangeUILanguage();
            LoadLayout();

            this.ResumeLayout();
            this.PerformLayout();
        }

        private void InitializeEvent()
        {
            m_chkTopMost.CheckedChanged += new EventHandler(topMost_CheckedChanged);
            m_tabMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(m_tabMain_SelectedPageChanged);
        }

        #region Properties

        protected override IObjectDB<ServerCluster.Module.InvoiceBase> ObjectDB
        {
            get { return ServerProvider.Server.InvoiceBaseDB; }
        }

        protected override string EntityName
        {
            get
            {
                return m_strEntityName;
            }
        }

        protected override ItemListConfig ItemListConfig
        {
            get { return ItemList.Invoice; }
        }

        #endregion

        #region Over functions

        protected override void SetDefaultFocus()
        {
            base.SetDefaultFocus();
            if (m_tabMain.SelectedTabPage == m_tpgDetails)
            {
                m_ctrlInvoiceDetails.SetDefaultFocus();
            }
        }

        /// <summary>
        /// Validates before copying, so a rejected save leaves the entity's discount, taxes and
        /// sharing unchanged. Returns false at the first payment with a null method, for example
        /// the second of three.
        /// </summary>
        protected override bool OnSaving()
        {           
            foreach (InvoicePayment payment in ViewModel.Entity.Payments)
            {
                if (payment.PaymentMethod == null)
                {
                    string strCaption = LanguageService.GetString(LanguageConstant.TITLE_WARNING);
                    PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.MSG_INVOICE_PAYMENT_METHOD_BLANK), strCaption, MessageBoxButtons.OK);
                    return false;
                }
            }
            // Discount and taxes live in the details control until here and are written into the
            // entity only on save.
            ViewModel.Entity.Discount = m_ctrlInvoiceDetails.GetDiscount();
            ViewModel.Entity.Taxes = m_ctrlInvoiceDetails.GetTaxes();

            IList<Guid> lstSharing = m_ctrlSharing.GetSharing();
            ViewModel.Entity.SharedToUsers = lstSharing;

            return true;
        }

        protected override void OnBound()
        {
            base.OnBound();
            // Any other type keeps the invoice icons from InitializeForm and the previous entity
            // name.
            if (ViewModel.Entity.Type == InvoiceType.Invoice)
            {
                this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Invoice]);
                m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Invoice];
                m_tpgDetails.ImageIndex = ControlIconList.Invoice;
                m_strEntityName = ItemName.Invoice;
            }
            else if (ViewModel.Entity.Type == InvoiceType.Estimate)
            {
                this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Estimate]);
                m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Estimate];
                m_tpgDetails.ImageIndex = ControlIconList.Estimate;
                m_strEntityName = ItemName.Estimate;
            }

            SetFormTitle(ViewModel?.Title);
            // Uses the entity name just chosen above, lowercased; the null-conditional passes null
            // on when no name is set.
            m_lblTitle.Text = LanguageService.GetString(LanguageConstant.MSG_BOUND_INFORMATION, EntityName?.ToLower());
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs on every tab switch, so the payment history shows the total as edited in the
        /// details tab up to that moment.
        /// </summary>
        void m_tabMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            m_ctrlPaymentHistory.TotalPrice = m_ctrlInvoiceDetails.TotalPrice;
        }

        void topMost_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the window's always-on-top state equal to the checkbox.
            this.TopMost = m_chkTopMost.Checked;
        }

        #endregion

        #region ILanguage interface

        /// <summary>
        /// Replaces the nameof placeholder captions set in InitializeComponent with localized text.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            m_tabPageContactAddress.Text = LanguageService.GetString(LanguageConstant.TITLE_CONTACT_AND_ADDRESS);
            m_tpgComment.Text = LanguageService.GetString(LanguageConstant.TITLE_COMMENT);
            m_tpgMemo.Text = LanguageService.GetString(LanguageConstant.TITLE_MEMO);
            m_tpgSharing.Text = LanguageService.GetString(LanguageConstant.TITLE_SHARING);
            m_tabPageLogHistory.Text = LanguageService.GetString(LanguageConstant.TITLE_PAYMENT_HISTORY);            
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not from a
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the four added tab pages and their controls, places the sharing and details
        /// controls into inherited pages, docks every child to fill its page and wraps the setup in
        /// BeginInit/EndInit and Suspend/ResumeLayout pairs so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabPageContactAddress = new DevExpress.XtraTab.XtraTabPage();
            this.m_ctrlContactAddress = new CtrlInvoiceContactAddress();
            this.m_tpgComment = new DevExpress.XtraTab.XtraTabPage();
            this.m_tpgMemo = new DevExpress.XtraTab.XtraTabPage();
            this.m_ctrlComment = new CtrlInvoiceComment();
            this.m_ctrlMemo = new CtrlInvoiceMemo();
            this.m_tabPageLogHistory = new DevExpress.XtraTab.XtraTabPage();
            this.m_ctrlPaymentHistory = new CtrlInvoiceBasePaymentHistory();
            this.m_ctrlSharing = new CtrlInvoiceSharing();
            this.m_ctrlInvoiceDetails = new CtrlInvoiceBaseDetails();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            this.m_tpgSharing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.m_tabPageContactAddress.SuspendLayout();
            this.m_tpgComment.SuspendLayout();
            this.m_tpgMemo.SuspendLayout();
            this.m_tabPageLogHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tpgSharing
            // 
            this.m_tpgSharing.Controls.Add(this.m_ctrlSharing);
            // 
            // m_tabMain
            // 
            this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tabPageContactAddress,
            this.m_tpgComment,
            this.m_tpgMemo,
            this.m_tabPageLogHistory});
            this.m_tabMain.Controls.SetChildIndex(this.m_tabPageLogHistory, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tabPageContactAddress, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgComment, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgMemo, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.m_ctrlInvoiceDetails);
            // 
            // m_tabPageContactAddress
            // 
            this.m_tabPageContactAddress.Controls.Add(this.m_ctrlContactAddress);
            this.m_tabPageContactAddress.Name = nameof(m_tabPageContactAddress);
            this.m_tabPageContactAddress.Size = new System.Drawing.Size(666, 462);
            this.m_tabPageContactAddress.Text = nameof(m_tabPageContactAddress);
            // 
            // m_ctrlContactAddress
            // 
            this.m_ctrlContactAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlContactAddress.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlContactAddress.Name = nameof(m_ctrlContactAddress);
            this.m_ctrlContactAddress.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlContactAddress.TabIndex = 0;
            // 
            // m_tpgComment
            // 
            this.m_tpgComment.Controls.Add(this.m_ctrlComment);
            this.m_tpgComment.Name = nameof(m_tpgComment);
            this.m_tpgComment.Size = new System.Drawing.Size(666, 462);
            this.m_tpgComment.Text = nameof(m_tpgComment);
            // 
            // m_ctrlComment
            // 
            this.m_ctrlComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlComment.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlComment.Name = nameof(m_ctrlComment);
            this.m_ctrlComment.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlComment.TabIndex = 0;
            // 
            // m_tpgMemo
            // 
            this.m_tpgMemo.Controls.Add(this.m_ctrlMemo);
            this.m_tpgMemo.Name = nameof(m_tpgMemo);
            this.m_tpgMemo.Size = new System.Drawing.Size(666, 462);
            this.m_tpgMemo.Text = nameof(m_tpgMemo);
            // 
            // m_ctrlMemo
            // 
            this.m_ctrlMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlMemo.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlMemo.Name = nameof(m_ctrlMemo);
            this.m_ctrlMemo.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlMemo.TabIndex = 0;
            // 
            // m_tabPageLogHistory
            // 
            this.m_tabPageLogHistory.Controls.Add(this.m_ctrlPaymentHistory);
            this.m_tabPageLogHistory.Name = nameof(m_tabPageLogHistory);
            this.m_tabPageLogHistory.Size = new System.Drawing.Size(666, 462);
            this.m_tabPageLogHistory.Text = nameof(m_tabPageLogHistory);
            // 
            // m_ctrlPaymentHistory
            // 
            this.m_ctrlPaymentHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlPaymentHistory.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlPaymentHistory.Name = nameof(m_ctrlPaymentHistory);
            this.m_ctrlPaymentHistory.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlPaymentHistory.TabIndex = 0;
            // 
            // m_ctrlSharing
            // 
            this.m_ctrlSharing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSharing.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSharing.Name = nameof(m_ctrlSharing);
            this.m_ctrlSharing.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlSharing.TabIndex = 0;
            // 
            // m_ctrlInvoiceDetails
            // 
            this.m_ctrlInvoiceDetails.AutoScroll = true;
            this.m_ctrlInvoiceDetails.AutoScrollMinSize = new System.Drawing.Size(0, 600);
            this.m_ctrlInvoiceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlInvoiceDetails.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlInvoiceDetails.Name = nameof(m_ctrlInvoiceDetails);
            this.m_ctrlInvoiceDetails.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlInvoiceDetails.TabIndex = 0;
            // 
            // FrmInvoiceBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 608);
            this.Name = nameof(FrmInvoiceBase);
            this.Text = nameof(FrmInvoiceBase);
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            this.m_tpgSharing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.m_tabPageContactAddress.ResumeLayout(false);
            this.m_tpgComment.ResumeLayout(false);
            this.m_tpgMemo.ResumeLayout(false);
            this.m_tabPageLogHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Fixes the generic editor base to the invoice view model and entity type, giving
    /// FrmInvoiceBase a non-generic base class.
    /// </summary>
    public class FrmInvoiceBaseBase : FrmEditor<InvoiceBaseViewModel, ServerCluster.Module.InvoiceBase>
    {
        public FrmInvoiceBaseBase()
        {
        }
    }
}
