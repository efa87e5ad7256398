/*
 * Shows tasks in a read-only, multi-select grid, with a task detail module docked in the
 * splitter's second panel. The constructor applies designer settings. AdjustLayout then rebuilds
 * the filter submenu, toolbar and popup menu, restores the preview toggle and creates the detail
 * module. Moving grid focus sends the focused row's Id to that module while the preview toggle is
 * down. The completed filter reads and writes the Task entry of ItemList, and Initialize gives the
 * date browser its list of ranges.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
	[ Module("Task.Modules.ListPanel") ]
    public class CtrlTaskList : CtrlTaskBasePanel
	{
		// Module: holds reference to any module loaded in the Detail Panel area
		private PELDEBEX.Client.Framework.IModule _module;

		private System.ComponentModel.IContainer components = null;

		public CtrlTaskList()
		{
			// AdjustLayout clears and refills the menu links, so the links it adds, not those set
			// before it, are what the menus hold.
			InitializeComponent();
			AdjustLayout();
		}

		private void AdjustLayout()
		{
			// Layout stays suspended while links and the docked module are added. It is resumed
			// and performed once at the end.
			this.SuspendLayout();

			this.m_mnuFilter.LinksPersistInfo.Clear();
            // The filter submenu keeps a single entry, the show-completed toggle.
            this.m_mnuFilter.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(m_mnuShowCompleted));

			this.m_barMain.LinksPersistInfo.Clear();
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuLevel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuDateBrowser, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFilter));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuColumnChooser));
			// The true argument begins a new group, which puts a separator before Edit, New Item,
			// Show Preview and Search.
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit, true));
			// Assign is added only when the SharedList feature is licensed, here and in the popup.
			// Without it the other entries keep their order.
			if (Global.Global.IsEnabled(ServerCluster.License.ClientFeatureType.SharedList))
				this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssign));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuMarkCompleted));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCut));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDelete));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewItem, true));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowPreview, true));
			this.m_barMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSearch, true));


			// The right-click menu also offers Paste and Paste Item, but has no preview, search or
			// date controls.
			this.m_ppuMain.LinksPersistInfo.Clear();
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit));
			if (Global.Global.IsEnabled(ServerCluster.License.ClientFeatureType.SharedList))
				this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssign));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuMarkCompleted));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCut));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPaste));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteItem));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDelete));
			this.m_ppuMain.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewItem, true));

			// The toggle takes its saved state from the list config. ShowPreview is then called
			// with that state, so the first view matches the saved setting.
			this.m_mnuShowPreview.Down = ItemListConfig.ShowPreview;
			this.ShowPreview(this.m_mnuShowPreview.Down);

			// The TaskModule instance receives this panel and must be a UserControl, since the
			// cast throws otherwise. It then fills the splitter's second panel.
			this._module = ModuleInfoCollection.InstanceOf() [ "TaskModule" ].CreateModule(this);
			System.Windows.Forms.UserControl module = (System.Windows.Forms.UserControl) this._module;
			module.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_splMain.Panel2.Controls.Add(module);

			this.ChangeUILanguage();
			this.ResumeLayout();
			this.PerformLayout();
		}

		protected override bool ShowCompleted
		{
			get
			{
				// Backed by the Task entry of ItemList rather than a field of this panel.
				return ItemList.Task.ShowCompleted;
			}
			set
			{
				ItemList.Task.ShowCompleted = value;
			}
		}

		protected override void SaveFilterConfig()
		{
			// Saves through the ItemList instance, not through the Task entry alone.
			ItemList.InstanceOf().SaveConfig();
		}

		protected override ItemListConfig ItemListConfig
		{
			get
			{
				return ItemList.Task;
			}
		}

		protected override void OnFocusedRowChanged(TaskListView listView)
		{
			base.OnFocusedRowChanged(listView);

			// With preview off nothing is sent, so the module keeps its last item. A null row
			// sends Guid.Empty, and a null module skips the call.
			if (m_mnuShowPreview.Down)
				_module?.PerformAction("ShowSelectedMessage", this, new Client.Framework.Default.EventArgs.IdEventArgs(listView?.Id ?? Guid.Empty));
		}

		public override void Initialize()
		{
			base.Initialize();

            // Nine ranges are offered in this order: all dates, today, then last, this and next
            // week and month, then last year only.
            IList<DateRangeType> dateRangeTypeList = new List<DateRangeType>();
			dateRangeTypeList.Add(DateRangeType.AllDates);
			dateRangeTypeList.Add(DateRangeType.Today);

			dateRangeTypeList.Add(DateRangeType.LastWeek);
			dateRangeTypeList.Add(DateRangeType.ThisWeek);
			dateRangeTypeList.Add(DateRangeType.NextWeek);

			dateRangeTypeList.Add(DateRangeType.LastMonth);
			dateRangeTypeList.Add(DateRangeType.ThisMonth);
			dateRangeTypeList.Add(DateRangeType.NextMonth);

			dateRangeTypeList.Add(DateRangeType.LastYear);

			// The list goes to the date browser only after base.Initialize has run.
			this.m_modDateBrowser.PerformAction("AddDateRangeType", this, new Client.Framework.DateBrowser.EventArgs.DateLoadEventArgs(dateRangeTypeList));
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// components is released only on an explicit Dispose, never from a finalizer.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Wraps the property settings in paired BeginInit/EndInit calls so each control applies
		/// them together. The grid is read-only and multi-select, with alternating row colors and a
		/// footer.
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
			((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).BeginInit();
			this.SuspendLayout();
			// 
			// m_grdMain
			// 
			this.m_grdMain.Location = new System.Drawing.Point(0, 4);
			this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit,
            this.m_repProgress,
            this.m_repStatus,
            this.m_repPriority});
			this.m_grdMain.Size = new System.Drawing.Size(1164, 689);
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
			this.m_grvMain.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
			this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
			this.m_grvMain.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
			this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
			this.m_grvMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(109)))), ((int)(((byte)(189)))));
			this.m_grvMain.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
			this.m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
			this.m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
			this.m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
			this.m_grvMain.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(170)))), ((int)(((byte)(225)))));
			this.m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.m_grvMain.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
			this.m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
			this.m_grvMain.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
			this.m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
			this.m_grvMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
			this.m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
			this.m_grvMain.OptionsBehavior.Editable = false;
			this.m_grvMain.OptionsBehavior.ReadOnly = true;
			this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
			this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.m_grvMain.OptionsSelection.MultiSelect = true;
			this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
			this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
			this.m_grvMain.OptionsView.ShowFooter = true;
			this.m_grvMain.OptionsView.ShowGroupPanel = false;
			this.m_grvMain.OptionsView.ShowIndicator = false;
			this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// m_splMain
			// 
			this.m_splMain.Location = new System.Drawing.Point(0, 31);
			this.m_splMain.Size = new System.Drawing.Size(1164, 693);
			// 
			// CtrlTaskList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtrlTaskList";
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
			((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
