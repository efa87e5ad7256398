/*
 * Shows roster records as a log-style grid module with a created-by-me/shared-to-me filter menu.
 * The constructor builds the grid layout and menus, and the first Load event starts loading data.
 * Filter flags read and write a shared RosterFilter config. Focus changes send a preview action to
 * the separately registered previewer module. A LoadAll handler, tied to the module's lifetime,
 * fills the binding source from the server once and returns the current list views.
 */
using System;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    [Module("Roster.Modules.LogPanel")]
    public class CtrlRosterLog : CtrlRosterBasePanel
    {
        #region Field

        // Filter settings come from a shared config instance, so changes here are seen by every user of
        // RosterFilter; set by the initializer, before the base constructor reads the filter properties.
        private readonly RosterFilter m_configRosterFilter = RosterFilter.InstanceOf();

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// Layout and menus are built first and the Load handler is attached last, so data loading
        /// starts when the control is first loaded, not during construction.
        /// </summary>
        public CtrlRosterLog()
        {
            InitializeComponent();

            Init();

            RegisterFormEvents();
        }

        #endregion

        #region Method

        private void Init()
        {
            // Layout is suspended while the saved grid layout is applied and the menus are
            // rebuilt, then resumed and forced once at the end.
            SuspendLayout();

            LoadLayout("Roster_LogGridView.xml");

            m_mnuFilter.LinksPersistInfo.Clear();
            m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuCreatedByMe));
            m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuSharedToMe));

            //Edit Menu
            m_barMain.LinksPersistInfo.Clear();
            // Link order here is the toolbar order; the true argument starts a new group before
            // that item, so the edit, event and search actions each open a separate group.
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuFilter));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuColumnChooser));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuEdit, true));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuCopy));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuDelete));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuEvent, true));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuSync));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuPrintLabel));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuDuplicate));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuMerge));
            m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuSearch, true));

            //ListView Menu
            m_ppuMain.LinksPersistInfo.Clear();
            // The context menu repeats the row actions without the filter, column chooser and
            // search entries, and only the event group is separated.
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuDelete));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuEvent, true));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuSync));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuPrintLabel));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuDuplicate));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuMerge));

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        private void RegisterFormEvents()
        {
            Load += RosterLog_Load;
        }

        #endregion

        #region Configs

        protected override bool IsLogPanel => true;

        /// <summary>
        /// Both filter flags pass straight through to the shared config object, so the value seen
        /// here is whatever any holder of that instance last set.
        /// </summary>
        protected override bool CreatedByMe
        {
            get { return m_configRosterFilter.CreatedByMe; }
            set { m_configRosterFilter.CreatedByMe = value; }
        }

        protected override bool SharedWithMe
        {
            get { return m_configRosterFilter.SharedWithMe; }
            set { m_configRosterFilter.SharedWithMe = value; }
        }

        protected override void SaveFilterConfig()
        {
            m_configRosterFilter.SaveConfig();
        }

        #endregion

        #region Action Event Handler

        protected override void OnFocusedRowChanged(RosterListView listView)
        {
            base.OnFocusedRowChanged(listView);

            // Routes the preview through the action dispatcher by module name rather than through
            // a held instance; with no focused row the previewer receives Guid.Empty.
            Actions.PerformAction("Roster.Modules.Previewer", ActionDefault.Load_ControlData, ActionDefault.Preview, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            // LoadAll is supported only while the module is alive; DisposeModule removes it after
            // base cleanup, keeping registration and removal paired.
            AddSupportedAction(ActionDefault.LoadAll, ActionLoadAll_Handler, false);
        }

        protected override void DisposeModule()
        {
            base.DisposeModule();
            RemoveSupportedAction(ActionDefault.LoadAll);
        }

        private System.EventArgs ActionLoadAll_Handler(string e, object o, System.EventArgs args)
        {
            // The server is queried only when no data source is bound yet, so repeated LoadAll
            // requests reuse the first result; either way the caller gets the current list views.
            if (m_bdsMain.DataSource == null)
                m_bdsMain.DataSource = ServerProvider.Server.RosterDB.LoadAll_().Data;
            return new RosterListViewListEventArgs(ListViews);
        }

        #endregion
        #region Event Handler

        private void RosterLog_Load(object sender, System.EventArgs e)
        {
            StartLoading();
        }

        #endregion

        #region Component

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; base disposal runs in
            // both cases.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
