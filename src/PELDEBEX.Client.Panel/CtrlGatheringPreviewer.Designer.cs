using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Panel
{
    partial class CtrlGatheringPreviewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cboType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_colFullname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cboCivility = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.m_colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colCreatedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colShareholder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colShareholderQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colFirstname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colOwnerQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colStartedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colShareAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colVotedUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_col_ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_mainBar = new DevExpress.XtraBars.Bar();
            this.btnFindEntity = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.fileEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSearchLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_bdsAttendees = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCivility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsAttendees)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gridControl
            // 
            this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl.Location = new System.Drawing.Point(0, 29);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemComboBox,
            this.cboCivility,
            this.cboType,
            this.m_repositoryItemSpinEdit});
            this.m_gridControl.Size = new System.Drawing.Size(714, 745);
            this.m_gridControl.TabIndex = 1;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colIcon,
            this.m_colFullname,
            this.m_colTitle,
            this.m_colOwner,
            this.m_colCreatedDate,
            this.m_colAmount,
            this.m_colShareholder,
            this.m_colModifiedBy,
            this.m_colShareholderQty,
            this.m_colFirstname,
            this.m_colOwnerQty,
            this.m_colModifiedDate,
            this.m_colStartedDate,
            this.m_colShareAmount,
            this.m_colVotedUnit,
            this.m_col_});
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsCustomization.AllowFilter = false;
            this.m_gridView.OptionsView.ColumnAutoWidth = false;
            this.m_gridView.OptionsView.ShowFooter = true;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            // 
            // m_colIcon
            // 
            this.m_colIcon.ColumnEdit = this.cboType;
            this.m_colIcon.FieldName = "m_colIcon";
            this.m_colIcon.Name = "m_colIcon";
            this.m_colIcon.OptionsColumn.AllowEdit = false;
            this.m_colIcon.OptionsColumn.AllowFocus = false;
            this.m_colIcon.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_colIcon.OptionsColumn.AllowIncrementalSearch = false;
            this.m_colIcon.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_colIcon.OptionsColumn.AllowMove = false;
            this.m_colIcon.OptionsColumn.AllowShowHide = false;
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ReadOnly = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowAutoFilter = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            this.m_colIcon.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.m_colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.m_colIcon.Visible = true;
            this.m_colIcon.VisibleIndex = 0;
            this.m_colIcon.Width = 25;
            // 
            // cboType
            // 
            this.cboType.AutoHeight = false;
            this.cboType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboType.Name = "cboType";
            // 
            // m_colFullname
            // 
            this.m_colFullname.Caption = "Fullname";
            this.m_colFullname.FieldName = "Fullname";
            this.m_colFullname.Name = "m_colFullname";
            this.m_colFullname.OptionsColumn.FixedWidth = true;
            this.m_colFullname.OptionsColumn.ReadOnly = true;
            this.m_colFullname.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Fullname", "{0:#}")});
            this.m_colFullname.Visible = true;
            this.m_colFullname.VisibleIndex = 1;
            this.m_colFullname.Width = 169;
            // 
            // cboCivility
            // 
            this.cboCivility.AutoHeight = false;
            this.cboCivility.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCivility.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("M", true, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", false, -1)});
            this.cboCivility.Name = "cboCivility";
            // 
            // m_colTitle
            // 
            this.m_colTitle.Caption = "Title";
            this.m_colTitle.ColumnEdit = this.cboCivility;
            this.m_colTitle.FieldName = "Title";
            this.m_colTitle.Name = "m_colTitle";
            this.m_colTitle.OptionsColumn.FixedWidth = true;
            this.m_colTitle.Visible = true;
            this.m_colTitle.VisibleIndex = 2;
            this.m_colTitle.Width = 90;
            // 
            // m_repositoryItemSpinEdit
            // 
            this.m_repositoryItemSpinEdit.AutoHeight = false;
            this.m_repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemSpinEdit.IsFloatValue = false;
            this.m_repositoryItemSpinEdit.Mask.EditMask = "n0";
            this.m_repositoryItemSpinEdit.Name = "m_repositoryItemSpinEdit";
            this.m_repositoryItemSpinEdit.NullText = "0";
            // 
            // m_colOwner
            // 
            this.m_colOwner.Caption = "Share Capital(Commissaire)";
            this.m_colOwner.ColumnEdit = this.m_repositoryItemSpinEdit;
            this.m_colOwner.FieldName = "Controller";
            this.m_colOwner.Name = "m_colOwner";
            this.m_colOwner.OptionsColumn.FixedWidth = true;
            this.m_colOwner.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Controller", "{0:c2}")});
            this.m_colOwner.Visible = true;
            this.m_colOwner.VisibleIndex = 3;
            this.m_colOwner.Width = 85;
            // 
            // m_colCreatedDate
            // 
            this.m_colCreatedDate.Caption = "Age";
            this.m_colCreatedDate.ColumnEdit = this.m_repositoryItemSpinEdit;
            this.m_colCreatedDate.FieldName = "Age";
            this.m_colCreatedDate.Name = "m_colCreatedDate";
            this.m_colCreatedDate.OptionsColumn.FixedWidth = true;
            this.m_colCreatedDate.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Age", "{0:c2}")});
            this.m_colCreatedDate.Visible = true;
            this.m_colCreatedDate.VisibleIndex = 4;
            this.m_colCreatedDate.Width = 63;
            // 
            // m_colAmount
            // 
            this.m_colAmount.Caption = "Capital Amount";
            this.m_colAmount.ColumnEdit = this.m_repositoryItemSpinEdit;
            this.m_colAmount.FieldName = "Amount";
            this.m_colAmount.Name = "m_colAmount";
            this.m_colAmount.OptionsColumn.FixedWidth = true;
            this.m_colAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Amount", "{0:c2}")});
            this.m_colAmount.Visible = true;
            this.m_colAmount.VisibleIndex = 5;
            this.m_colAmount.Width = 60;
            // 
            // m_colShareholder
            // 
            this.m_colShareholder.Caption = "Share Capital(Shareholder)";
            this.m_colShareholder.ColumnEdit = this.m_repositoryItemSpinEdit;
            this.m_colShareholder.FieldName = "Shareholder";
            this.m_colShareholder.Name = "m_colShareholder";
            this.m_colShareholder.OptionsColumn.FixedWidth = true;
            this.m_colShareholder.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Shareholder", "{0:c2}")});
            this.m_colShareholder.Visible = true;
            this.m_colShareholder.VisibleIndex = 6;
            this.m_colShareholder.Width = 85;
            // 
            // m_colModifiedBy
            // 
            this.m_colModifiedBy.Caption = "Age";
            this.m_colModifiedBy.ColumnEdit = this.m_repositoryItemSpinEdit;
            this.m_colModifiedBy.FieldName = "ModifiedBy";
            this.m_colModifiedBy.Name = "m_colModifiedBy";
            this.m_colModifiedBy.OptionsColumn.FixedWidth = true;
            this.m_colModifiedBy.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ModifiedBy", "{0:c2}")});
            this.m_colModifiedBy.Visible = true;
            this.m_colModifiedBy.VisibleIndex = 7;
            this.m_colModifiedBy.Width = 63;
            // 
            // m_colShareholderQty
            // 
            this.m_colShareholderQty.Caption = "Capital Amount";
            this.m_colShareholderQty.ColumnEdit = this.m_repositoryItemSpinEdit;
            this.m_colShareholderQty.FieldName = "ShareholderQty";
            this.m_colShareholderQty.Name = "m_colShareholderQty";
            this.m_colShareholderQty.OptionsColumn.FixedWidth = true;
            this.m_colShareholderQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ShareholderQty", "{0:c2}")});
            this.m_colShareholderQty.Visible = true;
            this.m_colShareholderQty.VisibleIndex = 8;
            this.m_colShareholderQty.Width = 60;
            // 
            // m_colFirstname
            // 
            this.m_colFirstname.Caption = "Firstname";
            this.m_colFirstname.DisplayFormat.FormatString = "d";
            this.m_colFirstname.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_colFirstname.FieldName = "Firstname";
            this.m_colFirstname.Name = "m_colFirstname";
            this.m_colFirstname.OptionsColumn.FixedWidth = true;
            this.m_colFirstname.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Firstname", "{0:n0}")});
            this.m_colFirstname.Visible = true;
            this.m_colFirstname.VisibleIndex = 9;
            this.m_colFirstname.Width = 80;
            // 
            // m_colOwnerQty
            // 
            this.m_colOwnerQty.Caption = "Power(Company)";
            this.m_colOwnerQty.DisplayFormat.FormatString = "d";
            this.m_colOwnerQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_colOwnerQty.FieldName = "OwnerQty";
            this.m_colOwnerQty.Name = "m_colOwnerQty";
            this.m_colOwnerQty.OptionsColumn.FixedWidth = true;
            this.m_colOwnerQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OwnerQty", "{0:n0}")});
            this.m_colOwnerQty.Visible = true;
            this.m_colOwnerQty.VisibleIndex = 10;
            this.m_colOwnerQty.Width = 80;
            // 
            // m_colModifiedDate
            // 
            this.m_colModifiedDate.Caption = "Modified Date";
            this.m_colModifiedDate.FieldName = "ModifiedDate";
            this.m_colModifiedDate.Name = "m_colModifiedDate";
            this.m_colModifiedDate.OptionsColumn.FixedWidth = true;
            this.m_colModifiedDate.Visible = true;
            this.m_colModifiedDate.VisibleIndex = 11;
            this.m_colModifiedDate.Width = 80;
            // 
            // m_colStartedDate
            // 
            this.m_colStartedDate.Caption = "StartedDate";
            this.m_colStartedDate.FieldName = "StartedDate";
            this.m_colStartedDate.Name = "m_colStartedDate";
            // 
            // m_colShareAmount
            // 
            this.m_colShareAmount.Caption = "Share Capital";
            this.m_colShareAmount.FieldName = "ShareAmount";
            this.m_colShareAmount.Name = "m_colShareAmount";
            // 
            // m_colVotedUnit
            // 
            this.m_colVotedUnit.Caption = "Voted Unit";
            this.m_colVotedUnit.FieldName = "VotedUnit";
            this.m_colVotedUnit.Name = "m_colVotedUnit";
            // 
            // m_col_
            // 
            this.m_col_.Caption = "Amount";
            this.m_col_.FieldName = "_";
            this.m_col_.Name = "m_col_";
            // 
            // m_repositoryItemComboBox
            // 
            this.m_repositoryItemComboBox.AutoHeight = false;
            this.m_repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemComboBox.Name = "m_repositoryItemComboBox";
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_mainBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnFindEntity,
            this.btnExportToExcel,
            this.fileEditItem});
            this.barManager.MaxItemId = 3;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSearchLookUpEdit});
            // 
            // m_mainBar
            // 
            this.m_mainBar.BarName = "Main menu";
            this.m_mainBar.DockCol = 0;
            this.m_mainBar.DockRow = 0;
            this.m_mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFindEntity, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportToExcel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileEditItem, true)});
            this.m_mainBar.OptionsBar.AllowQuickCustomization = false;
            this.m_mainBar.OptionsBar.UseWholeRow = true;
            this.m_mainBar.Text = "Main menu";
            // 
            // btnFindEntity
            // 
            this.btnFindEntity.Caption = "Find entity";
            this.btnFindEntity.Id = 0;
            this.btnFindEntity.Name = "btnFindEntity";
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Caption = "Export to Excel";
            this.btnExportToExcel.Id = 1;
            this.btnExportToExcel.Name = "btnExportToExcel";
            // 
            // fileEditItem
            // 
            this.fileEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.fileEditItem.Caption = "Search";
            this.fileEditItem.Edit = this.repositoryItemSearchLookUpEdit;
            this.fileEditItem.EditWidth = 286;
            this.fileEditItem.Id = 2;
            this.fileEditItem.Name = "fileEditItem";
            // 
            // repositoryItemSearchLookUpEdit
            // 
            this.repositoryItemSearchLookUpEdit.AutoHeight = false;
            this.repositoryItemSearchLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.repositoryItemSearchLookUpEdit.Client = this.m_gridControl;
            this.repositoryItemSearchLookUpEdit.Name = "repositoryItemSearchLookUpEdit";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(714, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 774);
            this.barDockControlBottom.Size = new System.Drawing.Size(714, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 745);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(714, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 745);
            // 
            // SaveFileDialog
            // 
            this.SaveFileDialog.DefaultExt = "xls";
            this.SaveFileDialog.FileName = "file";
            this.SaveFileDialog.Filter = "MS Excel Files|*.xls";
            // 
            // CtrlGatheringPreviewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CtrlGatheringPreviewer";
            this.Size = new System.Drawing.Size(714, 774);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCivility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsAttendees)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_colIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cboType;
        private DevExpress.XtraGrid.Columns.GridColumn m_colFullname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cboCivility;
        private DevExpress.XtraGrid.Columns.GridColumn m_colTitle;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit m_repositoryItemSpinEdit;
        private GridColumn m_colOwner;
        private GridColumn m_colCreatedDate;
        private GridColumn m_colAmount;
        private GridColumn m_colShareholder;
        private GridColumn m_colModifiedBy;
        private GridColumn m_colShareholderQty;
        private GridColumn m_colFirstname;
        private GridColumn m_colOwnerQty;
        private GridColumn m_colModifiedDate;
        private GridColumn m_colStartedDate;
        private GridColumn m_colShareAmount;
        private GridColumn m_colVotedUnit;
        private GridColumn m_col_;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_repositoryItemComboBox;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar m_mainBar;
        private DevExpress.XtraBars.BarButtonItem btnFindEntity;
        private DevExpress.XtraBars.BarButtonItem btnExportToExcel;
        private DevExpress.XtraBars.BarEditItem fileEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repositoryItemSearchLookUpEdit;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private System.Windows.Forms.BindingSource m_bdsAttendees;
    }
}
