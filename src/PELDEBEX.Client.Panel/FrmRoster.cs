/*
 * Roster editor form. The designer step adds a members tab and docks the details, members and
 * sharing controls into their pages, and InitUIInfo sets icons, moves the sharing tab last and
 * opens on the members tab. Two overrides handle saving. OnSaving checks the name and copies the
 * sharing settings into the entity. OnSaved then sends the member changes collected by the members
 * control to the roster database on a background task, behind a cancellable progress window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraTab;

using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel.Properties;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

using Task = System.Threading.Tasks.Task;

namespace PELDEBEX.Client.Panel
{
	public class FrmRoster : FrmRosterBase
	{
		#region Component Designer generated code

		private IContainer components;

		private XtraTabPage m_tpgMembers;
		private CtrlRosterDetails m_ctrlRosterDetails;
		private CtrlRosterMember m_ctrlRosterMember;
		private CtrlRosterSharing m_ctrlSharing;

		public FrmRoster()
		{
			this.InitializeComponent();
			this.InitUIInfo();
			this.RegisterHandlers();
		}

		private void InitUIInfo()
		{
			this.SuspendLayout();
			this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Roster]);
			m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.Roster];
			m_tpgDetails.ImageIndex = ControlIconList.Details;
			m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
			m_tpgMembers.ImageIndex = ControlIconList.Roster;
			// Moving to index Count places the sharing tab after every other page.
			m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);
			m_tabMain.SelectedTabPage = m_tpgMembers;
			this.ChangeUILanguage();
			this.LoadLayout();
			this.ResumeLayout();
			this.PerformLayout(); 
		}
		private void RegisterHandlers()
		{
			m_chkTopMost.CheckedChanged += OnTopMostChange;
		}

		private void OnTopMostChange(object sender, EventArgs e)
		{
			TopMost = m_chkTopMost.Checked;
		}

		protected override IObjectDB<Roster> ObjectDB
		{
			get { return ServerProvider.Server.RosterDB; }
		}

		protected override string EntityName
		{
			get { return LanguageService.GetString(nameof(Resources.Roster)); }
		}

		protected override Config.ItemListConfig ItemListConfig
		{
			get { return Config.ItemList.Roster; }
		}

		protected override bool OnSaving()
		{
			// A blank or whitespace-only name asks the user to confirm; No returns false, while
			// Yes lets the save go on with the blank name.
			if(string.IsNullOrWhiteSpace(ViewModel.Entity.Name))
			{
				var message = LanguageService.GetString(Resources.EmptyNameSave, LanguageService.GetString(nameof(Resources.Roster)));
				var caption = LanguageService.ProductName;
				if (PELDEBEXMessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				{
					return false;
				}
			}

			// The sharing picked in the sharing control is written onto the entity so it goes with
			// the entity being saved.
			var sharing = m_ctrlSharing.GetSharing();
			ViewModel.Entity.SharedToUsers = sharing;

			return true;
		}

		/// <summary>
		/// Updates are sent first, then deletions; a failure or cancellation in the update phase
		/// returns before the deletion phase starts. Each phase clears its pending list in the
		/// members control only after it succeeds, so anything not sent stays pending.
		/// </summary>
		protected override async void OnSaved()
		{
			var updatedMembers = m_ctrlRosterMember.UpdatedRosterMembers;
			var deletedMembers = m_ctrlRosterMember.DeletedRosterMembers;

			if (updatedMembers.Count > 0)
			{
				// Create progress bar
				var cancellationTokenSource = new CancellationTokenSource();
				var cancelToken = cancellationTokenSource.Token;
				var progressForm = new FrmProgress(cancellationTokenSource, true);
				Common.CenterFormStartPosition(progressForm, Global.Global.FrmMain);

				// Register cancellation event
				cancelToken.Register(() => { progressForm.InvokeClose(); });

				// Show progress
				progressForm.Show();

				// Call to update Roster Members
				var updateTask = Task.Factory.StartNew(() => ServerProvider.Server.RosterDB.UpdateRosterMembers(updatedMembers, progressForm, cancelToken), cancelToken);
				// Because the token is passed to StartNew, a token cancelled before the task
				// starts makes the await throw; the catch then stays silent because the registered
				// callback already closed the progress window.
				try
				{
					await updateTask;
				}
				catch (Exception ex)
				{
					// A cancelled token has already closed the progress window.
					if (!cancelToken.IsCancellationRequested)
					{
						progressForm.InvokeClose();
						PELDEBEXMessageBox.Show(this, ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return;
				}
				// The task has finished by now, so Result returns the saved members without
				// blocking.
				var savedMembers = updateTask.Result;

				// Check cancellation
				if (cancelToken.IsCancellationRequested)
				{
					return;
				}

				// Refresh local Roster Members
				if (savedMembers != null)
				{
					// Each member returned by the server replaces the entity member with the same
					// Id, and returned ids with no match are skipped. For example, saved [B']
					// against members [A, B, C] replaces index 1 and leaves A and C.
					foreach (var acMember in savedMembers)
					{
						for (var i = 0; i < ViewModel.Entity.Members.Count; i++)
						{
							if (ViewModel.Entity.Members[i].Id == acMember.Id)
							{
								ViewModel.Entity.Members[i] = acMember;
								break;
							}
						}
					}
					// The pending update list is cleared before the saved copies are handed back
					// to the members control.
					m_ctrlRosterMember.ClearUpdatedRosterMembers();
					m_ctrlRosterMember.UpdateRosterMembers(savedMembers);
				}
			}

			if (deletedMembers.Count > 0)
			{
				// Create progress bar
				var cancellationTokenSource = new CancellationTokenSource();
				var cancelToken = cancellationTokenSource.Token;
				var progress = new FrmProgress(cancellationTokenSource, true);
				Common.CenterFormStartPosition(progress, Global.Global.FrmMain);

				// Register cancellation event
				cancelToken.Register(() => { progress.InvokeClose(); });

				// Show progress
				progress.Show();

				// Call to remove Roster Members
				try
				{
					await Task.Factory.StartNew(() => ServerProvider.Server.RosterDB.RemoveRosterMembers(deletedMembers, progress, cancelToken), cancelToken);
				}
				catch (Exception ex)
				{
					// A cancelled token has already closed the progress window.
					if (!cancelToken.IsCancellationRequested)
					{
						progress.InvokeClose();
						PELDEBEXMessageBox.Show(this, ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return;
				}

				// Check cancellation
				if (cancelToken.IsCancellationRequested)
				{
					return;
				}

				m_ctrlRosterMember.ClearDeletedRosterMembers();
			}
		}

		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();

			m_tpgMembers.Text = LanguageService.GetString(Resources.RosterMembers);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tab control, its details and sharing pages, the header image, the top-most check box
		/// and the view-model binding source come from the base form; this method creates the
		/// members page and the three controls and places them.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_tpgMembers = new XtraTabPage();
			this.m_ctrlRosterMember = new CtrlRosterMember();
			this.m_ctrlRosterDetails = new CtrlRosterDetails();
			this.m_ctrlSharing = new CtrlRosterSharing();
			((ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
			this.m_tpgSharing.SuspendLayout();
			((ISupportInitialize)(this.m_tabMain)).BeginInit();
			this.m_tabMain.SuspendLayout();
			((ISupportInitialize)(this.m_imgHeader)).BeginInit();
			this.m_tpgDetails.SuspendLayout();
			((ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			this.m_tpgMembers.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tpgSharing
			// 
			this.m_tpgSharing.Controls.Add(this.m_ctrlSharing);
			this.m_tpgSharing.Size = new System.Drawing.Size(666, 459);
			// 
			// m_tabMain
			// 
			this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tpgMembers});
			this.m_tabMain.Controls.SetChildIndex(this.m_tpgMembers, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
			// 
			// m_tpgDetails
			// 
			this.m_tpgDetails.Controls.Add(this.m_ctrlRosterDetails);
			this.m_tpgDetails.Size = new System.Drawing.Size(666, 459);
			// 
			// m_tpgMembers
			// 
			this.m_tpgMembers.Controls.Add(this.m_ctrlRosterMember);
			this.m_tpgMembers.Name = "m_tpgMembers";
			this.m_tpgMembers.Size = new System.Drawing.Size(666, 459);
			this.m_tpgMembers.Text = "Members";
			// 
			// m_ctrlMember
			// 
			this.m_ctrlRosterMember.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlRosterMember.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlRosterMember.Name = "m_ctrlMember";
			this.m_ctrlRosterMember.Size = new System.Drawing.Size(666, 459);
			this.m_ctrlRosterMember.TabIndex = 0;
			// 
			// m_ctrlRosterDetails
			// 
			this.m_ctrlRosterDetails.Dock = DockStyle.Fill;
			this.m_ctrlRosterDetails.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlRosterDetails.Name = "m_ctrlDetails";
			this.m_ctrlRosterDetails.Size = new System.Drawing.Size(666, 459);
			this.m_ctrlRosterDetails.TabIndex = 0;
			// 
			// m_ctrlSharing
			// 
			this.m_ctrlSharing.Dock = DockStyle.Fill;
			this.m_ctrlSharing.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlSharing.Name = "m_ctrlSharing";
			this.m_ctrlSharing.Size = new System.Drawing.Size(666, 459);
			this.m_ctrlSharing.TabIndex = 0;
			// 
			// FrmRoster
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(694, 608);
			this.Name = "FrmRoster";
			this.Text = "FrmRoster";
			((ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
			this.m_tpgSharing.ResumeLayout(false);
			((ISupportInitialize)(this.m_tabMain)).EndInit();
			this.m_tabMain.ResumeLayout(false);
			((ISupportInitialize)(this.m_imgHeader)).EndInit();
			this.m_tpgDetails.ResumeLayout(false);
			((ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			this.m_tpgMembers.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
