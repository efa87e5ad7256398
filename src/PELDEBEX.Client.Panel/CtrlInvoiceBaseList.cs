/*
 * Builds an invoice list panel and shows a preview of the focused invoice next to it. It loads the
 * shared InvoiceBase layout, then rebuilds the main toolbar and context menu in a fixed order. It
 * embeds an invoice-item module in the splitter's second pane. When the focused row changes and
 * the preview toggle is down, that module is told to refresh for the row's Id. Show options and
 * the preview flag are read from the shared ItemList invoice configuration.
 */
using DevExpress.XtraBars;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Helper;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel {
    [Module("Accounting.Modules.ListPanel")]
    public class CtrlInvoiceBaseList : CtrlInvoiceBaseBasePanel {

        #region ====PRIVATE FIELDS====
        private IContainer components;
        /// <summary>
        /// Embedded preview module created once in InitializeLayout. It is cast to UserControl to
        /// place it in the splitter, so the created module must be a UserControl.
        /// </summary>
        private IModule _invoiceItem;
        #endregion

        #region ====CONSTRUCTOR====
        public CtrlInvoiceBaseList() {
            InitializeComponent();
            InitializeLayout();
        }

        private void InitializeLayout() {
            SuspendLayout();
            // The links are cleared and re-added after the layout loads, so this code decides
            // which items appear and in what order.
            LoadLayout(PanelConfigKey.InvoiceBase);
            #region ====MAIN BAR====

            #region ====COMMANDS====
            m_barMain.LinksPersistInfo.Clear();
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuChkShowInvoiceOption));

            // PaintStyle with CaptionGlyph shows both caption and icon for the level and
            // date-browser items; the other links keep their default style.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo((BarLinkUserDefines.PaintStyle), m_mnuLevel, BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo((BarLinkUserDefines.PaintStyle), m_mnuDateBrowser, BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));

            // A true second argument starts a new group, which draws a separator before this item.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuConvert, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowTop));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowPreview, true));

            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));
            #endregion
            #endregion

            #region ====CONTEXTUAL MENU=
            // The context menu reuses the same item instances as the toolbar and adds paste. It
            // leaves out preview, search and the view controls.
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuConvert));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete, true));
            #endregion

            // The stored preview flag is applied to the toggle and the view before the preview
            // module is created.
            m_mnuShowPreview.Down = ItemListConfig.ShowPreview;
            ShowPreview(m_mnuShowPreview.Down);
            // The module is looked up by name in the shared module collection and created with
            // this panel passed in.
            _invoiceItem = ModuleInfoCollection.InstanceOf()[ModuleName.InvoiceItem].CreateModule(this);
            var _viewOfInvoiceItem = (UserControl)_invoiceItem;
            _viewOfInvoiceItem.Dock = DockStyle.Fill;
            m_splMain.Panel2.Controls.Add(_viewOfInvoiceItem);
            this.ChangeUILanguage();
            ResumeLayout();
            PerformLayout();
        }
        #endregion

        #region ====PROPERTIES====
        /// <summary>
        /// ShowPreview and InvoiceShowOption both resolve to this shared ItemList.Invoice object.
        /// </summary>
        protected override ItemListConfig ItemListConfig {
            get { return ItemList.Invoice; }
        }

        protected override void SaveFilterConfig() {
            // Saves the whole ItemList configuration, not only the invoice part.
            ItemList.InstanceOf().SaveConfig();
        }
        protected override InvoiceShowOption InvoiceShowOption {
            get { return ItemList.Invoice.InvoiceShowOption; }
            set { ItemList.Invoice.InvoiceShowOption = value; }
        }
        #endregion

        #region ====METHODS====
        /// <summary>
        /// The base handler runs first. With preview off no refresh is sent, so the preview can go
        /// stale until preview is turned on and the row changes again. A null view sends
        /// Guid.Empty.
        /// </summary>
        protected override void OnFocusedRowChanged(InvoiceBaseListView listView) {
            base.OnFocusedRowChanged(listView);
            if (m_mnuShowPreview.Down) {
                _invoiceItem?.PerformAction(ActionName.Refresh, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
            }
        }

        /// <summary>
        /// Unlike the log panel, this panel does not save its layout on dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
