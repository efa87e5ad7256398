/*
 * Shows a waybill's tracking entries in an editable grid and fills the status choices from the
 * view model. The grid gets its data through a second binding source whose data member is the
 * entity's Trackings list, so the rows follow whatever entity the inherited binding source holds.
 * The status column's field name matches no property, so its cell values come from an unbound-data
 * handler that reads each tracking row's Status. Bind refills the status combo before handing the
 * view model to the base class.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Panel;

namespace PELDEBEX.Client.Panel
{
	public class CtrlWaybillTracking : PELDEBEX.Client.Panel.CtrlWaybillTrackingBase
	{
		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraGrid.GridControl m_gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colIcon;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repIcon;
		private DevExpress.XtraGrid.Columns.GridColumn m_colWaybillStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_repWaybillStatus;
		private DevExpress.XtraGrid.Columns.GridColumn m_colLocation;
		private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit m_repPopup;
		private DevExpress.XtraGrid.Columns.GridColumn m_colWaybillDate;
		private DevExpress.XtraGrid.Columns.GridColumn m_colButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_repButton;
		private DevExpress.XtraGrid.Columns.GridColumn m_colDescription;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_repDate;
		private System.Windows.Forms.BindingSource m_bdsGrid;

		/// <summary>
		/// Order matters: the designer call creates the grid and columns that the later steps
		/// configure, bind and subscribe to.
		/// </summary>
		public CtrlWaybillTracking()
		{
			InitializeComponent();
			InitializeControl();
			InitializeData();
			InitializeEvent();
		}

		private void InitializeEvent()
		{
			m_gridView.CustomUnboundColumnData += Gridview_CustomUnboundColumnData;
		}

		public void InitializeControl()
		{
			SuspendLayout();

			// Keeps saved grid layouts from carrying data settings such as sorting and filtering.
			m_gridView.OptionsLayout.StoreDataSettings = false;

			ChangeUILanguage();

			ResumeLayout();

			PerformLayout();
		}

		/// <summary>
		/// Khởi tạo data.
		/// </summary>
		private void InitializeData()
		{
			/* Bind dữ liệu. */
			m_bdsGrid.DataSource = m_bdsEntity;
			// Each grid row is one item of the bound entity's Trackings collection.
			m_bdsGrid.DataMember = nameof(Waybill.Trackings);
			m_gridControl.DataSource = m_bdsGrid;

			// Ngày thực hiện
			m_colWaybillDate.FieldName = nameof(WaybillTracking.TrackingTime);
			// Địa điểm
			m_colLocation.FieldName = nameof(WaybillTracking.Location);
			// Trạng thái.
			m_colWaybillStatus.FieldName = nameof(m_colWaybillStatus);
		}

		/// <summary>
		/// Bind dữ liệu.
		/// </summary>
		/// <param name="viewModel"></param>
		public override void Bind(WaybillViewModel viewModel)
		{
			// Trạng thái
			m_repWaybillStatus.Items.Clear();
			// Items are cleared first so repeated binds do not stack duplicate entries; statuses
			// are then added in the list's order, with OrderIndex passed as the item's third
			// argument.
			foreach (WaybillStatus status in viewModel.WaybillStatuses)
			{
				ImageComboBoxItem item = new ImageComboBoxItem(status.Name, status, status.OrderIndex);
				m_repWaybillStatus.Items.Add(item);
			}

			base.Bind(viewModel);
		}

		private void Gridview_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// Only the status column is served here, and only when the grid reads a value; values
			// written from the grid are not handled, and rows that are not WaybillTracking are
			// left without a value.
			if (!Equals(e.Column, m_colWaybillStatus))
				return;

			if (!e.IsGetData)
				return;

			WaybillTracking record = e.Row as WaybillTracking;
			if (record == null)
				return;

			e.Value = record.Status;
		}

		#region [ Method ]

		/// <summary>
		/// Thay đổi ngôn ngữ.
		/// </summary>
		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();

			m_colWaybillStatus.Caption = LanguageService.GetString("Waybill_Details.Label.WaybillStatus");
			m_colLocation.Caption = LanguageService.GetString("Waybill_Details.LabelTrackingLocation");
			m_colWaybillDate.Caption = LanguageService.GetString("Waybill_Details.LabelTrackingDate");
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

		#region [ Component Designer generated code ]

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_gridControl = new DevExpress.XtraGrid.GridControl();
			this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repIcon = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.m_colWaybillStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repWaybillStatus = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colWaybillDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_colButton = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.m_colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repPopup = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.m_bdsGrid = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repWaybillStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repDate.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repPopup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gridControl
			// 
			this.m_gridControl.AllowDrop = true;
			this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gridControl.Location = new System.Drawing.Point(0, 0);
			this.m_gridControl.MainView = this.m_gridView;
			this.m_gridControl.Name = "m_gridControl";
			this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.m_repIcon,
			this.m_repWaybillStatus,
			this.m_repButton,
			this.m_repPopup,
			this.m_repDate});
			this.m_gridControl.Size = new System.Drawing.Size(596, 558);
			this.m_gridControl.TabIndex = 8;
			this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.m_gridView});
			// 
			// m_gridView
			// 
			this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.m_colIcon,
			this.m_colWaybillStatus,
			this.m_colLocation,
			this.m_colWaybillDate,
			this.m_colButton,
			this.m_colDescription});
			this.m_gridView.GridControl = this.m_gridControl;
			this.m_gridView.Name = "m_gridView";
			this.m_gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.m_gridView.OptionsCustomization.AllowFilter = false;
			this.m_gridView.OptionsMenu.EnableColumnMenu = false;
			this.m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.m_gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.m_gridView.OptionsView.ShowFooter = true;
			this.m_gridView.OptionsView.ShowGroupPanel = false;
			this.m_gridView.OptionsView.ShowIndicator = false;
			// 
			// m_colIcon
			// 
			this.m_colIcon.Caption = "Icon";
			this.m_colIcon.ColumnEdit = this.m_repIcon;
			this.m_colIcon.FieldName = "m_colIcon";
			this.m_colIcon.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.m_colIcon.Name = "m_colIcon";
			this.m_colIcon.OptionsColumn.AllowEdit = false;
			this.m_colIcon.OptionsColumn.AllowFocus = false;
			this.m_colIcon.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.m_colIcon.OptionsColumn.AllowIncrementalSearch = false;
			this.m_colIcon.OptionsColumn.AllowMove = false;
			this.m_colIcon.OptionsColumn.AllowShowHide = false;
			this.m_colIcon.OptionsColumn.AllowSize = false;
			this.m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.m_colIcon.OptionsColumn.FixedWidth = true;
			this.m_colIcon.OptionsColumn.ReadOnly = true;
			this.m_colIcon.OptionsColumn.ShowCaption = false;
			this.m_colIcon.OptionsFilter.AllowFilter = false;
			this.m_colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.m_colIcon.Width = 25;
			// 
			// m_repIcon
			// 
			this.m_repIcon.Name = "m_repIcon";
			this.m_repIcon.ZoomAccelerationFactor = 1D;
			// 
			// m_colWaybillStatus
			// 
			this.m_colWaybillStatus.Caption = "Note";
			this.m_colWaybillStatus.ColumnEdit = this.m_repWaybillStatus;
			this.m_colWaybillStatus.FieldName = "Note";
			this.m_colWaybillStatus.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.m_colWaybillStatus.Name = "m_colWaybillStatus";
			this.m_colWaybillStatus.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.m_colWaybillStatus.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.m_colWaybillStatus.Visible = true;
			this.m_colWaybillStatus.VisibleIndex = 0;
			this.m_colWaybillStatus.Width = 214;
			// 
			// m_repWaybillStatus
			// 
			this.m_repWaybillStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repWaybillStatus.Name = "m_repWaybillStatus";
			// 
			// m_colLocation
			// 
			this.m_colLocation.Caption = "Location";
			this.m_colLocation.FieldName = "Location";
			this.m_colLocation.Name = "m_colLocation";
			this.m_colLocation.Visible = true;
			this.m_colLocation.VisibleIndex = 1;
			this.m_colLocation.Width = 165;
			// 
			// m_colWaybillDate
			// 
			this.m_colWaybillDate.Caption = "TrackingTime";
			this.m_colWaybillDate.ColumnEdit = this.m_repDate;
			this.m_colWaybillDate.FieldName = "TrackingTime";
			this.m_colWaybillDate.Name = "m_colWaybillDate";
			this.m_colWaybillDate.Visible = true;
			this.m_colWaybillDate.VisibleIndex = 2;
			this.m_colWaybillDate.Width = 162;
			// 
			// m_repDate
			// 
			this.m_repDate.AutoHeight = false;
			this.m_repDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repDate.Name = "m_repDate";
			// 
			// m_colButton
			// 
			this.m_colButton.Caption = "Button";
			this.m_colButton.ColumnEdit = this.m_repButton;
			this.m_colButton.FieldName = "m_colButton";
			this.m_colButton.Name = "m_colButton";
			this.m_colButton.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.m_colButton.OptionsColumn.AllowIncrementalSearch = false;
			this.m_colButton.OptionsColumn.AllowMove = false;
			this.m_colButton.OptionsColumn.AllowShowHide = false;
			this.m_colButton.OptionsColumn.AllowSize = false;
			this.m_colButton.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.m_colButton.OptionsColumn.FixedWidth = true;
			this.m_colButton.OptionsColumn.ShowCaption = false;
			this.m_colButton.OptionsFilter.AllowFilter = false;
			this.m_colButton.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.m_colButton.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.m_colButton.Visible = true;
			this.m_colButton.VisibleIndex = 3;
			this.m_colButton.Width = 20;
			// 
			// m_repButton
			// 
			this.m_repButton.AutoHeight = false;
			this.m_repButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
			this.m_repButton.Name = "m_repButton";
			// 
			// m_colDescription
			// 
			this.m_colDescription.Caption = "Description";
			this.m_colDescription.FieldName = "Description";
			this.m_colDescription.Name = "m_colDescription";
			// 
			// m_repPopup
			// 
			this.m_repPopup.AutoHeight = false;
			this.m_repPopup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repPopup.Name = "m_repPopup";
			// 
			// CtrlWaybillTracking
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_gridControl);
			this.Name = "CtrlWaybillTracking";
			this.Size = new System.Drawing.Size(596, 558);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repWaybillStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repDate.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repPopup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsGrid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
