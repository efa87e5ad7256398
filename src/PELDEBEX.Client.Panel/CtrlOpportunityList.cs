/*
 * Builds the opportunity list panel. The panel rebuilds its toolbar, filter submenu and context
 * menu from base-panel items, and hosts an opportunity view module as a preview in the split
 * container's second pane. Filter and show options are read from and written to
 * ItemList.Opportunity, and are saved through the ItemList instance. When the focused grid row
 * changes and the preview toggle is down, the row's Id is sent to the hosted module.
 */
using System;
using DevExpress.XtraBars;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;

namespace PELDEBEX.Client.Panel
{
	[Framework.Attributes.ModuleAttribute("Opportunity.Modules.ListPanel")]
    public sealed class CtrlOpportunityList : CtrlOpportunityBasePanel
    {
        /// <summary>
        /// Created in InitMenuItems and docked into m_splMain.Panel2; OnFocusedRowChanged is the
        /// only place that sends it a selected Id.
        /// </summary>
        private IModule m_previewModule;
        private System.ComponentModel.IContainer components;
        public CtrlOpportunityList()
        {
            InitializeComponent();

            #region Init
            InitMenuItems();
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

            #region Mnu sub
            // Clearing first drops any links set up earlier, so show-lost is the only filter link
            // in this panel.
            m_mnuFilter.LinksPersistInfo.Clear();

            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowLost));
            #endregion

            #region m_mnuMain menu
            m_barMain.LinksPersistInfo.Clear();

            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuOpportunityShowBoth));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuLevel, BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuDateBrowser, BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
            // A true second argument starts a new link group, so edit, new item, preview and
            // search each open a separated toolbar section.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowPreview, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));
            #endregion

            #region Popup Menu
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPaste));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
            #endregion

            // Restores the preview toggle from ItemListConfig, which this class maps to
            // ItemList.Opportunity, and passes that state to ShowPreview.
            m_mnuShowPreview.Down = ItemListConfig.ShowPreview;
            ShowPreview(m_mnuShowPreview.Down);

            #region Display model info
            m_previewModule = ModuleInfoCollection.InstanceOf()[FrameworkKeys.Opportunity.Modules.OpportunityViewPanel].CreateModule(this);
            // Direct cast: if the created module is not a UserControl, an InvalidCastException
            // ends construction of this panel.
            var userControl = (System.Windows.Forms.UserControl)m_previewModule;
            userControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_splMain.Panel2.Controls.Add(userControl);
            #endregion

            #region Change UI Language
            ChangeUILanguage();
            #endregion

            #region Resume Layout
            base.ResumeLayout();
            base.PerformLayout();
            #endregion
        }

        /// <summary>
        /// Gives the base panel the opportunity section of ItemList; InitMenuItems reads
        /// ShowPreview through it.
        /// </summary>
        protected override ItemListConfig ItemListConfig { get { return ItemList.Opportunity; } }

        /// <summary>
        /// Calls SaveConfig on the ItemList instance; the property overrides below keep their
        /// values in ItemList.Opportunity.
        /// </summary>
        protected override void SaveFilterConfig()
        {
			ItemList.InstanceOf().SaveConfig();
        }

        protected override OpportunityShowOptions OpportunityShowOptions
        {
            get
            {
                return ItemList.Opportunity.OpportunityShowOptions;
            }
            set { ItemList.Opportunity.OpportunityShowOptions = value; }
        }

        protected override bool ShowLost
        {
            get
            {
                return ItemList.Opportunity.ShowLost;
            }
            set { ItemList.Opportunity.ShowLost = value; }
        }
        /// <summary>
        /// The Id goes to the preview only while the toggle is down, so with the toggle up the
        /// preview keeps its last Id; a null row sends Guid.Empty.
        /// </summary>
        protected override void OnFocusedRowChanged(ServerCluster.Module.OpportunityListView listView)
        {
            base.OnFocusedRowChanged(listView);
            if (m_mnuShowPreview.Down)
            {
                m_previewModule?.PerformAction(FrameworkKeys.Opportunity.Actions.SelectId, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
            }
        }

        /// <summary>
        /// components may be null, hence the null-conditional call, and it is disposed only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup: the listed data columns get fixed widths, and the icon column has no
        /// caption, resize or filter. The grid view is read-only with multi-select and a footer,
        /// and BeginInit and EndInit bracket all these settings.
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
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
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
            // CtrlOpportunityList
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
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
