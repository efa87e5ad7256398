/*
 * Edits a ticket reply in the generic editor and supplies its title, item-list config and reply
 * store. The constructor builds the designer controls, then sets icons, tabs, language, layout and
 * the top-most hook. On save it checks the message, then marks the parent ticket as replied and
 * matches its status to the close choice.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class FrmTicketReply : FrmTicketReplyBase
	{
		private IContainer components = null;

		private CtrlTicketReplyDetails m_ctrlDetails;

		public FrmTicketReply()
		{
			InitializeComponent();

			// These calls must come after InitializeComponent, which creates m_ctrlDetails; the
			// later focus and save code also relies on that control.
			SetupLayout();
			AttachEvents();
		}

		protected override string EntityName
		{
			get
			{
				return LanguageService.GetString(LanguageConstants.TICKET_MODULE, 1160);
			}
		}

		protected override ItemListConfig ItemListConfig
		{
			get
			{
				return ItemList.Ticket;
			}
		}

		protected override IObjectDB<TicketReply> ObjectDB
		{
			get
			{
				return ServerProvider.Server.TicketReplyDB;
			}
		}

		private void SetupLayout()
		{
			SuspendLayout();

			Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Reply]);
			m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.TicketReply];
			m_tpgDetails.ImageIndex = ControlIconList.Reply;

			// The reply editor shows no sharing page.
			m_tabMain.TabPages.Remove(m_tpgSharing);

			ChangeUILanguage();
			LoadLayout();

			ResumeLayout();
			PerformLayout();
		}

		private void AttachEvents()
		{
			m_chkTopMost.CheckedChanged += m_chkTopMost_CheckedChanged;
		}

		protected override void SetDefaultFocus()
		{
			base.SetDefaultFocus();

			// Focus moves into the details control only while its tab is selected.
			if (m_tabMain.SelectedTabPage == m_tpgDetails) m_ctrlDetails.SetDefaultFocus();
		}

		protected override bool OnSaving()
		{
			// A failed message check returns false here, before the parent ticket is read or
			// changed.
			if (!m_ctrlDetails.ValidateMessage()) return false;		

			var reply = ViewModel.Entity;
			var replied = ServerProvider.Server.TicketDB.Get(reply.TicketId);
			replied.IsReplied = true;

			// Ticking close on an open ticket gives it the status flagged IsClose, and unticking
			// close on a closed ticket gives it the IsDefault status. Otherwise the status stays
			// as it is. SingleOrDefault returns null when no status matches and throws when
			// several do.
			if (ViewModel.IsClosed && !replied.Status.IsClose) replied.Status = TicketGlobal.TicketStatuses.SingleOrDefault(e => e.IsClose);
			else if (!ViewModel.IsClosed && replied.Status.IsClose) replied.Status = TicketGlobal.TicketStatuses.SingleOrDefault(e => e.IsDefault);

			// The replied flag and any status change are written in this single update.
			ServerProvider.Server.TicketDB.Update(replied);

			return true;
		}

		private void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
		{
			TopMost = m_chkTopMost.Checked;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 設計工具產生的程式碼

		/// <summary> 
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.m_ctrlDetails = new PELDEBEX.Client.Panel.CtrlTicketReplyDetails();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tabMain
            // 
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.m_ctrlDetails);
            // 
            // m_ctrlDetails
            // 
            this.m_ctrlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlDetails.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlDetails.Name = "m_ctrlDetails";
            this.m_ctrlDetails.Size = new System.Drawing.Size(666, 462);
            this.m_ctrlDetails.TabIndex = 0;
            // 
            // FrmTicketReply
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 608);
            this.Name = "FrmTicketReply";
            this.Text = "FrmTicketReply";
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
