/*
 * Builds the main ticket list panel, with a split container whose second panel holds a ticket
 * previewer module. After the designer setup, the constructor rebuilds the toolbar and context
 * menu, restores the preview toggle from the ticket list config, and creates the previewer by its
 * module key. When the focused row changes and the preview toggle is down, the focused ticket's id
 * is pushed to the previewer. The closed-ticket filter lives in the ticket section of the item
 * list config, and the whole item list config is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Framework.Default.EventArgs;

using Config = PELDEBEX.Client.Config;

namespace PELDEBEX.Client.Panel
{
    [Module("Ticket.Modules.ListPanel")]
    public class CtrlTicketList : CtrlTicketBasePanel
    {
        /// <summary>
        /// Set in InitializeLayout; OnFocusedRowChanged uses a null-conditional call, so nothing is
        /// sent while this is still null.
        /// </summary>
        IModule viewerModule;
        private IContainer components;
        
        public CtrlTicketList()
        {
            InitializeComponent();
            InitializeLayout();
        }

        /// <summary>
        /// Clears the links set up earlier and re-adds them in display order; a true second
        /// argument starts a new group. The first two links use the PaintStyle override so they
        /// show both caption and glyph.
        /// </summary>
        void InitializeLayout()
        {
            SuspendLayout();

            m_barMain.LinksPersistInfo.Clear();
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuLevel, BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuDateBrowser, BarItemPaintStyle.CaptionGlyph));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuReply, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCloseTicket));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowPreview, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

            // The context menu differs from the toolbar: it offers Paste, but has no level, date
            // browser, column chooser, preview toggle or search.
            m_ppuMain.LinksPersistInfo.Clear();
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuReply));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCloseTicket));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPaste));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));

            // Restores the saved preview toggle and applies it at once, so the pane matches the
            // button state from the start.
            m_mnuShowPreview.Down = ItemListConfig.ShowPreview;
            ShowPreview(m_mnuShowPreview.Down);

            // The created module must be a UserControl, or the cast on the next line throws
            // InvalidCastException.
            viewerModule = ModuleInfoCollection.InstanceOf()["Ticket.Modules.Previewer"].CreateModule(this);
            UserControl mdlViewer = (UserControl)viewerModule;
            mdlViewer.Dock = DockStyle.Fill;
            m_splMain.Panel2.Controls.Add(mdlViewer);

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        protected override bool ShowClosed
        {
            get
            {
                return Config.ItemList.Ticket.ShowClosed;
            }
            set
            {
                Config.ItemList.Ticket.ShowClosed = value;
            }
        }
        protected override Config.ItemListConfig ItemListConfig
        {
            get
            {
                return Config.ItemList.Ticket;
            }
        }

        /// <summary>
        /// Saves the whole item list config, not only the ticket section that ShowClosed writes to.
        /// </summary>
        protected override void SaveFilterConfig()
        {
            Config.ItemList.InstanceOf().SaveConfig();
        }

        protected override void OnFocusedRowChanged(TicketListView listView)
        {
            base.OnFocusedRowChanged(listView);

            if (m_mnuShowPreview.Down)
            {
                // With no focused row, listView is null, so Guid.Empty is sent instead of an id.
                viewerModule?.PerformAction("SHOW_DETAIL", this, new IdEventArgs(listView?.Id ?? Guid.Empty));
            }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Each BeginInit is matched by an EndInit at the end so the controls apply the batched
        /// settings together. The grid view is read-only, allows multi-select and shows a footer.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).BeginInit();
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
            // m_colStatus
            // 
            this.m_colStatus.OptionsColumn.FixedWidth = true;
            // 
            // m_colCreatedOn
            // 
            this.m_colCreatedOn.OptionsColumn.FixedWidth = true;
            // 
            // m_colModifiedOn
            // 
            this.m_colModifiedOn.OptionsColumn.FixedWidth = true;
            // 
            // m_colIcon
            // 
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            // 
            // m_grdMain
            // 
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit,
            this.m_repStatus});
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
            // CtrlTicketList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlTicketList";
            ((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).EndInit();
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
