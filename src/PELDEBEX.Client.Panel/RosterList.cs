/*
 * Defines the roster list panel module and a non-generic base that closes the shared panel type
 * over roster view models, list rows and entities. On construction the panel rebuilds its toolbar
 * and context menus and restores the show-preview toggle from the roster item list config. It then
 * creates a previewer module and docks it into the second split panel. Each focus change hands the
 * focused row's id straight to that held previewer, but only while the toggle is down.
 */
using System;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Closes the generic panel base over the roster view model, list row and server entity types.
    /// </summary>
    public class CtrlRosterBasePanelBase : CtrlBasePanel<RosterListViewModel, RosterListView, PELDEBEX.ServerCluster.Module.Roster> { }

    [Module("Roster.Modules.ListPanel")]
    public class CtrlRosterList : CtrlRosterBasePanel
    {
        #region Field

        /// <summary>
        /// Previewer instance held by this panel and created in Init; calls on it use
        /// null-conditional access.
        /// </summary>
        private IModule m_pPreview;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public CtrlRosterList()
        {
            InitializeComponent();
            Init();
        }

        #endregion

        #region Method

        private void Init()
        {
            SuspendLayout();

            // Edit Menus
            m_barMain.LinksPersistInfo.Clear();
            // Unlike the log panel, no filter menu is added; the true argument starts a new
            // toolbar group before edit, event and search.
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

            // ListView Menu
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuDelete));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuEvent, true));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuSync));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuPrintLabel));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuDuplicate));
            m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuMerge));

            // Restores the saved preview toggle and applies it before the previewer module exists.
            m_mnuShowPreview.Down = ItemListConfig.ShowPreview;

            ShowPreview(m_mnuShowPreview.Down);

            // The module registered under this name is created with this panel passed in. It must
            // be a UserControl or the cast below throws InvalidCastException, and it fills the
            // split container's second panel.
            m_pPreview = ModuleInfoCollection.InstanceOf()["Roster.Modules.Previewer"].CreateModule(this);

            var m_ctrlPreview = (System.Windows.Forms.UserControl)m_pPreview;
            m_ctrlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            m_splMain.Panel2.Controls.Add(m_ctrlPreview);

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        #endregion

        #region Configs

        /// <summary>
        /// Gets the item list config.
        /// </summary>
        protected override ItemListConfig ItemListConfig => PELDEBEX.Client.Config.ItemList.Roster;

        #endregion

        #region Action Event Handler

        protected override void OnFocusedRowChanged(RosterListView listView)
        {
            base.OnFocusedRowChanged(listView);

            // Preview updates are skipped while the toggle is up, so the previewer can keep
            // showing an older row; with no focused row it receives Guid.Empty.
            if (m_mnuShowPreview.Down)
                m_pPreview?.PerformAction(ActionDefault.Preview, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }

        #endregion

        #region Component

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; base disposal always
            // runs.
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
