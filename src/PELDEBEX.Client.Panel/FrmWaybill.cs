/*
 * Builds the waybill editor form on FrmEditor, placing a details control and a sharing control on
 * tab pages and pointing the base at the server's waybill store. The constructor creates the
 * controls, then sets icons, tab order, captions and the saved layout, then wires the top-most
 * check box. Before a save, the waybill number is checked and the sharing control's user list is
 * written into the entity.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class FrmWaybill : PELDEBEX.Client.Panel.FrmWaybillBase
	{
		private System.ComponentModel.IContainer components;
		private CtrlWaybillSharing ctrlMainSharing;
		private CtrlWaybillDetails ctrlMainDetails;

		public FrmWaybill()
		{
			InitializeComponent();
			InitializeControl();
			InitializeEvent();
		}

		/// <summary>
		/// Khởi tạo giao diện.
		/// </summary>
		private void InitializeControl()
		{
			SuspendLayout();

			// Đổi hình ICON
			Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Waybill]);
			m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Waybill];

			m_tpgDetails.ImageIndex = ControlIconList.Waybill;
			m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
			// Moving the sharing page to index Count places it after all other tab pages.
			m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);

			// Đổi ngôn ngữ
			ChangeUILanguage();

			LoadLayout();

			ResumeLayout();

			PerformLayout();
		}

		/// <summary>
		/// Khởi tạo event.
		/// </summary>
		private void InitializeEvent()
		{
			m_chkTopMost.CheckedChanged += new System.EventHandler(m_chkTopMost_CheckedChanged);
		}

		#region [ Propert ]

		protected override IObjectDB<Waybill> ObjectDB
		{
			get { return ServerProvider.Server.WaybillDB; }
		}

		/// <summary>
		/// Tên của đối tượng.
		/// </summary>
		protected override string EntityName
		{
			get { return ItemName.Waybill; }
		}

		protected override ItemListConfig ItemListConfig
		{
			get { return ItemList.Waybill; }
		}

		#endregion

		#region [ Method ]

		protected override void SetDefaultFocus()
		{
			base.SetDefaultFocus();

			// The details control gets focus only when its tab is the one showing.
			if (Equals(m_tabMain.SelectedTabPage, m_tpgDetails))
			{
				ctrlMainDetails.SetDefaultFocus();
			}
		}

		protected override bool OnSaving()
		{
			/* Kiểm tra Waybill No. */
			if (string.IsNullOrEmpty(ViewModel.Entity.WaybillNumber.ToString()))
			{
				string content = LanguageService.GetString("Message.EmptyWaybillNo");
				string caption = LanguageService.ProductName;
				DialogResult result = PELDEBEXMessageBox.Show(this, content, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (result == DialogResult.No)
					return false;
			}

			/* Lưu lại danh sách những người đuợc chia sẻ của đối tượng. */
			var userIds = ctrlMainSharing.GetSharing();
			// The sharing control's current selection replaces the entity's SharedToUsers list on
			// every save that gets this far.
			ViewModel.Entity.SharedToUsers = userIds;

			return true;
		}

		/// <summary>
		/// Kiểm tra Form có đang ở trạng thái TopMost hay không.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
		{
			// The window's TopMost flag simply follows the check box state.
			if (m_chkTopMost.Checked)
				TopMost = true;
			else
			{
				TopMost = false;
			}
		}

		/// <summary>
		/// Đổi ngôn ngữ.
		/// </summary>
		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region [ Windows Form Designer generated code ]

		private void InitializeComponent()
		{
			this.ctrlMainSharing = new CtrlWaybillSharing();
			this.ctrlMainDetails = new CtrlWaybillDetails();
			((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
			this.m_tpgSharing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
			this.m_tabMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
			this.m_tpgDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tpgSharing
			// 
			this.m_tpgSharing.Controls.Add(this.ctrlMainSharing);
			// 
			// m_tabMain
			// 
			this.m_tabMain.Location = new System.Drawing.Point(12, 74);
			this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
			// 
			// m_lblTitle
			// 
			this.m_lblTitle.Size = new System.Drawing.Size(775, 13);
			// 
			// m_tpgDetails
			// 
			this.m_tpgDetails.Controls.Add(this.ctrlMainDetails);
			// 
			// ctrlMainSharing
			// 
			this.ctrlMainSharing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlMainSharing.Location = new System.Drawing.Point(0, 0);
			this.ctrlMainSharing.Name = "ctrlMainSharing";
			this.ctrlMainSharing.Size = new System.Drawing.Size(666, 462);
			this.ctrlMainSharing.TabIndex = 0;
			// 
			// ctrlMainDetails
			// 
			this.ctrlMainDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlMainDetails.Location = new System.Drawing.Point(0, 0);
			this.ctrlMainDetails.Name = "ctrlMainDetails";
			this.ctrlMainDetails.Size = new System.Drawing.Size(666, 462);
			this.ctrlMainDetails.TabIndex = 0;
			// 
			// FrmWaybill
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(694, 608);
			this.Name = "FrmWaybill";
			this.Text = "Waybill";
			((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
			this.m_tpgSharing.ResumeLayout(false);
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
