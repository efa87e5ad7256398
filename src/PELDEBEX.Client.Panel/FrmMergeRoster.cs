/*
 * A dialog for merging rosters: LoadMergeRoster numbers the supplied roster views by priority and
 * shows them in a grid, where a combo in the priority column lets each row be reassigned. Pressing
 * OK, or Enter in the name box, checks the new name. It then runs the server merge on a background
 * task behind a cancellable progress window. A returned roster triggers an action carrying its id,
 * and the form closes. LoadMergeRoster must run before OK, because the merge reads the stored
 * arguments.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

using Task = System.Threading.Tasks.Task;
using Action = System.Action;
using Keys = System.Windows.Forms.Keys;

namespace PELDEBEX.Client.Panel
{
	public   class FrmMergeRoster: global::DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Set by LoadMergeRoster; MergeRoster passes its RosterListViews, with any priorities the
		/// user edited in the grid, to the server.
		/// </summary>
		private MergeRosterArgs mergeArgs;
		private global::System.ComponentModel.IContainer components;
		private global::DevExpress.XtraEditors.SimpleButton btnOK;
		private global::DevExpress.XtraEditors.SimpleButton btnCancel;
		private global::DevExpress.XtraGrid.GridControl grdHouses;
		private global::DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
		private global::DevExpress.XtraGrid.Columns.GridColumn colName;
		private global::DevExpress.XtraGrid.Columns.GridColumn colPriority;
		private global::DevExpress.XtraEditors.Repository.RepositoryItemComboBox repItemBtnPriority;
		private global::DevExpress.XtraEditors.LabelControl label1;
		private global::DevExpress.XtraEditors.TextEdit edtName;
		private global::DevExpress.XtraGrid.Columns.GridColumn colImage;
		private global::DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit supportPicEdit;

		private IClientImpl Server
		{
			get { return ServerProvider.Server; }
		}


		public FrmMergeRoster()
		{
			InitializeComponent();

			InitializeControls();
			RegisterEvents();

			ApplyLanguage();
		}

		
		private void InitializeControls()
		{


			m_gridView.OptionsLayout.StoreDataSettings = false;

			colImage.Image = ControlIconList.ImageList.Images[ControlIconList.Roster];

		}

		private void RegisterEvents()
		{


			LanguageService.LanguageChanged += LanguageService_LanguageChanged;


			btnOK.Click += BtnOK_Click;

			btnCancel.Click += BtnCancel_Click;

		}

		/// <summary>
		/// Priorities are assigned 1..n in list order, and the combo holds exactly those numbers,
		/// so three views get 1, 2, 3 and may only pick among them. Clearing first keeps a reload
		/// from duplicating items.
		/// </summary>
		public void LoadMergeRoster(MergeRosterArgs args)
		{

			repItemBtnPriority.Items.Clear();
			mergeArgs = args;
			int priority = 0;
			foreach (RosterListView rosterListView in args.RosterListViews)
			{
				priority++;
				rosterListView.Priority = priority;
				repItemBtnPriority.Items.Add(priority);
			}
			// The grid binds to the same objects, so priority edits in the grid write back into
			// mergeArgs.
			grdHouses.DataSource = args.RosterListViews;

		}

		/// <summary>
		/// Every failure of the awaited merge is caught inside, so exceptions do not escape this
		/// async void method.
		/// </summary>
		private async void MergeRoster()
		{
			string oldRosterName = edtName.Text;
			// A name that is empty or only whitespace shows a warning and leaves the dialog open.
			if (oldRosterName?.Trim() == string.Empty)
			{
				PELDEBEXMessageBox.Show(this, LanguageService.GetString(1414, LanguageService.GetString(1322)), LanguageService.GetString(595), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}
			CancellationTokenSource cancellation = new CancellationTokenSource();
			CancellationToken ct = cancellation.Token;
			FrmProgress frmProgress = new FrmProgress(cancellation, true);
			Common.CenterFormStartPosition(frmProgress, Global.Global.FrmMain);
			// Cancelling from the progress window closes it at once, even while the merge is still
			// running.
			ct.Register(delegate
			{
				frmProgress.InvokeClose();
			});
			frmProgress.Show();
			// The token goes both to StartNew, so the task does not start if it is already
			// cancelled, and to Merge, so a running merge can stop. The progress form is passed to
			// Merge as well.
			Task<global::PELDEBEX.ServerCluster.Module.Roster> mergeTask = Task.Factory.StartNew(() => Server.RosterDB.Merge(oldRosterName, mergeArgs.RosterListViews, frmProgress, ct), ct);
			// Awaiting resumes on the UI thread, so the Close and PerformAction calls below run
			// there. A cancellation or a failed merge makes this await throw; the exception is
			// handled here and the progress window is closed.
			global::PELDEBEX.ServerCluster.Module.Roster newRoster;
			try
			{
				newRoster = await mergeTask;
			}
			catch (OperationCanceledException)
			{
				frmProgress.InvokeClose();
				return;
			}
			catch (Exception ex)
			{
				frmProgress.InvokeClose();
				PELDEBEXMessageBox.Show(this, ex.Message, LanguageService.GetString(595), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The action runs only for a non-null result; the dialog closes either way.
			if (newRoster != null)
			{
				Actions.PerformAction("Roster", 32823, this, new IdEventArgs(newRoster.Id));
			}
			Close();
		}

		private void BtnOK_Click(object sender, global::System.EventArgs e)
		{

			MergeRoster();

		}

		private void BtnCancel_Click(object sender, global::System.EventArgs e)
		{

			
			Close();
		}

		
		/// <summary>
		/// The event may arrive off the UI thread, so BeginInvoke queues ApplyLanguage onto the
		/// form's thread.
		/// </summary>
		private void LanguageService_LanguageChanged(object sender, string language)
		{
			
			if(base.InvokeRequired)
			{
				base.BeginInvoke(new Action(ApplyLanguage));
				return;
			}
			ApplyLanguage();
		}

		private void ApplyLanguage()
		{


			this.Text = LanguageService.GetString(9236);
			label1.Text = LanguageService.GetString(9298);

		}

		
		private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{


			// The Icon column is unbound, so every row is given the same roster image here.
			if(e.Column == colImage && e.IsGetData)
			{
				e.Value = ControlIconList.ImageList.Images[ControlIconList.Roster];
			}
		}

		private void FrmMergeRoster_Shown(object sender, global::System.EventArgs e)
		{

			edtName.Focus();

		}

		private void EdtName_KeyDown(object sender, KeyEventArgs e)
		{

			// Enter in the name box behaves like clicking OK.
			if(e.KeyCode == Keys.Return)
			{
				BtnOK_Click(this, global::System.EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{

			

			if(disposing)
			{
				// Removes the handler added in RegisterEvents, so language changes no longer call
				// into a disposed form.
				LanguageService.LanguageChanged -= new LanguageChangedDlg(LanguageService_LanguageChanged);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Binds the Name and Priority columns to the fields of those names, makes the name column
		/// read-only, and fixes the icon column's width.
		/// </summary>
		private void InitializeComponent()
		{


			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FrmMergeRoster));
			btnOK = new global::DevExpress.XtraEditors.SimpleButton();
			btnCancel = new global::DevExpress.XtraEditors.SimpleButton();
			grdHouses = new global::DevExpress.XtraGrid.GridControl();
			m_gridView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
			colImage = new global::DevExpress.XtraGrid.Columns.GridColumn();
			supportPicEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			colName = new global::DevExpress.XtraGrid.Columns.GridColumn();
			colPriority = new global::DevExpress.XtraGrid.Columns.GridColumn();
			repItemBtnPriority = new global::DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			label1 = new global::DevExpress.XtraEditors.LabelControl();
			edtName = new global::DevExpress.XtraEditors.TextEdit();
			((global::System.ComponentModel.ISupportInitialize)grdHouses).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)supportPicEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)repItemBtnPriority).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)edtName.Properties).BeginInit();
			base.SuspendLayout();
			btnOK.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right);
			btnOK.Location = new global::System.Drawing.Point(113, 400);
			btnOK.Name = "btnOK";
			btnOK.Size = new global::System.Drawing.Size(75, 23);
			btnOK.TabIndex = 7;
			btnOK.Text = "确定";
			btnCancel.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right);
			btnCancel.Location = new global::System.Drawing.Point(194, 400);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new global::System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "取消";
			grdHouses.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
			grdHouses.Location = new global::System.Drawing.Point(1, 30);
			grdHouses.MainView = m_gridView;
			grdHouses.Name = "grdHouses";
			grdHouses.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[2]
			{
				repItemBtnPriority,
				supportPicEdit
			});
			grdHouses.Size = new global::System.Drawing.Size(279, 360);
			grdHouses.TabIndex = 10;
			grdHouses.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				m_gridView
			});
			m_gridView.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[3]
			{
				colImage,
				colName,
				colPriority
			});
			m_gridView.GridControl = grdHouses;
			m_gridView.Name = "m_gridView";
			m_gridView.OptionsMenu.EnableColumnMenu = false;
			m_gridView.OptionsView.ShowGroupPanel = false;
			m_gridView.OptionsView.ShowIndicator = false;
			m_gridView.CustomUnboundColumnData += GridView_CustomUnboundColumnData;
			colImage.ColumnEdit = supportPicEdit;
			colImage.FieldName = "Icon";
			colImage.Name = "Icon";
			colImage.OptionsColumn.AllowEdit = false;
			colImage.OptionsColumn.AllowGroup = global::DevExpress.Utils.DefaultBoolean.False;
			colImage.OptionsColumn.AllowMerge = global::DevExpress.Utils.DefaultBoolean.False;
			colImage.OptionsColumn.AllowMove = false;
			colImage.OptionsColumn.AllowSize = false;
			colImage.OptionsColumn.AllowSort = global::DevExpress.Utils.DefaultBoolean.False;
			colImage.OptionsColumn.FixedWidth = true;
			colImage.OptionsColumn.ShowCaption = false;
			colImage.OptionsFilter.AllowAutoFilter = false;
			colImage.OptionsFilter.AllowFilter = false;
			colImage.UnboundType = global::DevExpress.Data.UnboundColumnType.Object;
			colImage.Visible = true;
			colImage.VisibleIndex = 0;
			colImage.Width = 26;
			supportPicEdit.Name = "SupportPicEdit";
			colName.Caption = "名称";
			colName.FieldName = "Name";
			colName.Name = "UserName";
			colName.OptionsColumn.AllowEdit = false;
			colName.OptionsColumn.ReadOnly = true;
			colName.OptionsFilter.AllowFilter = false;
			colName.Visible = true;
			colName.VisibleIndex = 1;
			colName.Width = 254;
			colPriority.AppearanceCell.Options.UseTextOptions = true;
			colPriority.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			colPriority.Caption = "优先级";
			colPriority.ColumnEdit = repItemBtnPriority;
			colPriority.FieldName = "Priority";
			colPriority.Name = "Priority";
			colPriority.OptionsColumn.AllowSize = false;
			colPriority.OptionsFilter.AllowFilter = false;
			colPriority.Visible = true;
			colPriority.VisibleIndex = 2;
			colPriority.Width = 61;
			repItemBtnPriority.AutoHeight = false;
			repItemBtnPriority.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			repItemBtnPriority.Name = "RepItemBtnPriority";
			repItemBtnPriority.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			label1.Location = new global::System.Drawing.Point(5, 8);
			label1.Name = "label1";
			label1.Size = new global::System.Drawing.Size(85, 13);
			label1.TabIndex = 11;
			label1.Text = "新考勤组名称：";
			edtName.Location = new global::System.Drawing.Point(96, 5);
			edtName.Name = "edtName";
			edtName.Size = new global::System.Drawing.Size(136, 20);
			edtName.TabIndex = 0;
			edtName.KeyDown += EdtName_KeyDown;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(281, 435);
			base.Controls.Add(edtName);
			base.Controls.Add(label1);
			base.Controls.Add(grdHouses);
            base.Controls.Add(btnOK);
            base.Controls.Add(btnCancel);
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "FrmMergeRoster";
			Text = "合并考勤组";
			base.Shown += FrmMergeRoster_Shown;
			((global::System.ComponentModel.ISupportInitialize)grdHouses).EndInit();
			((global::System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
			((global::System.ComponentModel.ISupportInitialize)supportPicEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)repItemBtnPriority).EndInit();
			((global::System.ComponentModel.ISupportInitialize)edtName.Properties).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
    }
}
