/*
 * Builds the opportunity log panel. The grid layout is loaded under a fixed layout key during
 * construction and saved under the same key on dispose, while the toolbar, filter submenu and
 * context menu are rebuilt from base-panel items. Every filter property reads and writes one
 * OpportunityFilter object, which SaveFilterConfig persists. Data loading starts on the control's
 * Load event, and each focused-row change is sent as an action to the opportunity view panel
 * module rather than to a hosted preview.
 */
using System;
using DevExpress.XtraBars;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.Client.Panel
{
	[Framework.Attributes.ModuleAttribute("Opportunity.Modules.LogPanel")]
    public sealed class CtrlOpportunityLog : CtrlOpportunityBasePanel
    {
        /// <summary>
        /// Obtained once when the panel is constructed; all filter overrides and SaveFilterConfig
        /// use this same object.
        /// </summary>
        private readonly OpportunityFilter m_filter = OpportunityFilter.InstanceOf();
        private System.ComponentModel.IContainer components;
        public CtrlOpportunityLog()
        {
            InitializeComponent();

            #region Init
            InitMenuItems();
            // InitEvents only hooks Load, so loading waits for the Load event instead of running
            // in the constructor.
            InitEvents();
            #endregion
        }

        /// <summary>
        /// Function thực hiện việc khởi tạo các Menu item
        /// </summary>
        private void InitMenuItems()
        {
            #region Suspend Layout
            base.SuspendLayout();
            #endregion

            #region Init component
            // Restores the saved grid layout before the menus are rebuilt; Dispose saves under the
            // same key, so the two keys must stay in step.
            LoadLayout(LayoutKeys.Opportunity.Layouts.Log2);
            #endregion

            #region Mnu sub

            // Cleared first so only the four links added here remain in this panel's filter
            // submenu.
            m_mnuFilter.LinksPersistInfo.Clear();
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssignedToMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowLost));
            #endregion

            #region m_barMain menu
            m_barMain.LinksPersistInfo.Clear();

            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuOpportunityShowBoth));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));

            // The bulk email link, which starts its own group, appears only when the
            // PromotionalEmail client feature is enabled; otherwise new item follows delete
            // directly with its own group break.
            if (Global.Global.IsEnabled(ClientFeatureType.PromotionalEmail))
                m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewBulkEmail, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));
            #endregion

            #region Popup Menu
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
            #endregion

            #region Change UI Language
            ChangeUILanguage();
            #endregion

            #region Resume Layout
            base.ResumeLayout();
            base.PerformLayout();
            #endregion
        }

        private void InitEvents()
        {
            Load += OnPanelLoad;
        }
        protected override void SaveFilterConfig()
        {
            m_filter.SaveConfig();
        }

        protected override OpportunityShowOptions OpportunityShowOptions
        {
            get
            {
                return m_filter.ShowOptions;
            }
            set { m_filter.ShowOptions = value; }
        }

        protected override bool CreatedByMe
        {
            get
            {
                return m_filter.CreatedByMe;
            }
            set { m_filter.CreatedByMe = value; }
        }

        protected override bool AssignedToMe
        {
            get
            {
                return m_filter.AssignedToMe;
            }
            set { m_filter.AssignedToMe = value; }
        }

        protected override bool SharedWithMe
        {
            get
            {
                return m_filter.SharedWithMe;
            }
            set { m_filter.SharedWithMe = value; }
        }

        protected override bool ShowLost
        {
            get
            {
                return m_filter.ShowLost;
            }
            set { m_filter.ShowLost = value; }
        }

        /// <summary>
        /// Overridden to true here, while CtrlOpportunityList leaves the base value.
        /// </summary>
        protected override bool IsLogPanel => true;

        /// <summary>
        /// The list panel updates its hosted preview only while its toggle is down, but this panel
        /// always dispatches to the OpportunityViewPanel module through Actions. It names both
        /// RefreshLayout and SelectId and sends the row Id, or Guid.Empty when the row is null.
        /// </summary>
        protected override void OnFocusedRowChanged(ServerCluster.Module.OpportunityListView listView)
        {
            base.OnFocusedRowChanged(listView);
            Actions.PerformAction(FrameworkKeys.Opportunity.Modules.OpportunityViewPanel, FrameworkKeys.Opportunity.Actions.RefreshLayout, FrameworkKeys.Opportunity.Actions.SelectId,  this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }

        private void OnPanelLoad(object sender, EventArgs e)
        {
            StartLoading();
        }

        /// <summary>
        /// The grid layout is saved only when disposing is true, before components and the base
        /// class are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {            
                #region Save grid layout
                SaveLayout(LayoutKeys.Opportunity.Layouts.Log2);
                #endregion
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Uses the same designer settings as the list panel, but without BeginInit and EndInit for
        /// a date browser.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).BeginInit();
            this.m_splMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_colType
            // 
            this.m_colType.OptionsColumn.FixedWidth = true;
            // 
            // m_colCurrency
            // 
            this.m_colCurrency.OptionsColumn.FixedWidth = true;
            // 
            // m_colStage
            // 
            this.m_colStage.OptionsColumn.FixedWidth = true;
            // 
            // m_colCreatedOn
            // 
            this.m_colCreatedOn.OptionsColumn.FixedWidth = true;
            // 
            // m_colCloseDate
            // 
            this.m_colCloseDate.OptionsColumn.FixedWidth = true;
            // 
            // m_colSalesAmount
            // 
            this.m_colSalesAmount.OptionsColumn.FixedWidth = true;
            // 
            // m_colAssignedTo
            // 
            this.m_colAssignedTo.OptionsColumn.FixedWidth = true;
            // 
            // m_colCreatedBy
            // 
            this.m_colCreatedBy.OptionsColumn.FixedWidth = true;
            // 
            // m_colIcon
            // 
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            // 
            // m_grdMain
            // 
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
            this.m_grdMain.Size = new System.Drawing.Size(1164, 693);
            // 
            // m_barMain
            // 
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            // 
            // m_grvMain
            // 
            this.m_grvMain.OptionsBehavior.Editable = false;
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.ShowFooter = true;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            // 
            // m_splMain
            // 
            this.m_splMain.Location = new System.Drawing.Point(0, 31);
            this.m_splMain.Size = new System.Drawing.Size(1164, 693);
            // 
            // CtrlOpportunityLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
            this.m_splMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
