/*
 * Shows waybills in the base panel's grid and hosts a waybill detail module beside it in the split
 * container. The constructor first applies designer settings to the grid, bars and split. It then
 * rebuilds the main toolbar and popup menu, sets the preview toggle from the saved list setting
 * and creates the detail module. Each focused-row change is forwarded to that module as a waybill
 * id, but only while the preview toggle is down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.CustomerServiceDesk.Panel.Panels.WaybillManagement;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Utils.UIUtils;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;
using DevExpress.XtraBars;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Module.Events;

namespace PELDEBEX.Client.Panel
{

    [ModuleAttribute("Waybill.Modules.ListPanel")]
    public class CtrlWaybillList : CtrlWaybillBasePanel
    {
        #region Private Fields
        private IModule detailInfo;
        private IContainer components;
        #endregion

        #region Constructors

        public CtrlWaybillList()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it clears and refills the bar links and
            // adds a control to the split panel that the designer step has just set up.
            InitializeShowExtendedPanel();
        }
        #endregion

        #region Private Methods
        private void InitializeShowExtendedPanel()
        {
            this.SuspendLayout();

            //Setup LinksPersistInfo
            m_barMain.LinksPersistInfo.Clear();
            // CaptionGlyph makes the level and date-browser items show both their caption and
            // their icon.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuLevel,
                BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuDateBrowser,
                BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));

            // The true argument begins a new group, putting a separator before the preview and
            // search items.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowPreview, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

            // The toggle is set before ShowPreview so that the first layout and the later focus
            // check in OnFocusedRowChanged both use the saved state.
            m_mnuShowPreview.Down = ItemListConfig.ShowPreview;

            ShowPreview(m_mnuShowPreview.Down);

            //Setup the ext-panel
            detailInfo = ModuleInfoCollection.InstanceOf()[ModuleName.WaybillDetailInfo].CreateModule(this); ;
            // The cast throws InvalidCastException if the created module is not a UserControl.
            UserControl ctrlDetailInfo = (UserControl)detailInfo;
            ctrlDetailInfo.Dock = DockStyle.Fill;
            m_splMain.Panel2.Controls.Add(ctrlDetailInfo);

            //Modify the LinksPersistInfo
            m_ppuMain.LinksPersistInfo.Clear();
            // The popup keeps only the Find item.
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));

            ChangeUILanguage();
            this.ResumeLayout();
            this.PerformLayout();
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.m_repStatus)).BeginInit();
            ((ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((ISupportInitialize)(this.m_barManager)).BeginInit();
            ((ISupportInitialize)(this.m_ppuMain)).BeginInit();
            ((ISupportInitialize)(this.m_bdsMain)).BeginInit();
            ((ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((ISupportInitialize)(this.m_bdsListView)).BeginInit();
            ((ISupportInitialize)(this.m_splMain)).BeginInit();
            m_splMain.SuspendLayout();
            ((ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
            this.SuspendLayout();
            m_colStatus.OptionsColumn.FixedWidth = true;
            m_colDeliverToDate.OptionsColumn.FixedWidth = true;
            m_colDeliverToTime.OptionsColumn.FixedWidth = true;
            m_colIcon.OptionsColumn.AllowSize = false;
            m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            m_colIcon.OptionsColumn.FixedWidth = true;
            m_colIcon.OptionsColumn.ShowCaption = false;
            m_colIcon.OptionsFilter.AllowFilter = false;
            m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.m_repPictureEdit, this.m_repStatus });
            m_grdMain.Size = new Size(1164, 693);
            m_barMain.OptionsBar.AllowQuickCustomization = false;
            m_barMain.OptionsBar.DisableClose = true;
            m_barMain.OptionsBar.DisableCustomization = true;
            m_barMain.OptionsBar.UseWholeRow = true;
            m_grvMain.OptionsBehavior.Editable = false;
            m_grvMain.OptionsBehavior.ReadOnly = true;
            m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_grvMain.OptionsSelection.MultiSelect = true;
            m_grvMain.OptionsView.ShowFooter = true;
            m_grvMain.OptionsView.ShowGroupPanel = false;
            m_grvMain.OptionsView.ShowIndicator = false;
            m_splMain.Location = new Point(0, 31);
            m_splMain.Size = new Size(1164, 693);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "WaybillList";
            ((ISupportInitialize)(this.m_repStatus)).EndInit();
            ((ISupportInitialize)(this.m_grdMain)).EndInit();
            ((ISupportInitialize)(this.m_barManager)).EndInit();
            ((ISupportInitialize)(this.m_ppuMain)).EndInit();
            ((ISupportInitialize)(this.m_bdsMain)).EndInit();
            ((ISupportInitialize)(this.m_grvMain)).EndInit();
            ((ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((ISupportInitialize)(this.m_bdsListView)).EndInit();
            ((ISupportInitialize)(this.m_splMain)).EndInit();
            m_splMain.ResumeLayout(false);
            ((ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Override Methods

        protected override ItemListConfig ItemListConfig
        {
            get { return ItemList.Waybill; }
        }

        protected override void OnFocusedRowChanged(WaybillListView listView)
        {
            base.OnFocusedRowChanged(listView);
            if (m_mnuShowPreview.Down)
            {
                // With the toggle up no action is sent, so the hidden detail module is not
                // refreshed. Guid.Empty stands for no focused row, and the null check skips the
                // call if CreateModule returned null.
                this.detailInfo?.PerformAction(HandlerWhenListFocusChanged, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
