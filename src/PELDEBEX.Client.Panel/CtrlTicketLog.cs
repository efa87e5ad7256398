/*
 * Builds the ticket log panel, which filters tickets by created-by-me, shared-with-me,
 * assigned-to-me and show-closed flags. These flags are read and written through a TicketFilter
 * config object and saved with its SaveConfig. The constructor restores the grid layout from
 * CtrlTicketLog.xml, rebuilds the filter submenu, toolbar and context menu, and defers loading
 * until the Load event. Disposing saves the layout back to the same file. Each focused row change
 * is sent to the previewer module by key, with no preview toggle to gate it.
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

namespace PELDEBEX.Client.Panel
{
	[Module("Ticket.Modules.LogPanel")]
	public class CtrlTicketLog : CtrlTicketBasePanel
	{
        /// <summary>
        /// The four filter properties below all read and write this object, and SaveFilterConfig
        /// persists it.
        /// </summary>
        private readonly Config.TicketFilter config = Config.TicketFilter.InstanceOf();
        private IContainer components;

		public CtrlTicketLog()
		{
            // The filter config is set by its field initializer, before the base constructor reads
            // the filter properties.
			InitializeComponent();
			InitializeLayout();
			// Subscribes to Load so data loading starts once the control is loaded, not during
			// construction.
			InitializeEvent();
		}

		void InitializeLayout()
		{
			SuspendLayout();

			// Restores the saved grid layout before the menus are rebuilt; Dispose writes it back
			// under the same file name.
			LoadLayout("CtrlTicketLog.xml");

			// The filter submenu gathers the four filter toggles and is then placed first on the
			// toolbar.
			m_mnuFilter.LinksPersistInfo.Clear();
			m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
			m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));
			m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssignedToMe));
			m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowClosed));

			m_barMain.LinksPersistInfo.Clear();
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuReply, true));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCloseTicket));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind, true));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
			m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

			// Unlike the toolbar, the context menu has no filter submenu, column chooser or
			// search.
			m_ppuMain.LinksPersistInfo.Clear();
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssign));
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuReply));
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCloseTicket));
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
			m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));

			ChangeUILanguage();

			ResumeLayout();
			PerformLayout();
		}

		void InitializeEvent()
		{
			this.Load += new EventHandler(CtrlTicketLog_Load);
		}

        /// <summary>
        /// Returns true for every instance of this panel.
        /// </summary>
        protected override bool IsLogPanel
        {
            get
            {
                return true;
            }
        }

        protected override bool CreatedByMe
        {
            get
            {
                return config.CreatedByMe;
            }
            set
            {
                config.CreatedByMe = value;
            }
        }

        protected override bool SharedWithMe
        {
            get
            {
                return config.SharedWithMe;
            }
            set
            {
                config.SharedWithMe = value;
            }
        }

        protected override bool AssignedToMe
        {
            get
            {
                return config.AssignedToMe;
            }
            set
            {
                config.AssignedToMe = value;
            }
        }

        protected override bool ShowClosed
        {
            get
            {
                return config.ShowClosed;
            }
            set
            {
                config.ShowClosed = value;
            }
        }

        protected override void SaveFilterConfig()
        {
            config.SaveConfig();
        }

        protected override void OnFocusedRowChanged(TicketListView listView)
        {
            base.OnFocusedRowChanged(listView);
			
            // Sends SHOW_DETAIL to the previewer module by its key, naming this panel's module key
            // as the sender; a null listView sends Guid.Empty.
            Actions.PerformAction("Ticket.Modules.Previewer", "Ticket.Modules.LogPanel", "SHOW_DETAIL", this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }

        private void CtrlTicketLog_Load(object sender, EventArgs e)
        {
            StartLoading();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Saved only when disposing is true, so a finalizer run does not write the layout.
                SaveLayout("CtrlTicketLog.xml");

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
		#region Windows Form Designer generated code

        /// <summary>
        /// Pairs BeginInit and EndInit around the grid, bar and split settings. The grid view is
        /// read-only, allows multi-select and shows a footer.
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
            // CtrlTicketLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlTicketLog";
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
