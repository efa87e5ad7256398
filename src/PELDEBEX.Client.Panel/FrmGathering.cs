/*
 * Edits a gathering entity through the generic editor base, adding a roster tab that hosts the
 * attendee control and a sharing tab whose selection is copied onto the entity before saving.
 * OnSaving can stop the save when the name is empty. OnSaved sends changed attendees to the server
 * on a background task, shows a cancellable progress window, and merges the returned attendees
 * back by Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Panel
{
	public class FrmGathering : FrmGatheringBase
	{
		private IContainer components;
		private DevExpress.XtraTab.XtraTabPage m_tpgRoster;
		private CtrlGatheringDetails m_ctrlDetails;
		private CtrlGatheringSharing m_ctrlSharing;
		private CtrlGatheringAttendee m_ctrlAttendee;
		
		/// <summary>
		/// InitializeComponent must run first, because InitializeUI uses m_tpgRoster and the child
		/// controls that it creates.
		/// </summary>
		public FrmGathering()
		{
			this.InitializeComponent();
			this.InitializeUI();
			this.InitializeEvent();
		}
		
		private void InitializeUI()
		{
			this.SuspendLayout();
			this.Icon = PELDEBEX.Client.Icon.ControlIconList.ToIcon(PELDEBEX.Client.Icon.ControlIconList.ImageList.Images[PELDEBEX.Client.Icon.ControlIconList.Gathering]);
			m_imgHeader.Image = PELDEBEX.Client.Icon.Control32IconList.ImageList.Images[PELDEBEX.Client.Icon.Control32IconList.Gathering];
			m_tpgDetails.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Details;
			m_tpgSharing.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.CategorySharing;
			m_tpgRoster.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Roster;
			// Moves the sharing tab to the last position, after the roster tab that
			// InitializeComponent added.
			m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);
			// Selects the roster tab, replacing the designer's selection of the details tab.
			m_tabMain.SelectedTabPage = m_tpgRoster;
			base.ChangeUILanguage();
			LoadLayout();
			this.ResumeLayout();
			this.PerformLayout();
		}
		
		private void InitializeEvent()
		{
			m_chkTopMost.CheckedChanged += OnTopMost;
		}
		
		private void OnTopMost(object o, EventArgs e)
		{
			this.TopMost = m_chkTopMost.Checked;
		}
		
		protected override PELDEBEX.Client.Access.Proxy.IObjectDB<PELDEBEX.ServerCluster.Module.Gathering> ObjectDB
		{
			get { return PELDEBEX.Client.Access.Proxy.ServerProvider.Server.GatheringDB; }
		}

		protected override string EntityName
		{
			get { return PELDEBEX.Client.Language.LanguageService.GetString(PELDEBEX.Client.Language.LanguageModule.Gathering); }
		}

		protected override PELDEBEX.Client.Config.ItemListConfig ItemListConfig
		{
			get { return PELDEBEX.Client.Config.ItemList.Gathering; }
		}

		/// <summary>
		/// Returns false only when the name is empty and the user answers No. Answering Yes lets an
		/// unnamed gathering be saved.
		/// </summary>
		protected override bool OnSaving()
		{
			if (string.IsNullOrEmpty(ViewModel.Entity.Name))
			{
				var message = PELDEBEX.Client.Language.LanguageService.GetString(PELDEBEX.Client.Language.StringRes.NameYToSetToZ, PELDEBEX.Client.Language.LanguageService.GetString(PELDEBEX.Client.Language.LanguageModule.Gathering));
				var caption = PELDEBEX.Client.Language.LanguageService.ProductName;
				if (PELDEBEX.Library.FormLibrary.PELDEBEXMessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					return false;
			}
			var list = m_ctrlSharing.GetSharing();
			ViewModel.Entity.SharedToUsers = list;
			return true;
		}

		protected override async void OnSaved()
		{
			var attendees = m_ctrlAttendee.UpdatedAttendees;
			// With no changed attendees, no progress window opens and the server is not called.
			if (attendees.Count <= 0)
				return;

			var cancelSource = new System.Threading.CancellationTokenSource();
			var cancelToken = cancelSource.Token;
			var frmProgress = new PELDEBEX.Library.FormLibrary.FrmProgress(cancelSource, true);
			PELDEBEX.Library.FormLibrary.Common.CenterFormStartPosition(frmProgress, PELDEBEX.Client.Global.Global.FrmMain);
			// Cancelling through the progress window's token source also closes that window.
			cancelToken.Register(() => frmProgress.InvokeClose());
			frmProgress.Show();

			// Passing the token to StartNew means a cancellation before the task starts makes the
			// await throw OperationCanceledException. UpdateAttendees also receives the progress
			// form and the token.
			var task = System.Threading.Tasks.Task.Factory.StartNew<IList<PELDEBEX.ServerCluster.Module.GatheringAttendee>>(() => PELDEBEX.Client.Access.Proxy.ServerProvider.Server.GatheringDB.UpdateAttendees(attendees, frmProgress, cancelToken), cancelToken);
			IList<PELDEBEX.ServerCluster.Module.GatheringAttendee> updatedAttendees;
			try
			{
				updatedAttendees = await task;
			}
			catch (OperationCanceledException)
			{
				// No close call is needed here, because the registered token callback already
				// closes the progress window.
				return;
			}
			catch (Exception ex)
			{
				frmProgress.InvokeClose();
				PELDEBEX.Library.FormLibrary.PELDEBEXMessageBox.Show(PELDEBEX.Client.Global.Global.FrmMain, ex.Message, PELDEBEX.Client.Language.LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// If cancellation came after the server call returned, the results are discarded and
			// the modified entries are kept.
			if (cancelToken.IsCancellationRequested)
				return;

			if (updatedAttendees != null)
			{
				// Each returned attendee replaces the entity attendee with the same Id, for
				// example a returned Id 7 overwrites the entry whose Id is 7. Returned attendees
				// with no matching Id are ignored.
				foreach (var attendee in updatedAttendees)
				{
					for (int i = 0; i < ViewModel.Entity.Attendees.Count; i++)
					{
						if (ViewModel.Entity.Attendees[i].Id == attendee.Id)
						{
							ViewModel.Entity.Attendees[i] = attendee;
							break;
						}
					}
				}
				// Runs only after a successful merge, so failed or cancelled updates keep their
				// modified entries.
				m_ctrlAttendee.ClearModifiedDictionary();
			}
		}

		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();
			
			// The roster tab is added by this form, so its title is set here after the base
			// refresh.
			m_tpgRoster.Text = PELDEBEX.Client.Language.LanguageService.GetString(PELDEBEX.Client.Language.LabelRes.Roster);
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_tpgRoster = new DevExpress.XtraTab.XtraTabPage();
			this.m_ctrlDetails = new CtrlGatheringDetails();
			this.m_ctrlSharing = new CtrlGatheringSharing();
			this.m_ctrlAttendee = new CtrlGatheringAttendee();
			((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
			this.m_tpgSharing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).BeginInit();
			this.m_tabMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
			this.m_tpgDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			this.m_tpgRoster.SuspendLayout();
			this.SuspendLayout();
			this.m_tpgSharing.Controls.Add(this.m_ctrlSharing);
			this.m_tpgSharing.Size = new System.Drawing.Size(666, 459);
			this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
			this.m_tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]{this.m_tpgRoster});
			m_tabMain.Controls.SetChildIndex(this.m_tpgRoster, 0);
			m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
			m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
			this.m_tpgDetails.Controls.Add(this.m_ctrlDetails);
			this.m_tpgDetails.Size = new System.Drawing.Size(666, 459);
			this.m_tpgRoster.Controls.Add(this.m_ctrlAttendee);
			this.m_tpgRoster.Name = "m_tpgRoster";
			this.m_tpgRoster.Size = new System.Drawing.Size(666, 459);
			this.m_tpgRoster.Text = "Roster";
			this.m_ctrlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlDetails.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlDetails.Name = "m_tpgDetails";
			this.m_ctrlDetails.Size = new System.Drawing.Size(666, 459);
			this.m_ctrlDetails.TabIndex = 0;
			this.m_ctrlSharing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlSharing.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlSharing.Name = "m_tpgSharing";
			this.m_ctrlSharing.Size = new System.Drawing.Size(666, 459);
			this.m_ctrlSharing.TabIndex = 0;
			this.m_ctrlAttendee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlAttendee.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlAttendee.Name = "m_tpgRoster";
			this.m_ctrlAttendee.Size = new System.Drawing.Size(666, 459);
			this.m_ctrlAttendee.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(694, 608);
			this.Name = "FrmGathering";
			this.Text = "FrmGathering";
			((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
			this.m_tpgSharing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_tabMain)).EndInit();
			this.m_tabMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
			this.m_tpgDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			this.m_tpgRoster.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	
	/// <summary>
	/// Binds FrmEditor to the gathering view model and entity types and adds no members of its own.
	/// </summary>
	public class FrmGatheringBase : FrmEditor<PELDEBEX.ServerCluster.Module.GatheringViewModel, PELDEBEX.ServerCluster.Module.Gathering>
	{
		public FrmGatheringBase()
		{
		}
	}
}
