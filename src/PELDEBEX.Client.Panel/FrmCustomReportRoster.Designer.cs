using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Panel;
#pragma warning disable
partial class FrmCustomReportRoster {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null!;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_iconGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_iconRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_fullNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_monikerGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_PostAddressGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_EMailAddressGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_statusGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_GUBNGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_GUBNRepositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.m_PostAddressRepositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.m_statusGridRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_entityRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_phoneRepositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.m_RepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_ImageRepositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.m_exportButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();

            ((System.ComponentModel.ISupportInitialize)this.m_gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_iconRepositoryItemImageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_GUBNRepositoryItemPopupContainerEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_PostAddressRepositoryItemPopupContainerEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_statusGridRepositoryItemImageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_entityRepositoryItemComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_phoneRepositoryItemPopupContainerEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_RepositoryItemCheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_ImageRepositoryItemPopupContainerEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
            this.SuspendLayout();

            // 
            // m_gridControl
            // 
            this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl.Location = new System.Drawing.Point(0, 29);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {this.m_GUBNRepositoryItemPopupContainerEdit,
            this.m_PostAddressRepositoryItemPopupContainerEdit,
            this.m_statusGridRepositoryItemImageComboBox,
            this.m_entityRepositoryItemComboBox,
            this.m_iconRepositoryItemImageComboBox,
            this.m_phoneRepositoryItemPopupContainerEdit,
            this.m_RepositoryItemCheckEdit,
            this.m_ImageRepositoryItemPopupContainerEdit});
            this.m_gridControl.Size = new System.Drawing.Size(645, 563);
            this.m_gridControl.TabIndex = 2;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_iconGridColumn,
            this.m_fullNameGridColumn,
            this.m_monikerGridColumn,
            this.m_GUBNGridColumn,
            this.m_nameGridColumn,
            this.m_PostAddressGridColumn,
            this.m_EMailAddressGridColumn,
            this.m_statusGridColumn});
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsBehavior.ReadOnly = true;
            this.m_gridView.OptionsCustomization.AllowFilter = false;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            // 
            // m_iconGridColumn
            // 
            this.m_iconGridColumn.Caption = "Category";
            this.m_iconGridColumn.ColumnEdit = this.m_iconRepositoryItemImageComboBox;
            this.m_iconGridColumn.FieldName = "m_iconGridColumn";
            this.m_iconGridColumn.Name = "m_iconGridColumn";
            this.m_iconGridColumn.OptionsColumn.AllowEdit = false;
            this.m_iconGridColumn.OptionsColumn.AllowFocus = false;
            this.m_iconGridColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_iconGridColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.m_iconGridColumn.OptionsColumn.AllowMove = false;
            this.m_iconGridColumn.OptionsColumn.AllowShowHide = false;
            this.m_iconGridColumn.OptionsColumn.AllowSize = false;
            this.m_iconGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_iconGridColumn.OptionsColumn.FixedWidth = true;
            this.m_iconGridColumn.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.m_iconGridColumn.OptionsColumn.ShowCaption = false;
            this.m_iconGridColumn.OptionsFilter.AllowFilter = false;
            this.m_iconGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.m_iconGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.m_iconGridColumn.Visible = true;
            this.m_iconGridColumn.VisibleIndex = 0;
            this.m_iconGridColumn.Width = 25;
            // 
            // m_iconRepositoryItemImageComboBox
            // 
            this.m_iconRepositoryItemImageComboBox.AutoHeight = false;
            this.m_iconRepositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_iconRepositoryItemImageComboBox.Name = "m_iconRepositoryItemImageComboBox";
            // 
            // m_fullNameGridColumn
            // 
            this.m_fullNameGridColumn.Caption = "Full Name";
            this.m_fullNameGridColumn.FieldName = "m_fullNameGridColumn";
            this.m_fullNameGridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.m_fullNameGridColumn.Name = "m_fullNameGridColumn";
            this.m_fullNameGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.m_fullNameGridColumn.Visible = true;
            this.m_fullNameGridColumn.VisibleIndex = 1;
            this.m_fullNameGridColumn.Width = 100;
            // 
            // m_monikerGridColumn
            // 
            this.m_monikerGridColumn.Caption = "Moniker";
            this.m_monikerGridColumn.FieldName = "Moniker";
            this.m_monikerGridColumn.Name = "m_monikerGridColumn";
            this.m_monikerGridColumn.OptionsColumn.AllowEdit = false;
            this.m_monikerGridColumn.OptionsColumn.FixedWidth = true;
            this.m_monikerGridColumn.OptionsColumn.ReadOnly = true;
            this.m_monikerGridColumn.OptionsFilter.AllowFilter = false;
            this.m_monikerGridColumn.Visible = true;
            this.m_monikerGridColumn.VisibleIndex = 2;
            this.m_monikerGridColumn.Width = 80;
            // 
            // m_nameGridColumn
            // 
            this.m_nameGridColumn.Caption = "Name";
            this.m_nameGridColumn.FieldName = "Name";
            this.m_nameGridColumn.Name = "m_nameGridColumn";
            this.m_nameGridColumn.Visible = true;
            this.m_nameGridColumn.VisibleIndex = 4;
            this.m_nameGridColumn.Width = 104;
            // 
            // m_PostAddressGridColumn
            // 
            this.m_PostAddressGridColumn.Caption = "Address";
            this.m_PostAddressGridColumn.FieldName = "PostAddress";
            this.m_PostAddressGridColumn.Name = "m_PostAddressGridColumn";
            this.m_PostAddressGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_PostAddressGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.m_PostAddressGridColumn.Visible = true;
            this.m_PostAddressGridColumn.VisibleIndex = 5;
            this.m_PostAddressGridColumn.Width = 319;
            // 
            // m_EMailAddressGridColumn
            // 
            this.m_EMailAddressGridColumn.Caption = "EMailAddress";
            this.m_EMailAddressGridColumn.FieldName = "EMailAddress";
            this.m_EMailAddressGridColumn.Name = "m_EMailAddressGridColumn";
            this.m_EMailAddressGridColumn.Visible = true;
            this.m_EMailAddressGridColumn.VisibleIndex = 6;
            this.m_EMailAddressGridColumn.Width = 184;
            // 
            // m_statusGridColumn
            // 
            this.m_statusGridColumn.Caption = "TEL";
            this.m_statusGridColumn.FieldName = "TEL";
            this.m_statusGridColumn.Name = "m_statusGridColumn";
            this.m_statusGridColumn.OptionsColumn.AllowEdit = false;
            this.m_statusGridColumn.OptionsColumn.FixedWidth = true;
            this.m_statusGridColumn.OptionsColumn.ReadOnly = true;
            this.m_statusGridColumn.OptionsFilter.AllowFilter = false;
            this.m_statusGridColumn.Width = 119;
            // 
            // m_GUBNGridColumn
            // 
            this.m_GUBNGridColumn.Caption = "Gubn";
            this.m_GUBNGridColumn.FieldName = "Gubn";
            this.m_GUBNGridColumn.Name = "m_GUBNGridColumn";
            this.m_GUBNGridColumn.OptionsColumn.AllowEdit = false;
            this.m_GUBNGridColumn.OptionsColumn.FixedWidth = true;
            this.m_GUBNGridColumn.OptionsColumn.ReadOnly = true;
            this.m_GUBNGridColumn.OptionsFilter.AllowFilter = false;
            this.m_GUBNGridColumn.Visible = true;
            this.m_GUBNGridColumn.VisibleIndex = 3;
            this.m_GUBNGridColumn.Width = 80;
            // 
            // m_GUBNRepositoryItemPopupContainerEdit
            // 
            this.m_GUBNRepositoryItemPopupContainerEdit.AutoHeight = false;
            this.m_GUBNRepositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_GUBNRepositoryItemPopupContainerEdit.Name = "m_GUBNRepositoryItemPopupContainerEdit";
            // 
            // m_PostAddressRepositoryItemPopupContainerEdit
            // 
            this.m_PostAddressRepositoryItemPopupContainerEdit.AutoHeight = false;
            this.m_PostAddressRepositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_PostAddressRepositoryItemPopupContainerEdit.Name = "m_PostAddressRepositoryItemPopupContainerEdit";
            // 
            // m_statusGridRepositoryItemImageComboBox
            // 
            this.m_statusGridRepositoryItemImageComboBox.AutoHeight = false;
            this.m_statusGridRepositoryItemImageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_statusGridRepositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Active", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Retired", 1, 1)
            });
            this.m_statusGridRepositoryItemImageComboBox.Name = "m_statusGridRepositoryItemImageComboBox";
            // 
            // m_entityRepositoryItemComboBox
            // 
            this.m_entityRepositoryItemComboBox.AutoHeight = false;
            this.m_entityRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_entityRepositoryItemComboBox.Name = "m_entityRepositoryItemComboBox";
            // 
            // m_phoneRepositoryItemPopupContainerEdit
            // 
            this.m_phoneRepositoryItemPopupContainerEdit.AutoHeight = false;
            this.m_phoneRepositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_phoneRepositoryItemPopupContainerEdit.Name = "m_phoneRepositoryItemPopupContainerEdit";
            // 
            // m_RepositoryItemCheckEdit
            // 
            this.m_RepositoryItemCheckEdit.AutoHeight = false;
            this.m_RepositoryItemCheckEdit.Name = "m_RepositoryItemCheckEdit";
            // 
            // m_ImageRepositoryItemPopupContainerEdit
            // 
            this.m_ImageRepositoryItemPopupContainerEdit.AutoHeight = false;
            this.m_ImageRepositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ImageRepositoryItemPopupContainerEdit.Name = "m_ImageRepositoryItemPopupContainerEdit";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_exportButtonItem});
            this.barManager1.MaxItemId = 1;
            // 
            // bar1
            // 
            this.bar1.BarName = "bar1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_exportButtonItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "bar1";
            // 
            // m_exportButtonItem
            // 
            this.m_exportButtonItem.Caption = "Export";
            this.m_exportButtonItem.Id = 0;
            this.m_exportButtonItem.Name = "m_exportButtonItem";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(645, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 592);
            this.barDockControlBottom.Size = new System.Drawing.Size(645, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 563);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(645, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 563);
            // 
            // m_saveFileDialog
            // 
            this.m_saveFileDialog.DefaultExt = "xlsx";
            this.m_saveFileDialog.FileName = "Report";
            this.m_saveFileDialog.Filter = "xlsx|*.xlsx";
            // 
            // FrmCustomReportRoster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 592);
            this.Controls.Add(this.m_gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmCustomReportRoster";
            this.Text = "FrmCustomReportRoster";
            
            ((System.ComponentModel.ISupportInitialize)this.m_gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_iconRepositoryItemImageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_GUBNRepositoryItemPopupContainerEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_PostAddressRepositoryItemPopupContainerEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_statusGridRepositoryItemImageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_entityRepositoryItemComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_phoneRepositoryItemPopupContainerEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_RepositoryItemCheckEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_ImageRepositoryItemPopupContainerEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        #endregion  
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_statusGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_iconRepositoryItemImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn m_fullNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_monikerGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_EMailAddressGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_PostAddressGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit m_GUBNRepositoryItemPopupContainerEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit m_PostAddressRepositoryItemPopupContainerEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_statusGridRepositoryItemImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_entityRepositoryItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit m_phoneRepositoryItemPopupContainerEdit;
        private DevExpress.XtraGrid.Columns.GridColumn m_GUBNGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_RepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit m_ImageRepositoryItemPopupContainerEdit;
        private DevExpress.XtraGrid.Columns.GridColumn m_iconGridColumn;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem m_exportButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
}
