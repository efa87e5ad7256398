/*
 * Lists tasks a page at a time from the server's task database, limited to the date browser's
 * range. Four filter flags live in the shared TaskFilter instance. The grid layout is loaded under
 * the key CtrlTaskLog when the panel is built and saved under that key on disposal. The menus add
 * created-by-me, shared-to-me and assigned-to-me filters and a Find command, and drop the preview
 * toggle and plain Paste. Loading starts on the Load event, and each focus change sends the row's
 * Id to the task preview panel.
 */
using System;
using System.ComponentModel;

using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
	[ Module("Task.Modules.LogPanel") ]
    public class CtrlTaskLog : CtrlTaskBasePanel
	{
		///// <summary>
		///// Holds reference for Task Filters
		///// </summary>
		private readonly TaskFilter _filter = TaskFilter.InstanceOf();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The filter is set by its field initializer, before the base constructor reads the filter
		/// properties.
		/// </summary>
		public CtrlTaskLog()
		{
			// Runs designer settings, then layout and menus, then hooks Load. No data is fetched
			// during construction.
			InitializeComponent();
			InitializeLayout();
			InitializeLogic();
		}

		private void InitializeLayout()
		{
			this.SuspendLayout();

			// The key must match the one SaveLayout uses in Dispose, or saved changes are never
			// found.
			this.LoadLayout("CtrlTaskLog");

			this.m_mnuFilter.LinksPersistInfo.Clear();
			// The three ownership filters come before show-completed, and each maps to a
			// TaskFilter-backed property below.
			this.m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCreatedByMe));
			this.m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSharedToMe));
			this.m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssignedToMe));
			this.m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowCompleted));

			this.m_barMain.LinksPersistInfo.Clear();
            // There is no level menu or preview button here, so the date browser leads the
            // toolbar.
            this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuDateBrowser, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFilter));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuColumnChooser));
			// True begins a group, putting a separator before Edit, New Item and Search.
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit, true));
			if (Global.Global.IsEnabled(ServerCluster.License.ClientFeatureType.SharedList))
				this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssign));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuMarkCompleted));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFind));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDelete));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewItem, true));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSearch, true));


			// The popup offers Paste Item but no Cut or plain Paste, and it keeps Find.
			this.m_ppuMain.LinksPersistInfo.Clear();
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit));
			if (Global.Global.IsEnabled(ServerCluster.License.ClientFeatureType.SharedList))
				this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssign));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuMarkCompleted));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteItem));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFind));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDelete));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewItem, true));

			this.ChangeUILanguage();
			this.ResumeLayout();
			this.PerformLayout();
		}

		private void InitializeLogic()
		{
			// StartLoading runs when the control loads rather than during construction.
			this.Load += On_Load;
		}

		/// <summary>
		/// Reports true to the base panel for every instance.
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
				// All four flags read and write the shared TaskFilter, and SaveFilterConfig
				// persists them through that same instance.
				return _filter.CreatedByMe;
			}
			set
			{
				_filter.CreatedByMe = value;
			}
		}


		protected override bool AssignedToMe
		{
			get
			{
				return _filter.AssignedToMe;
			}
			set
			{
				_filter.AssignedToMe = value;
			}
		}

		protected override bool SharedWithMe
		{
			get
			{
				return _filter.SharedWithMe;
			}
			set
			{
				_filter.SharedWithMe = value;
			}
		}

		protected override bool ShowCompleted
		{
			get
			{
				return _filter.ShowCompleted;
			}
			set
			{
				_filter.ShowCompleted = value;
			}
		}

		protected override void SaveFilterConfig()
		{
			_filter.SaveConfig();
		}

		protected override ItemListConfig ItemListConfig
		{
			get
			{
				// Column settings still come from ItemList.Task, the same entry the list panel
				// uses.
				return ItemList.Task;
			}
		}

		protected override void OnFocusedRowChanged(TaskListView listView)
		{
			base.OnFocusedRowChanged(listView);

			// No preview toggle is checked here. Every focus change is routed by name to the view
			// panel's TaskPreview module, with Guid.Empty when no row is focused.
			Actions.PerformAction("Module.Task.Modules.ViewPanel", "TaskPreview", "ShowSelectedMessage", this, new Client.Framework.Default.EventArgs.IdEventArgs(listView?.Id ?? Guid.Empty));
		}

		public override void Initialize()
		{
			base.Initialize();

			// These are the same nine ranges the list panel offers, sent to the date browser after
			// base initialization.
			System.Collections.Generic.IList<DateRangeType> dateRangeTypeList = new System.Collections.Generic.List<DateRangeType>();
			dateRangeTypeList.Add(DateRangeType.AllDates);
			dateRangeTypeList.Add(DateRangeType.Today);

			dateRangeTypeList.Add(DateRangeType.LastWeek);
			dateRangeTypeList.Add(DateRangeType.ThisWeek);
			dateRangeTypeList.Add(DateRangeType.NextWeek);

			dateRangeTypeList.Add(DateRangeType.LastMonth);
			dateRangeTypeList.Add(DateRangeType.ThisMonth);
			dateRangeTypeList.Add(DateRangeType.NextMonth);

			dateRangeTypeList.Add(DateRangeType.LastYear);

			this.m_modDateBrowser.PerformAction("AddDateRangeType", this, new Client.Framework.DateBrowser.EventArgs.DateLoadEventArgs(dateRangeTypeList));
		}

		protected override ListResponse<TaskListView> LoadAll(int pageNumber)
		{
			// Fetches one page of list views from DateFrom to DateTo. pageNumber passes through
			// unchanged, and the filter flags are not part of this call.
			return ServerProvider.Server.TaskDB.LoadAllListView(this.DateFrom, this.DateTo, pageNumber);
		}

		private void On_Load(object sender, EventArgs e)
		{
			this.StartLoading();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Layout is saved only on explicit disposal and before base.Dispose runs, so the
				// controls are still in place when it is read.
				this.SaveLayout("CtrlTaskLog");

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Uses the same paired BeginInit/EndInit setup as the list panel, but the grid keeps
		/// default row colors and there is no top panel.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.m_repProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repPriority)).BeginInit();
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
			// m_grdMain
			// 
			this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit,
            this.m_repProgress,
            this.m_repStatus,
            this.m_repPriority});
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
			// CtrlTaskLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtrlTaskLog";
			((System.ComponentModel.ISupportInitialize)(this.m_repProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repPriority)).EndInit();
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
	}
}
