/*
 * Shows a gathering's attendees in a read-only DevExpress grid, filtered by a report type, and
 * exports the grid to an .xls file. The constructor builds the controls, applies icons and the
 * saved layout, sets translated captions and then wires handlers. The caller must then call
 * LoadCustomReport, which binds the data and sets _gathering; ExportExcel and InitLanguage both
 * read _gathering. Language changes re-run caption setup on the UI thread. Closing the form saves
 * the layout, and Dispose detaches from the static language event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework.Gathering;
using PELDEBEX.Client.Config;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using PELDEBEX.ServerCluster.Object;
using DevExpress.XtraGrid.Views.Base;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// 自定义报表统计
    /// </summary>
    public class FrmCustomReportGathering : DevExpress.XtraEditors.XtraForm
    {
        #region 字段定义

        /// <summary>
        /// Shared by all instances and set in the static constructor; only the export failure path
        /// writes to it.
        /// </summary>
        private static readonly ILogger _logger;
        /// <summary>
        /// Stays null until LoadCustomReport runs, which is why ExportExcel and InitLanguage check
        /// it before use.
        /// </summary>
        private PELDEBEX.ServerCluster.Module.Gathering _gathering;

        private IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar m_barTools;
        private DevExpress.XtraBars.BarButtonItem BarButtonExport;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.SaveFileDialog exportExcelDlg;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_rpIcn;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColType;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColIsCompany;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColRetrieved;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColRetrievedTimes;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColRetrievedPrice;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColCollected;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColCollectedTimes;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColCollectedPrice;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColFinalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColCollectedAmount;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColRemainAmount;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColConsumePrice;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColCode;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColID;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_rpIsCompany;

        #endregion

        #region 构造函数
        public FrmCustomReportGathering()
        {
            // Must run first, because InitUI, InitLanguage and RegisterEvents all dereference the
            // controls it creates. InitLanguage runs before any gathering is loaded, so the title
            // keeps its designer text until LoadCustomReport.
            this.InitializeComponent();

            this.InitUI();
            this.InitLanguage();
            this.RegisterEvents();
        }
        #endregion

        #region InitUI

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitUI()
        {
            // Keeps data settings such as filters out of the layout stored on close and restored
            // below, so per-report filters set in LoadCustomReport do not come back from a saved
            // layout.
            this.m_gridView.OptionsLayout.StoreDataSettings = false;
            this.barManager1.Images = ControlIconList.ImageList;
            this.BarButtonExport.ImageIndex = ControlIconList.Excel;
            this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Gathering]);
            this.m_rpIcn.SmallImages = ControlIconList.ImageList;
            // Each item's value equals its image index, so the integer the unbound icon column
            // returns (for example ControlIconList.Company for a company row) matches an item and
            // shows that image.
            this.m_rpIcn.Items.AddRange(
             new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Company, ControlIconList.Company),
                  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Contact, ControlIconList.Contact)});

            // The key and form name must match SaveLayout in OnFormClosed, so a layout saved on
            // close is restored on the next open.
            PELDEBEX.Client.Config.Layout.InstanceOf().LoadLayout("CustomReportGathering", this.Name, this);
        }

        #endregion

        #region RegisterEvents

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvents()
        {
            // LanguageService is static and would keep this form reachable, so Dispose removes
            // this handler.
            LanguageService.LanguageChanged += this.OnLanguageChanged;
            this.m_gridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.m_gridView_CustomUnboundColumnData);
            this.BarButtonExport.ItemClick += new ItemClickEventHandler(this.CommonHandler);
            this.Closed += this.OnFormClosed;
        }

        #endregion

        #region EventHandler

        private void CommonHandler(object sender, ItemClickEventArgs e)
        {
            // The previous cursor is restored in finally, so the wait cursor does not stay up if
            // the export path throws.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Export is the only bar item handled; clicks from other items do nothing.
                if (e.Item == this.BarButtonExport)
                {
                    this.ExportExcel();
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private void ExportExcel()
        {
            // Before LoadCustomReport, or when the gathering name is blank, the designer default
            // "Export" stays as the suggested file name.
            if (!String.IsNullOrWhiteSpace(this._gathering?.Name))
            {
                this.exportExcelDlg.FileName = this._gathering.Name;
            }
            if (this.exportExcelDlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.m_gridView.ExportToXls(exportExcelDlg.FileName);
                }
                catch (Exception error)
                {
                    // On failure the error is logged and a message is shown; the dialog is not
                    // reopened.
                    _logger.LogError(error, "Export File:");
                    PELDEBEXMessageBox.Show(LanguageService.GetString("ExportFailed"), LanguageService.GetString("ExportFileCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Binds the gathering's attendees and applies column filters for the chosen report;
        /// gathering must not be null because it is dereferenced straight away. Both filters are
        /// cleared first so a second call on the same form does not keep the previous report's
        /// filter. BeGotAccount keeps rows where IsCompany is false. NoRageGatherings keeps rows
        /// where IsCompany is true and RetrievedTimes equals 0. DoNotReceiveButReceivable keeps
        /// rows where IsCompany is true and RetrievedTimes is not 0. Any other value leaves every
        /// row visible.
        /// </summary>
        public void LoadCustomReport(PELDEBEX.ServerCluster.Module.Gathering gathering, CustomReportGatheringType orderType)
        {
            this._gathering = gathering;
            this.m_gridControl.DataSource = gathering.Attendees;

            // Same caption text as in InitLanguage, so a later language change rebuilds the same
            // title in the new language.
            this.Text = LanguageService.GetString("FrmAttendeesGatheringCaption", LanguageService.GetString("CompanyLabel"), this._gathering.Name);

            this.m_gridColIsCompany.FilterInfo = ColumnFilterInfo.Empty;
            this.m_gridColRetrievedTimes.FilterInfo = ColumnFilterInfo.Empty;
            switch (orderType)
            {
                case CustomReportGatheringType.BeGotAccount:
                    this.m_gridColIsCompany.FilterInfo = new ColumnFilterInfo(this.m_gridColIsCompany, false);
                    break;
                case CustomReportGatheringType.NoRageGatherings:
                    this.m_gridColIsCompany.FilterInfo = new ColumnFilterInfo(this.m_gridColIsCompany, true);
                    this.m_gridColRetrievedTimes.FilterInfo = new ColumnFilterInfo(this.m_gridColRetrievedTimes, 0);

                    break;
                case CustomReportGatheringType.DoNotReceiveButReceivable:
                    this.m_gridColIsCompany.FilterInfo = new ColumnFilterInfo(this.m_gridColIsCompany, true);
                    // The value constructor only expresses equality, so an inequality is written
                    // as a criteria string built from the field name, giving "[RetrievedTimes] <>
                    // 0".
                    this.m_gridColRetrievedTimes.FilterInfo = new ColumnFilterInfo("[" + this.m_gridColRetrievedTimes.FieldName + "] <> 0");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Supplies the value of the unbound integer icon column per row: a company gives
        /// ControlIconList.Company and a contact gives ControlIconList.Contact. Rows that are not
        /// GatheringAttendee, or have another entity type, leave e.Value unset and show no icon.
        /// </summary>
        private void m_gridView_CustomUnboundColumnData(Object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == this.m_gridColIcon && e.IsGetData)
            {
                GatheringAttendee customerID = e.Row as GatheringAttendee;
                if (customerID == null)
                {
                    return;
                }

                if (customerID.EntityType == EntityType.Company)
                {
                    e.Value = ControlIconList.Company;
                }
                else if (customerID.EntityType == EntityType.Contact)
                {
                    e.Value = ControlIconList.Contact;
                }
            }

        }
        #endregion

        #region OnFormClosed

        /// <summary>
        /// OnFormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosed(object sender, System.EventArgs e)
        {
            // Pairs with LoadLayout in InitUI under the same key.
            PELDEBEX.Client.Config.Layout.InstanceOf().SaveLayout("CustomReportGathering", this.Name, this);
        }
        #endregion

        #region InitLanguage

        /// <summary>
        /// 语言改变，执行该操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLanguageChanged(object sender, String e)
        {
            // LanguageChanged may be raised off the UI thread. BeginInvoke posts InitLanguage to
            // the form's thread without waiting for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.InitLanguage));
                return;
            }
            else
            {
                this.InitLanguage();
            }
        }

        /// <summary>
        /// 初始化资源文件
        /// </summary>
        private void InitLanguage()
        {
            // The title needs the gathering name, so it is rebuilt only after LoadCustomReport has
            // run.
            if (this._gathering != null)
            {
                this.Text = LanguageService.GetString("FrmAttendeesGatheringCaption", LanguageService.GetString("CompanyLabel"), this._gathering.Name);
            }
            this.m_gridColType.Caption = LanguageService.GetString("RetrievedType");
            this.m_gridColIsCompany.Caption = LanguageService.GetString("gatheringAttendees");
            // The inner lookup is passed as a format argument to the outer "Receive" string, so
            // both parts follow the current language.
            this.m_gridColRetrieved.Caption = LanguageService.GetString("Receive", LanguageService.GetString("TimeSumPrice"));
            this.m_gridColRetrievedTimes.Caption = LanguageService.GetString("AttendeesTimes");
            this.m_gridColRetrievedPrice.Caption = LanguageService.GetString("ReceiveTimes");
            this.m_gridColCollected.Caption = LanguageService.GetString("Receive", LanguageService.GetString("NotCollectedTimes"));
            this.m_gridColCollectedTimes.Caption = LanguageService.GetString("AttendeesTimes");
            this.m_gridColCollectedPrice.Caption = LanguageService.GetString("ReceiveTimes");
            this.m_gridColFinalAmount.Caption = LanguageService.GetString("ExpendituresAmount");
            this.m_gridColCollectedAmount.Caption = LanguageService.GetString("ReceivedAmount");
            this.m_gridColRemainAmount.Caption = LanguageService.GetString("arrearage");
            this.BarButtonExport.Caption = LanguageService.GetString("ToolBarExportCaption");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the static event; components disposes the bar manager it contains.
                LanguageService.LanguageChanged -= this.OnLanguageChanged;
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Column FieldName values bind to attendee properties such as Code, IsCompany and
        /// RetrievedTimes. The icon column is unbound and is filled by
        /// m_gridView_CustomUnboundColumnData. The Type, ConsumePrice and ID columns are never made
        /// visible. m_rpIsCompany shows Yes or No for the boolean IsCompany values. BeginInit and
        /// EndInit wrap the setup so the components apply their settings together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.m_barTools = new DevExpress.XtraBars.Bar();
            this.BarButtonExport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.exportExcelDlg = new System.Windows.Forms.SaveFileDialog();
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridColIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_rpIcn = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_gridColCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColIsCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_rpIsCompany = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_gridColRetrieved = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColRetrievedTimes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColRetrievedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColCollected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColCollectedTimes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColCollectedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColFinalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColCollectedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColRemainAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColConsumePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColID = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rpIcn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rpIsCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_barTools});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarButtonExport});
            this.barManager1.MaxItemId = 1;
            // 
            // m_barTools
            // 
            this.m_barTools.BarName = "Tools";
            this.m_barTools.DockCol = 0;
            this.m_barTools.DockRow = 0;
            this.m_barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonExport)});
            this.m_barTools.OptionsBar.AllowQuickCustomization = false;
            this.m_barTools.OptionsBar.UseWholeRow = true;
            this.m_barTools.Text = "Tools";
            // 
            // BarButtonExport
            // 
            this.BarButtonExport.Caption = "Export";
            this.BarButtonExport.Id = 0;
            this.BarButtonExport.Name = "BarButtonExport";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(710, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 602);
            this.barDockControlBottom.Size = new System.Drawing.Size(710, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 573);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(710, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 573);
            // 
            // exportExcelDlg
            // 
            this.exportExcelDlg.DefaultExt = "xls";
            this.exportExcelDlg.FileName = "Export";
            this.exportExcelDlg.Filter = "Excel (*.xls)|*.xls";
            // 
            // m_gridControl
            // 
            this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl.Location = new System.Drawing.Point(0, 29);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_rpIcn,
            this.m_rpIsCompany});
            this.m_gridControl.Size = new System.Drawing.Size(710, 573);
            this.m_gridControl.TabIndex = 7;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColIcon,
            this.m_gridColCode,
            this.m_gridColName,
            this.m_gridColType,
            this.m_gridColIsCompany,
            this.m_gridColRetrieved,
            this.m_gridColRetrievedTimes,
            this.m_gridColRetrievedPrice,
            this.m_gridColCollected,
            this.m_gridColCollectedTimes,
            this.m_gridColCollectedPrice,
            this.m_gridColFinalAmount,
            this.m_gridColCollectedAmount,
            this.m_gridColRemainAmount,
            this.m_gridColConsumePrice,
            this.m_gridColID});
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsBehavior.ReadOnly = true;
            this.m_gridView.OptionsView.ColumnAutoWidth = false;
            this.m_gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            // 
            // m_gridColIcon
            // 
            this.m_gridColIcon.ColumnEdit = this.m_rpIcn;
            this.m_gridColIcon.FieldName = "m_gridColIcon";
            this.m_gridColIcon.Name = "m_gridColIcon";
            this.m_gridColIcon.OptionsColumn.AllowEdit = false;
            this.m_gridColIcon.OptionsColumn.AllowFocus = false;
            this.m_gridColIcon.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridColIcon.OptionsColumn.AllowIncrementalSearch = false;
            this.m_gridColIcon.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridColIcon.OptionsColumn.AllowMove = false;
            this.m_gridColIcon.OptionsColumn.AllowShowHide = false;
            this.m_gridColIcon.OptionsColumn.AllowSize = false;
            this.m_gridColIcon.OptionsColumn.ReadOnly = true;
            this.m_gridColIcon.OptionsColumn.ShowCaption = false;
            this.m_gridColIcon.OptionsFilter.AllowAutoFilter = false;
            this.m_gridColIcon.OptionsFilter.AllowFilter = false;
            this.m_gridColIcon.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.m_gridColIcon.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.m_gridColIcon.Visible = true;
            this.m_gridColIcon.VisibleIndex = 0;
            this.m_gridColIcon.Width = 25;
            // 
            // m_rpIcn
            // 
            this.m_rpIcn.AutoHeight = false;
            this.m_rpIcn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_rpIcn.Name = "m_rpIcn";
            // 
            // m_gridColCode
            // 
            this.m_gridColCode.Caption = "Code";
            this.m_gridColCode.FieldName = "Code";
            this.m_gridColCode.Name = "m_gridColCode";
            this.m_gridColCode.Visible = true;
            this.m_gridColCode.VisibleIndex = 1;
            // 
            // m_gridColName
            // 
            this.m_gridColName.Caption = "Name";
            this.m_gridColName.FieldName = "Name";
            this.m_gridColName.Name = "m_gridColName";
            this.m_gridColName.Visible = true;
            this.m_gridColName.VisibleIndex = 2;
            // 
            // m_gridColType
            // 
            this.m_gridColType.Caption = "Type";
            this.m_gridColType.FieldName = "Type";
            this.m_gridColType.MinWidth = 80;
            this.m_gridColType.Name = "m_gridColType";
            this.m_gridColType.OptionsColumn.AllowEdit = false;
            this.m_gridColType.OptionsColumn.ReadOnly = true;
            this.m_gridColType.Width = 103;
            // 
            // m_gridColIsCompany
            // 
            this.m_gridColIsCompany.Caption = "Company";
            this.m_gridColIsCompany.ColumnEdit = this.m_rpIsCompany;
            this.m_gridColIsCompany.FieldName = "IsCompany";
            this.m_gridColIsCompany.Name = "m_gridColIsCompany";
            this.m_gridColIsCompany.Visible = true;
            this.m_gridColIsCompany.VisibleIndex = 3;
            this.m_gridColIsCompany.Width = 90;
            // 
            // m_rpIsCompany
            // 
            this.m_rpIsCompany.AutoHeight = false;
            this.m_rpIsCompany.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_rpIsCompany.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Yes", true, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("No", false, -1)});
            this.m_rpIsCompany.Name = "m_rpIsCompany";
            // 
            // m_gridColRetrieved
            // 
            this.m_gridColRetrieved.Caption = "Retrieved";
            this.m_gridColRetrieved.FieldName = "Retrieved";
            this.m_gridColRetrieved.Name = "m_gridColRetrieved";
            this.m_gridColRetrieved.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridColRetrieved.Visible = true;
            this.m_gridColRetrieved.VisibleIndex = 4;
            this.m_gridColRetrieved.Width = 85;
            // 
            // m_gridColRetrievedTimes
            // 
            this.m_gridColRetrievedTimes.Caption = "Times";
            this.m_gridColRetrievedTimes.FieldName = "RetrievedTimes";
            this.m_gridColRetrievedTimes.Name = "m_gridColRetrievedTimes";
            this.m_gridColRetrievedTimes.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridColRetrievedTimes.Visible = true;
            this.m_gridColRetrievedTimes.VisibleIndex = 5;
            this.m_gridColRetrievedTimes.Width = 57;
            // 
            // m_gridColRetrievedPrice
            // 
            this.m_gridColRetrievedPrice.Caption = "Price";
            this.m_gridColRetrievedPrice.FieldName = "RetrievedPrice";
            this.m_gridColRetrievedPrice.Name = "m_gridColRetrievedPrice";
            this.m_gridColRetrievedPrice.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridColRetrievedPrice.Visible = true;
            this.m_gridColRetrievedPrice.VisibleIndex = 6;
            this.m_gridColRetrievedPrice.Width = 58;
            // 
            // m_gridColCollected
            // 
            this.m_gridColCollected.Caption = "Collected";
            this.m_gridColCollected.FieldName = "Collected";
            this.m_gridColCollected.Name = "m_gridColCollected";
            this.m_gridColCollected.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridColCollected.Visible = true;
            this.m_gridColCollected.VisibleIndex = 7;
            this.m_gridColCollected.Width = 74;
            // 
            // m_gridColCollectedTimes
            // 
            this.m_gridColCollectedTimes.Caption = "Times";
            this.m_gridColCollectedTimes.FieldName = "CollectedTimes";
            this.m_gridColCollectedTimes.Name = "m_gridColCollectedTimes";
            this.m_gridColCollectedTimes.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridColCollectedTimes.Visible = true;
            this.m_gridColCollectedTimes.VisibleIndex = 8;
            this.m_gridColCollectedTimes.Width = 62;
            // 
            // m_gridColCollectedPrice
            // 
            this.m_gridColCollectedPrice.Caption = "Price";
            this.m_gridColCollectedPrice.FieldName = "CollectedPrice";
            this.m_gridColCollectedPrice.Name = "m_gridColCollectedPrice";
            this.m_gridColCollectedPrice.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridColCollectedPrice.Visible = true;
            this.m_gridColCollectedPrice.VisibleIndex = 9;
            this.m_gridColCollectedPrice.Width = 56;
            // 
            // m_gridColFinalAmount
            // 
            this.m_gridColFinalAmount.Caption = "Final Amount";
            this.m_gridColFinalAmount.DisplayFormat.FormatString = "n2";
            this.m_gridColFinalAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_gridColFinalAmount.FieldName = "FinalAmount";
            this.m_gridColFinalAmount.Name = "m_gridColFinalAmount";
            this.m_gridColFinalAmount.Visible = true;
            this.m_gridColFinalAmount.VisibleIndex = 10;
            this.m_gridColFinalAmount.Width = 80;
            // 
            // m_gridColCollectedAmount
            // 
            this.m_gridColCollectedAmount.Caption = "Collected Amount";
            this.m_gridColCollectedAmount.DisplayFormat.FormatString = "n2";
            this.m_gridColCollectedAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_gridColCollectedAmount.FieldName = "CollectedAmount";
            this.m_gridColCollectedAmount.Name = "m_gridColCollectedAmount";
            this.m_gridColCollectedAmount.Visible = true;
            this.m_gridColCollectedAmount.VisibleIndex = 11;
            this.m_gridColCollectedAmount.Width = 80;
            // 
            // m_gridColRemainAmount
            // 
            this.m_gridColRemainAmount.Caption = "Remain Amount";
            this.m_gridColRemainAmount.FieldName = "RemainAmount";
            this.m_gridColRemainAmount.Name = "m_gridColRemainAmount";
            this.m_gridColRemainAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "RemainAmount", "{0}")});
            this.m_gridColRemainAmount.Visible = true;
            this.m_gridColRemainAmount.VisibleIndex = 12;
            this.m_gridColRemainAmount.Width = 80;
            // 
            // m_gridColConsumePrice
            // 
            this.m_gridColConsumePrice.Caption = "ConsumePrice";
            this.m_gridColConsumePrice.FieldName = "ConsumePrice";
            this.m_gridColConsumePrice.Name = "m_gridColConsumePrice";
            // 
            // m_gridColID
            // 
            this.m_gridColID.Caption = "ID";
            this.m_gridColID.FieldName = "ID";
            this.m_gridColID.Name = "m_gridColID";
            // 
            // FrmCustomReportGathering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 602);
            this.Controls.Add(this.m_gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmCustomReportGathering";
            this.Text = "FrmCustomReportGathering";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rpIcn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rpIsCompany)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 静态构造函数

        /// <summary>
        /// Runs before the type is first used, so _logger is set before any export can fail; the
        /// reflection call resolves to this class as the logger's category type.
        /// </summary>
        static FrmCustomReportGathering()
        {
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        }
        #endregion
    }
}
