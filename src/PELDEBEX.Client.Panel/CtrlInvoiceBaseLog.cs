/*
 * Builds the log variant of the invoice panel. It loads the same InvoiceBase layout, then adds a
 * filter drop-down with "created by me" and "shared to me" entries, and leaves out the preview,
 * level and date-browser items. The filter flags and show options are stored in the InvoiceFilter
 * singleton. On a focused-row change it does not embed a preview. Instead it routes a Refresh
 * action by module name to the invoice-item module. Data loading starts on the Load event, and the
 * layout is written back under the shared key on dispose.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraBars;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Helper;

namespace PELDEBEX.Client.Panel {
    [Module("Accounting.Modules.LogPanel")]
    public class CtrlInvoiceBaseLog : CtrlInvoiceBaseBasePanel {

        #region ====PRIVATE FIELDS====
        /// <summary>
        /// Backing store for CreatedByMe, SharedWithMe and InvoiceShowOption; SaveFilterConfig
        /// persists it.
        /// </summary>
        private readonly InvoiceFilter _invoiceFilter = InvoiceFilter.InstanceOf();
        private IContainer components;
        #endregion

        #region ====CONSTRUCTOR====
        public CtrlInvoiceBaseLog() {
            _invoiceFilter = InvoiceFilter.InstanceOf();
            InitializeComponent();
            InitializeLayout();
            // Subscribes to Load, so StartLoading runs once the control is loaded rather than
            // inside the constructor.
            InitMenu();
        }

        private void InitializeLayout() {
            SuspendLayout();
            LoadLayout(PanelConfigKey.InvoiceBase);
            
            #region ====FILTER MENU====
            // The filter drop-down gets its entries before it is placed first on the main bar.
            m_mnuFilter.LinksPersistInfo.Clear();
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));
            #endregion

            #region ====MAIN BAR====

            #region ====COMMANDS====
            m_barMain.LinksPersistInfo.Clear();

            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuChkShowInvoiceOption));

            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuConvert, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowTop));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));
            #endregion
            #endregion

            #region ====CONTEXTUAL MENU=
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuConvert));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete,true));
            #endregion

            this.ChangeUILanguage();
            ResumeLayout();
            PerformLayout();
        }

        private void InitMenu() {
            Load += Control_OnLoad;
        }
        #endregion

        #region ====PROPERTIES====
        /// <summary>
        /// Returns true for this panel; the list panel does not override it.
        /// </summary>
        protected override bool IsLogPanel {
            get {
                return true;
            }
        }
        protected override bool CreatedByMe {
            get {
                return _invoiceFilter.CreatedByMe;
            }
            set {
                _invoiceFilter.CreatedByMe = value;
            }
        }

        /// <summary>
        /// Backed by the filter's SharedWithMe flag, while the menu item is named m_mnuSharedToMe.
        /// </summary>
        protected override bool SharedWithMe {
            get {
                return _invoiceFilter.SharedWithMe;
            }
            set {
                _invoiceFilter.SharedWithMe = value;
            }
        }

        protected override void SaveFilterConfig() {
            _invoiceFilter.SaveConfig();
        }
        protected override InvoiceShowOption InvoiceShowOption {
            get { return _invoiceFilter.ShowOptions; }
            set { _invoiceFilter.ShowOptions = value; }
        }
        #endregion

        #region ====METHODS====

        protected override void OnFocusedRowChanged(InvoiceBaseListView listView) {
            base.OnFocusedRowChanged(listView);
            // Sent on every row change, with no preview check. The action is addressed to
            // InvoiceItem with InvoiceBaseLog as the source. A null view sends Guid.Empty.
            Actions.PerformAction(ModuleName.InvoiceItem, ModuleName.InvoiceBaseLog, ActionName.Refresh, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }

        private void Control_OnLoad(object sender, System.EventArgs e) {
            StartLoading();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                // Saved only when disposing with components set. It is saved under the same
                // InvoiceBase key that both panels load, so layout changes made here carry over to
                // the list panel.
                SaveLayout(PanelConfigKey.InvoiceBase);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        
    }
}
