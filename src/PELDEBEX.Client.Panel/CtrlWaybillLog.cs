/*
 * Shows the waybill log in the base panel, flagged as a log panel, with a toolbar built around a
 * filter submenu. The created-by-me and shared-with-me flags go straight to the WaybillFilter
 * instance, and SaveFilterConfig persists them. The grid layout is restored under the "WaybillLog"
 * key at construction and saved under the same key on dispose. Data loading starts on the Load
 * event, and focus changes are sent by module name through Actions rather than to a hosted detail
 * control.
 */
namespace PELDEBEX.Client.Panel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using PELDEBEX.Client.Framework;
    using PELDEBEX.ServerCluster.Options;
    using PELDEBEX.Client.Framework.Attributes;
    using PELDEBEX.Client.Framework.Default.EventArgs;
    using PELDEBEX.Client.Framework.Default.EventArgs.Ids;
    using PELDEBEX.Client.Framework.Utils.UIUtils;
    using PELDEBEX.Client.Framework.WaybillLog;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Client.Config;
    using PELDEBEX.ServerCluster.Module;

    [ModuleAttribute("Waybill.Modules.LogPanel")]
    public class CtrlWaybillLog : CtrlWaybillBasePanel
    {
        #region Private Fields
        private readonly WaybillFilter m_config = WaybillFilter.InstanceOf();
        private IContainer components;
        #endregion

        #region Constructors

        public CtrlWaybillLog()
        {  
            // Filter settings come from a shared WaybillFilter instance (set by the field initializer,
            // before the base constructor reads them), so any setting changed here is seen by every
            // holder of that instance.
            InitializeComponent();
            // Layout and menus are set before the Load handler is attached, so loading can begin
            // only after construction has finished.
            InitializeLogPanel();
            InitializeLoadPanel();
        }
        #endregion

        #region Private Methods
        private void InitializeLogPanel()
        {
            this.SuspendLayout();
            // Must match the key used in Dispose, or saved column layouts are never found again.
            this.LoadLayout("WaybillLog");
            
            //Setup m_mnuFilter
            m_mnuFilter.LinksPersistInfo.Clear();
            // The filter submenu holds only the two ownership toggles.
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));

            //Setup MainBar
            m_barMain.LinksPersistInfo.Clear();
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            // The true argument begins a new group, so Search is set apart by a separator.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

            //Setup PopupMenu
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            ChangeUILanguage();
            this.ResumeLayout();
            this.PerformLayout();
        }

        private void InitializeLoadPanel()
        {
            // StartLoading waits for Load, which WinForms raises before the control is first
            // shown, instead of running inside the constructor.
            this.Load += new EventHandler(this.LogViewer_Load);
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
            this.Name = "CtrlWaybillLog";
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Override Methods
        protected override bool IsLogPanel
        {
            get { return true; }
        }

        /// <summary>
        /// No local copy is kept. Every get and set goes to the shared filter, so a change is
        /// persisted only when SaveFilterConfig runs.
        /// </summary>
        protected override bool CreatedByMe
        {
            get { return m_config.CreatedByMe; }
            set { m_config.CreatedByMe = value; }
        }

        protected override bool SharedWithMe
        {
            get { return m_config.SharedWithMe; }
            set { m_config.SharedWithMe = value; }
        }

        protected override void SaveFilterConfig()
        {
            m_config.SaveConfig();
        }

        protected override void OnFocusedRowChanged(WaybillListView listView)
        {
            base.OnFocusedRowChanged(listView);
            // Unlike the list panel, this sends on every focus change with no preview check. A
            // missing row becomes Guid.Empty.
            Actions.PerformAction(ModuleName.WaybillDetailInfo,
                                  ModuleName.WaybillDetailInfoAction_WaybillChanged,
                                  HandlerWhenListFocusChanged,
                                  this,
                                  new IdEventArgs(listView?.Id ?? Guid.Empty));

        }

        private void LogViewer_Load(Object sender, EventArgs e)
        {
            this.StartLoading();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // This runs only on the disposing path, so a finalizer call never touches the
                // layout.
                this.SaveLayout("WaybillLog");
                components?.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
