namespace PELDEBEX.Client.Panel
{
    partial class CtrlInvoiceBaseBasePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.TableLayoutPanel m_pnlChart;
        protected DevExpress.XtraCharts.ChartControl m_chartEstimateTotal;
        protected DevExpress.XtraCharts.ChartControl m_chartPayments;
        protected DevExpress.XtraCharts.ChartControl m_chartInvoiceStatus;
        protected DevExpress.XtraCharts.ChartControl m_chartEstimateStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gvcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gvcInvoiceNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gvcDate;
        private DevExpress.XtraGrid.Columns.GridColumn gvcDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gvcFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn gvcLastName;
        private DevExpress.XtraGrid.Columns.GridColumn gvcCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gvcEmptyBalance;
        private DevExpress.XtraGrid.Columns.GridColumn gcgvTotal;
        protected DevExpress.XtraBars.BarCheckItem m_mnuShowEstimate;
        protected DevExpress.XtraBars.BarCheckItem m_mnuShowInvoice;
        protected DevExpress.XtraBars.BarCheckItem m_mnuShowBothInvoice;
        protected DevExpress.XtraBars.BarSubItem m_mnuChkShowInvoiceOption;
        protected DevExpress.XtraBars.BarButtonItem m_mnuConvert;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.DoughnutSeriesLabel doughnutSeriesLabel1 = new DevExpress.XtraCharts.DoughnutSeriesLabel();
            DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint("Unpaid", new object[] { ((object)(1D)) }, 0);
            DevExpress.XtraCharts.SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint("Overdue", new object[] { ((object)(1D)) }, 1);
            DevExpress.XtraCharts.SeriesPoint seriesPoint3 = new DevExpress.XtraCharts.SeriesPoint("Total", new object[] { ((object)(0D)) }, 2);
            DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView1 = new DevExpress.XtraCharts.DoughnutSeriesView();
            DevExpress.XtraCharts.SeriesTitle seriesTitle1 = new DevExpress.XtraCharts.SeriesTitle();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.DoughnutSeriesLabel doughnutSeriesLabel2 = new DevExpress.XtraCharts.DoughnutSeriesLabel();
            DevExpress.XtraCharts.SeriesPoint seriesPoint4 = new DevExpress.XtraCharts.SeriesPoint("Balance", new object[] { ((object)(1462.25D)) }, 0);
            DevExpress.XtraCharts.SeriesPoint seriesPoint5 = new DevExpress.XtraCharts.SeriesPoint("Financial", new object[] { ((object)(1073.5D)) }, 1);
            DevExpress.XtraCharts.SeriesPoint seriesPoint6 = new DevExpress.XtraCharts.SeriesPoint("Total", new object[] { ((object)(0D)) }, 2);
            DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView2 = new DevExpress.XtraCharts.DoughnutSeriesView();
            DevExpress.XtraCharts.SeriesTitle seriesTitle2 = new DevExpress.XtraCharts.SeriesTitle();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.DoughnutSeriesLabel doughnutSeriesLabel3 = new DevExpress.XtraCharts.DoughnutSeriesLabel();
            DevExpress.XtraCharts.SeriesPoint seriesPoint7 = new DevExpress.XtraCharts.SeriesPoint("PartialPayment", new object[] { ((object)(1D)) }, 0);
            DevExpress.XtraCharts.SeriesPoint seriesPoint8 = new DevExpress.XtraCharts.SeriesPoint("PaidAmount", new object[] { ((object)(2D)) }, 1);
            DevExpress.XtraCharts.SeriesPoint seriesPoint9 = new DevExpress.XtraCharts.SeriesPoint("UnpaidAmount", new object[] { ((object)(1D)) }, 2);
            DevExpress.XtraCharts.SeriesPoint seriesPoint10 = new DevExpress.XtraCharts.SeriesPoint("Overdue", new object[] { ((object)(1D)) }, 3);
            DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView3 = new DevExpress.XtraCharts.DoughnutSeriesView();
            DevExpress.XtraCharts.SeriesTitle seriesTitle3 = new DevExpress.XtraCharts.SeriesTitle();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.DoughnutSeriesLabel doughnutSeriesLabel4 = new DevExpress.XtraCharts.DoughnutSeriesLabel();
            DevExpress.XtraCharts.SeriesPoint seriesPoint11 = new DevExpress.XtraCharts.SeriesPoint("Unpaid", new object[] { ((object)(1D)) }, 2);
            DevExpress.XtraCharts.SeriesPoint seriesPoint12 = new DevExpress.XtraCharts.SeriesPoint("Overdue", new object[] { ((object)(1D)) }, 3);
            DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView4 = new DevExpress.XtraCharts.DoughnutSeriesView();
            DevExpress.XtraCharts.SeriesTitle seriesTitle4 = new DevExpress.XtraCharts.SeriesTitle();
            this.m_pnlChart = new System.Windows.Forms.TableLayoutPanel();
            this.m_chartEstimateTotal = new DevExpress.XtraCharts.ChartControl();
            this.m_chartPayments = new DevExpress.XtraCharts.ChartControl();
            this.m_chartInvoiceStatus = new DevExpress.XtraCharts.ChartControl();
            this.m_chartEstimateStatus = new DevExpress.XtraCharts.ChartControl();
            this.gvcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcInvoiceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcEmptyBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcgvTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_mnuChkShowInvoiceOption = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuShowEstimate = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuShowInvoice = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuShowBothInvoice = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuConvert = new DevExpress.XtraBars.BarButtonItem();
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
            this.m_pnlTop.SuspendLayout();
            this.m_pnlChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartEstimateTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartInvoiceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartEstimateStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView4)).BeginInit();
            this.SuspendLayout();
            // 
            // m_colIcon
            // 
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            // 
            // m_grdMain
            // 
            this.m_grdMain.Location = new System.Drawing.Point(0, 216);
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
            this.m_grdMain.Size = new System.Drawing.Size(1164, 477);
            // 
            // m_barMain
            // 
            this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuChkShowInvoiceOption),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuConvert)});
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            // 
            // m_barManager
            // 
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuChkShowInvoiceOption,
            this.m_mnuShowEstimate,
            this.m_mnuShowInvoice,
            this.m_mnuShowBothInvoice,
            this.m_mnuConvert});
            this.m_barManager.MaxItemId = 49;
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
            this.m_grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gvcStatus,
            this.gvcInvoiceNumber,
            this.gvcDate,
            this.gvcDueDate,
            this.gvcFirstName,
            this.gvcLastName,
            this.gvcCompanyName,
            this.gvcEmptyBalance,
            this.gcgvTotal});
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
            this.m_grvMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gvcDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // m_splMain
            // 
            this.m_splMain.Location = new System.Drawing.Point(0, 31);
            this.m_splMain.Size = new System.Drawing.Size(1164, 693);
            // 
            // m_pnlTop
            //
            this.m_pnlTop.Controls.Add(this.m_pnlChart);
            this.m_pnlTop.Size = new System.Drawing.Size(1164, 216);
            // 
            // m_pnlChart
            // 
            this.m_pnlChart.AutoSize = true;
            this.m_pnlChart.ColumnCount = 2;
            this.m_pnlChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_pnlChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_pnlChart.Controls.Add(this.m_chartEstimateTotal, 0, 1);
            this.m_pnlChart.Controls.Add(this.m_chartPayments, 0, 0);
            this.m_pnlChart.Controls.Add(this.m_chartInvoiceStatus, 1, 0);
            this.m_pnlChart.Controls.Add(this.m_chartEstimateStatus, 1, 1);
            this.m_pnlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlChart.Location = new System.Drawing.Point(2, 2);
            this.m_pnlChart.Name = "m_pnlChart";
            this.m_pnlChart.RowCount = 2;
            this.m_pnlChart.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_pnlChart.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_pnlChart.Size = new System.Drawing.Size(1160, 212);
            this.m_pnlChart.TabIndex = 37;
            // 
            // m_chartEstimateTotal
            // 
            this.m_chartEstimateTotal.DataBindings = null;
            this.m_chartEstimateTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartEstimateTotal.Legend.Name = "Default Legend";
            this.m_chartEstimateTotal.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.m_chartEstimateTotal.Location = new System.Drawing.Point(3, 109);
            this.m_chartEstimateTotal.Name = "m_chartEstimateTotal";
            doughnutSeriesLabel1.TextPattern = "{A}: {VP:P0}";
            series1.Label = doughnutSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "Total";
            seriesPoint1.ColorSerializable = "OrangeRed";
            seriesPoint2.ColorSerializable = "YellowGreen";
            seriesPoint3.ColorSerializable = "DimGray";
            series1.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint1,
            seriesPoint2,
            seriesPoint3});
            doughnutSeriesView1.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.UsePoints;
            doughnutSeriesView1.Titles.AddRange(new DevExpress.XtraCharts.SeriesTitle[] {
            seriesTitle1});
            series1.View = doughnutSeriesView1;
            this.m_chartEstimateTotal.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            this.m_chartEstimateTotal.Size = new System.Drawing.Size(574, 100);
            this.m_chartEstimateTotal.TabIndex = 7;
            // 
            // m_chartPayments
            // 
            this.m_chartPayments.DataBindings = null;
            this.m_chartPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartPayments.Legend.Name = "Default Legend";
            this.m_chartPayments.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.m_chartPayments.Location = new System.Drawing.Point(3, 3);
            this.m_chartPayments.Name = "m_chartPayments";
            doughnutSeriesLabel2.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            doughnutSeriesLabel2.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            doughnutSeriesLabel2.TextPattern = "{A}:{VP:P0}";
            series2.Label = doughnutSeriesLabel2;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series2.Name = "Payment";
            seriesPoint4.ColorSerializable = "OrangeRed";
            seriesPoint5.ColorSerializable = "YellowGreen";
            seriesPoint6.ColorSerializable = "DimGray";
            series2.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint4,
            seriesPoint5,
            seriesPoint6});
            doughnutSeriesView2.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.UsePoints;
            doughnutSeriesView2.Titles.AddRange(new DevExpress.XtraCharts.SeriesTitle[] {
            seriesTitle2});
            series2.View = doughnutSeriesView2;
            this.m_chartPayments.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
            this.m_chartPayments.Size = new System.Drawing.Size(574, 100);
            this.m_chartPayments.TabIndex = 6;
            // 
            // m_chartInvoiceStatus
            // 
            this.m_chartInvoiceStatus.DataBindings = null;
            this.m_chartInvoiceStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartInvoiceStatus.Legend.Name = "Default Legend";
            this.m_chartInvoiceStatus.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.m_chartInvoiceStatus.Location = new System.Drawing.Point(583, 3);
            this.m_chartInvoiceStatus.Name = "m_chartInvoiceStatus";
            doughnutSeriesLabel3.Border.Visibility = DevExpress.Utils.DefaultBoolean.True;
            doughnutSeriesLabel3.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            doughnutSeriesLabel3.TextPattern = "{A}: {VP:P0}";
            series3.Label = doughnutSeriesLabel3;
            series3.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series3.Name = "Status";
            seriesPoint7.ColorSerializable = "OrangeRed";
            seriesPoint8.ColorSerializable = "Honeydew";
            seriesPoint9.ColorSerializable = "GreenYellow";
            seriesPoint10.ColorSerializable = "YellowGreen";
            series3.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint7,
            seriesPoint8,
            seriesPoint9,
            seriesPoint10});
            doughnutSeriesView3.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.UsePoints;
            doughnutSeriesView3.Titles.AddRange(new DevExpress.XtraCharts.SeriesTitle[] {
            seriesTitle3});
            series3.View = doughnutSeriesView3;
            this.m_chartInvoiceStatus.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            this.m_chartInvoiceStatus.Size = new System.Drawing.Size(574, 100);
            this.m_chartInvoiceStatus.TabIndex = 5;
            // 
            // m_chartEstimateStatus
            // 
            this.m_chartEstimateStatus.DataBindings = null;
            this.m_chartEstimateStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartEstimateStatus.Legend.Name = "Default Legend";
            this.m_chartEstimateStatus.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.m_chartEstimateStatus.Location = new System.Drawing.Point(583, 109);
            this.m_chartEstimateStatus.Name = "m_chartEstimateStatus";
            doughnutSeriesLabel4.Border.Visibility = DevExpress.Utils.DefaultBoolean.True;
            doughnutSeriesLabel4.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            doughnutSeriesLabel4.TextPattern = "{A}: {VP:P0}";
            series4.Label = doughnutSeriesLabel4;
            series4.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series4.Name = "Status";
            seriesPoint11.ColorSerializable = "OrangeRed";
            seriesPoint12.ColorSerializable = "YellowGreen";
            series4.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint11,
            seriesPoint12});
            doughnutSeriesView4.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.UsePoints;
            doughnutSeriesView4.Titles.AddRange(new DevExpress.XtraCharts.SeriesTitle[] {
            seriesTitle4});
            series4.View = doughnutSeriesView4;
            this.m_chartEstimateStatus.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series4};
            this.m_chartEstimateStatus.Size = new System.Drawing.Size(574, 100);
            this.m_chartEstimateStatus.TabIndex = 5;
            // 
            // gvcStatus
            // 
            this.gvcStatus.Caption = "Status";
            this.gvcStatus.Name = "gvcStatus";
            this.gvcStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gvcStatus.OptionsColumn.FixedWidth = true;
            this.gvcStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gvcStatus.Visible = true;
            this.gvcStatus.VisibleIndex = 1;
            this.gvcStatus.Width = 80;
            // 
            // gvcInvoiceNumber
            // 
            this.gvcInvoiceNumber.Caption = "Number";
            this.gvcInvoiceNumber.Name = "gvcInvoiceNumber";
            this.gvcInvoiceNumber.OptionsColumn.FixedWidth = true;
            this.gvcInvoiceNumber.Visible = true;
            this.gvcInvoiceNumber.VisibleIndex = 2;
            this.gvcInvoiceNumber.Width = 60;
            // 
            // gvcDate
            // 
            this.gvcDate.Caption = "Date";
            this.gvcDate.Name = "gvcDate";
            this.gvcDate.OptionsColumn.FixedWidth = true;
            this.gvcDate.Width = 65;
            // 
            // gvcDueDate
            // 
            this.gvcDueDate.Caption = "DueDate";
            this.gvcDueDate.Name = "gvcDueDate";
            this.gvcDueDate.OptionsColumn.FixedWidth = true;
            this.gvcDueDate.Visible = true;
            this.gvcDueDate.VisibleIndex = 3;
            this.gvcDueDate.Width = 70;
            // 
            // gvcFirstName
            // 
            this.gvcFirstName.Caption = "FirstName";
            this.gvcFirstName.Name = "gvcFirstName";
            this.gvcFirstName.OptionsColumn.FixedWidth = true;
            this.gvcFirstName.Visible = true;
            this.gvcFirstName.VisibleIndex = 4;
            this.gvcFirstName.Width = 70;
            // 
            // gvcLastName
            // 
            this.gvcLastName.Caption = "LastName";
            this.gvcLastName.Name = "gvcLastName";
            this.gvcLastName.OptionsColumn.FixedWidth = true;
            this.gvcLastName.Visible = true;
            this.gvcLastName.VisibleIndex = 5;
            this.gvcLastName.Width = 70;
            // 
            // gvcCompanyName
            // 
            this.gvcCompanyName.Caption = "CompanyName";
            this.gvcCompanyName.MinWidth = 80;
            this.gvcCompanyName.Name = "gvcCompanyName";
            this.gvcCompanyName.OptionsColumn.FixedWidth = true;
            this.gvcCompanyName.Visible = true;
            this.gvcCompanyName.VisibleIndex = 6;
            this.gvcCompanyName.Width = 80;
            // 
            // gvcEmptyBalance
            // 
            this.gvcEmptyBalance.Caption = "Balance";
            this.gvcEmptyBalance.Name = "gvcEmptyBalance";
            this.gvcEmptyBalance.OptionsColumn.FixedWidth = true;
            this.gvcEmptyBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "{0:N2}")});
            this.gvcEmptyBalance.Width = 100;
            // 
            // gcgvTotal
            // 
            this.gcgvTotal.Caption = "Total";
            this.gcgvTotal.Name = "gcgvTotal";
            this.gcgvTotal.OptionsColumn.FixedWidth = true;
            this.gcgvTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "{0:N2}")});
            this.gcgvTotal.Visible = true;
            this.gcgvTotal.VisibleIndex = 7;
            this.gcgvTotal.Width = 100;
            // 
            // m_mnuChkShowInvoiceOption
            // 
            this.m_mnuChkShowInvoiceOption.Caption = "Show Estimate";
            this.m_mnuChkShowInvoiceOption.Id = 42;
            this.m_mnuChkShowInvoiceOption.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowEstimate),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowBothInvoice)});
            this.m_mnuChkShowInvoiceOption.Name = "m_mnuChkShowInvoiceOption";
            this.m_mnuChkShowInvoiceOption.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // m_mnuShowEstimate
            // 
            this.m_mnuShowEstimate.Caption = "Show Estimate";
            this.m_mnuShowEstimate.Id = 43;
            this.m_mnuShowEstimate.Name = "m_mnuShowEstimate";
            // 
            // m_mnuShowInvoice
            // 
            this.m_mnuShowInvoice.Caption = "Show Invoice";
            this.m_mnuShowInvoice.Id = 44;
            this.m_mnuShowInvoice.Name = "m_mnuShowInvoice";
            // 
            // m_mnuShowBothInvoice
            // 
            this.m_mnuShowBothInvoice.Caption = "Both";
            this.m_mnuShowBothInvoice.Id = 45;
            this.m_mnuShowBothInvoice.Name = "m_mnuShowBothInvoice";
            // 
            // m_mnuConvert
            // 
            this.m_mnuConvert.Caption = "Convert to Invoice";
            this.m_mnuConvert.Id = 48;
            this.m_mnuConvert.Name = "m_mnuConvert";
            // 
            // CtrlInvoiceBaseBasePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlInvoiceBaseBasePanel";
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
            this.m_pnlTop.ResumeLayout(false);
            this.m_pnlTop.PerformLayout();
            this.m_pnlChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartEstimateTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartInvoiceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartEstimateStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
