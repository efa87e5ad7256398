namespace PELDEBEX.Client.Panel
{
    partial class CtrlRosterPreviewer
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colEntityType;
        private DevExpress.XtraGrid.Columns.GridColumn colCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colApplicableOfficeCodes;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repOfficeCodesPopup;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountManagerCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repAddressPopup;
        private DevExpress.XtraGrid.Columns.GridColumn colTelephone;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repEntityTypeImageCombo;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.Bar m_toolBar;
        private DevExpress.XtraBars.BarButtonItem btnExport;
        private DevExpress.XtraBars.BarButtonItem btnFindEntity;
        private DevExpress.XtraBars.BarEditItem editSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repSearchControl;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraBars.BarButtonItem btnContactInfoPrint;
        private DevExpress.XtraBars.BarButtonItem btnCompanyInfoPrint;
        private DevExpress.XtraBars.BarSubItem subReport;
        private DevExpress.XtraBars.BarButtonItem btnInvoicePrint;
        private System.Windows.Forms.BindingSource bdsMembers;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_gridControl = new DevExpress.XtraGrid.GridControl();
            m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colEntityType = new DevExpress.XtraGrid.Columns.GridColumn();
            repEntityTypeImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            colCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            colApplicableOfficeCodes = new DevExpress.XtraGrid.Columns.GridColumn();
            repOfficeCodesPopup = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            colAccountManagerCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            repAddressPopup = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            colTelephone = new DevExpress.XtraGrid.Columns.GridColumn();
            repComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            m_barManager = new DevExpress.XtraBars.BarManager(components);
            m_toolBar = new DevExpress.XtraBars.Bar();
            btnFindEntity = new DevExpress.XtraBars.BarButtonItem();
            btnExport = new DevExpress.XtraBars.BarButtonItem();
            subReport = new DevExpress.XtraBars.BarSubItem();
            btnContactInfoPrint = new DevExpress.XtraBars.BarButtonItem();
            btnCompanyInfoPrint = new DevExpress.XtraBars.BarButtonItem();
            btnInvoicePrint = new DevExpress.XtraBars.BarButtonItem();
            editSearch = new DevExpress.XtraBars.BarEditItem();
            repSearchControl = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            bdsMembers = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)m_bdsEntity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repEntityTypeImageCombo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repOfficeCodesPopup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repAddressPopup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repSearchControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bdsMembers).BeginInit();
            SuspendLayout();
            // 
            // m_gridControl
            // 
            m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_gridControl.Location = new System.Drawing.Point(0, 29);
            m_gridControl.MainView = m_gridView;
            m_gridControl.Name = "m_gridControl";
            m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repOfficeCodesPopup, repAddressPopup, repComboBox, repEntityTypeImageCombo });
            m_gridControl.Size = new System.Drawing.Size(714, 605);
            m_gridControl.TabIndex = 2;
            m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView });
            // 
            // m_gridView
            // 
            m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colEntityType, colCompany, colCountry, colCity, colApplicableOfficeCodes, colAccountManagerCode, colAddress, colTelephone });
            m_gridView.GridControl = m_gridControl;
            m_gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsBehavior.Editable = false;
            m_gridView.OptionsView.ColumnAutoWidth = false;
            m_gridView.OptionsView.ShowFooter = true;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.OptionsView.ShowIndicator = false;
            m_gridView.CustomUnboundColumnData += m_gridView_CustomUnboundColumnData;
            m_gridView.CustomColumnDisplayText += m_gridView_CustomColumnDisplayText;
            // 
            // colEntityType
            // 
            colEntityType.Caption = " ";
            colEntityType.ColumnEdit = repEntityTypeImageCombo;
            colEntityType.FieldName = "EntityType";
            colEntityType.Name = "EntityType";
            colEntityType.OptionsColumn.AllowEdit = false;
            colEntityType.OptionsColumn.AllowFocus = false;
            colEntityType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colEntityType.OptionsColumn.AllowIncrementalSearch = false;
            colEntityType.OptionsColumn.AllowMove = false;
            colEntityType.OptionsColumn.AllowShowHide = false;
            colEntityType.OptionsColumn.AllowSize = false;
            colEntityType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colEntityType.OptionsColumn.FixedWidth = true;
            colEntityType.OptionsColumn.ShowCaption = false;
            colEntityType.OptionsFilter.AllowFilter = false;
            colEntityType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            colEntityType.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            colEntityType.Visible = true;
            colEntityType.VisibleIndex = 0;
            colEntityType.Width = 25;
            // 
            // repEntityTypeImageCombo
            // 
            repEntityTypeImageCombo.AutoHeight = false;
            repEntityTypeImageCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repEntityTypeImageCombo.Name = "repEntityTypeImageCombo";
            // 
            // colCompany
            // 
            colCompany.Caption = "Company";
            colCompany.FieldName = "Company";
            colCompany.Name = "colCompany";
            colCompany.OptionsColumn.FixedWidth = true;
            colCompany.OptionsFilter.AllowFilter = false;
            colCompany.Width = 119;
            // 
            // colCountry
            // 
            colCountry.Caption = "CountryName";
            colCountry.FieldName = "CountryName";
            colCountry.Name = "colCountry";
            colCountry.OptionsColumn.FixedWidth = true;
            colCountry.OptionsFilter.AllowFilter = false;
            colCountry.Width = 119;
            // 
            // colCity
            // 
            colCity.Caption = "CityName";
            colCity.FieldName = "CityName";
            colCity.Name = "colCity";
            colCity.OptionsColumn.FixedWidth = true;
            colCity.OptionsFilter.AllowFilter = false;
            colCity.Width = 119;
            // 
            // colApplicableOfficeCodes
            // 
            colApplicableOfficeCodes.Caption = "Applicable Officecodes";
            colApplicableOfficeCodes.ColumnEdit = repOfficeCodesPopup;
            colApplicableOfficeCodes.FieldName = "ApplicableOfficeCodesRepresentation";
            colApplicableOfficeCodes.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            colApplicableOfficeCodes.Name = "colApplicableOfficeCodes";
            colApplicableOfficeCodes.OptionsColumn.FixedWidth = true;
            colApplicableOfficeCodes.OptionsFilter.AllowFilter = false;
            colApplicableOfficeCodes.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "ApplicableOfficeCodesRepresentation", "") });
            colApplicableOfficeCodes.Visible = true;
            colApplicableOfficeCodes.VisibleIndex = 1;
            colApplicableOfficeCodes.Width = 138;
            // 
            // repOfficeCodesPopup
            // 
            repOfficeCodesPopup.AutoHeight = false;
            repOfficeCodesPopup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repOfficeCodesPopup.Name = "repOfficeCodesPopup";
            // 
            // colAccountManagerCode
            // 
            colAccountManagerCode.Caption = "Account Manager Code";
            colAccountManagerCode.FieldName = "AccountManagerCode";
            colAccountManagerCode.Name = "colAccountManagerCode";
            colAccountManagerCode.OptionsColumn.FixedWidth = true;
            colAccountManagerCode.OptionsFilter.AllowFilter = false;
            colAccountManagerCode.Visible = true;
            colAccountManagerCode.VisibleIndex = 2;
            colAccountManagerCode.Width = 118;
            // 
            // colAddress
            // 
            colAddress.Caption = "Address";
            colAddress.ColumnEdit = repAddressPopup;
            colAddress.FieldName = "PostAddresses";
            colAddress.Name = "colAddress";
            colAddress.OptionsColumn.FixedWidth = true;
            colAddress.OptionsFilter.AllowFilter = false;
            colAddress.Visible = true;
            colAddress.VisibleIndex = 3;
            colAddress.Width = 249;
            // 
            // repAddressPopup
            // 
            repAddressPopup.AutoHeight = false;
            repAddressPopup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repAddressPopup.Name = "repAddressPopup";
            // 
            // colTelephone
            // 
            colTelephone.Caption = "Telephone";
            colTelephone.FieldName = "Telephone";
            colTelephone.Name = "colTelephone";
            colTelephone.OptionsColumn.FixedWidth = true;
            colTelephone.OptionsFilter.AllowFilter = false;
            colTelephone.Visible = true;
            colTelephone.VisibleIndex = 4;
            colTelephone.Width = 122;
            // 
            // repComboBox
            // 
            repComboBox.AutoHeight = false;
            repComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repComboBox.Name = "repComboBox";
            // 
            // m_barManager
            // 
            m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { m_toolBar });
            m_barManager.DockControls.Add(barDockControlTop);
            m_barManager.DockControls.Add(barDockControlBottom);
            m_barManager.DockControls.Add(barDockControlLeft);
            m_barManager.DockControls.Add(barDockControlRight);
            m_barManager.Form = this;
            m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnFindEntity, btnExport, editSearch, btnContactInfoPrint, btnCompanyInfoPrint, subReport, btnInvoicePrint });
            m_barManager.MaxItemId = 9;
            m_barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repSearchControl });
            // 
            // m_toolBar
            // 
            m_toolBar.BarName = "Tools";
            m_toolBar.DockCol = 0;
            m_toolBar.DockRow = 0;
            m_toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            m_toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnFindEntity, true), new DevExpress.XtraBars.LinkPersistInfo(btnExport, true), new DevExpress.XtraBars.LinkPersistInfo(subReport, true), new DevExpress.XtraBars.LinkPersistInfo(editSearch, true) });
            m_toolBar.OptionsBar.AllowQuickCustomization = false;
            m_toolBar.OptionsBar.UseWholeRow = true;
            m_toolBar.Text = "Tools";
            // 
            // btnFindEntity
            // 
            btnFindEntity.Caption = "Find companies";
            btnFindEntity.Id = 3;
            btnFindEntity.Name = "btnFindEntity";
            // 
            // btnExport
            // 
            btnExport.Caption = "Export";
            btnExport.Id = 2;
            btnExport.Name = "btnExport";
            // 
            // subReport
            // 
            subReport.Caption = "Report";
            subReport.Id = 7;
            subReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnContactInfoPrint), new DevExpress.XtraBars.LinkPersistInfo(btnCompanyInfoPrint), new DevExpress.XtraBars.LinkPersistInfo(btnInvoicePrint) });
            subReport.Name = "subReport";
            subReport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // btnContactInfoPrint
            // 
            btnContactInfoPrint.Caption = "CityName";
            btnContactInfoPrint.Id = 5;
            btnContactInfoPrint.Name = "btnContactInfoPrint";
            // 
            // btnCompanyInfoPrint
            // 
            btnCompanyInfoPrint.Caption = "Account Manager Code";
            btnCompanyInfoPrint.Id = 6;
            btnCompanyInfoPrint.Name = "btnCompanyInfoPrint";
            // 
            // btnInvoicePrint
            // 
            btnInvoicePrint.Caption = "CountryName";
            btnInvoicePrint.Id = 8;
            btnInvoicePrint.Name = "btnInvoicePrint";
            // 
            // editSearch
            // 
            editSearch.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            editSearch.Caption = "Search text:";
            editSearch.Edit = repSearchControl;
            editSearch.EditWidth = 288;
            editSearch.Id = 4;
            editSearch.Name = "editSearch";
            // 
            // repSearchControl
            // 
            repSearchControl.AutoHeight = false;
            repSearchControl.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            repSearchControl.Client = m_gridControl;
            repSearchControl.Name = "repSearchControl";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(714, 29);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 634);
            barDockControlBottom.Size = new System.Drawing.Size(714, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            barDockControlLeft.Size = new System.Drawing.Size(0, 605);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(714, 29);
            barDockControlRight.Size = new System.Drawing.Size(0, 605);
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "xls";
            saveFileDialog1.FileName = "ExportToExcel.xls";
            saveFileDialog1.Filter = "Excel File(.xls)|*.xls";
            // 
            // CtrlRosterPreviewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(m_gridControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "CtrlRosterPreviewer";
            Size = new System.Drawing.Size(714, 634);
            ((System.ComponentModel.ISupportInitialize)m_bdsEntity).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repEntityTypeImageCombo).EndInit();
            ((System.ComponentModel.ISupportInitialize)repOfficeCodesPopup).EndInit();
            ((System.ComponentModel.ISupportInitialize)repAddressPopup).EndInit();
            ((System.ComponentModel.ISupportInitialize)repComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)repSearchControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)bdsMembers).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
