/*
 * Lists waybills in a read-only DevExpress grid panel built on the generic base panel. The
 * constructor creates six waybill columns, sets the icon and menu check states, binds each column
 * to a field name from CommandExec, then hooks a handler that shows the delivery time in local
 * time. The overrides tell the base which server data source, names, item type, icon and list view
 * model to use. Language changes refresh the column captions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public class CtrlWaybillBasePanel : CtrlWaybillBasePanelBase
    {
        #region Fields

        /// <summary>The action of the detail module (the waybill previewer) that shows the focused waybill.</summary>
        protected const string HandlerWhenListFocusChanged = "SHOW_DETAIL";

        private IContainer components;
        protected GridColumn m_colPickupAtStreet;
        protected GridColumn m_colStatus;
        protected GridColumn m_colDeliverToDate;
        protected GridColumn m_colDeliverToTime;
        protected GridColumn m_colWaybillNumber;
        protected GridColumn m_colDeliverToStreet;
        protected RepositoryItemTextEdit m_repStatus;

        #endregion

        #region Constructors

        public CtrlWaybillBasePanel()
        {
            // The steps must stay in this order: InitializeComponent creates the columns that
            // InitializeValue and the handler use, so running those first would hit null fields.
            InitializeComponent();
            InitializeData();
            InitializeValue();
            Event_On_Column_Event();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Khoi tao data
        /// </summary>
        private void InitializeData()
        {
            SuspendLayout();

            // The icon column shows the same waybill image in its header that GetIcon returns for
            // every row.
            m_colIcon.Image = ControlIconList.ImageList.Images[ControlIconList.Waybill];

            // The menu check marks mirror the base panel's current CreatedByMe and SharedWithMe
            // filters.
            m_mnuCreatedByMe.Checked  = CreatedByMe;
            m_mnuSharedToMe.Checked   = SharedWithMe;
            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Khởi tạo giá trị cho control.
        /// </summary>
        private void InitializeValue()
        {
            m_colStatus.FieldName        = CommandExec.PELDEBEX_Waybill_Status_Command;
            m_colPickupAtStreet.FieldName = CommandExec.PELDEBEX_Waybill_PickupAtStreet_Command;
            m_colDeliverToStreet.FieldName = CommandExec.PELDEBEX_Waybill_DeliverToStreet_Command;
            // The date and time columns are bound to the same field; only the time column's text
            // is reformatted by the display-text handler.
            m_colDeliverToDate.FieldName  = CommandExec.PELDEBEX_Waybill_String_Command;
            m_colDeliverToTime.FieldName  = CommandExec.PELDEBEX_Waybill_String_Command;
            m_colWaybillNumber.FieldName  = CommandExec.PELDEBEX_Waybill_WaybillNumber_Command;
        }

        /// <summary>
        /// Register event cho cac cot
        /// </summary>
        private void Event_On_Column_Event()
        {
            m_grvMain.CustomColumnDisplayText += On_Event_Custom_Column_Display_Text;
        }

        /// <summary>
        /// Xử lý sự kiện custom column display text
        /// </summary>
        private void On_Event_Custom_Column_Display_Text(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Rows with this index are skipped, so the handler only formats ordinary data rows.
            if (e.ListSourceRowIndex == int.MinValue) return;
            // Empty cells keep their default text instead of being cast below.
            if (e.Value == null) return;

            // Show DeliverToTime as local short time
            if (e.Column == m_colDeliverToTime)
            {
                // ToLocalTime converts from UTC, so 14:30 UTC in a UTC+7 zone shows as the
                // short-time form of 21:30.
                DateTime dt = (DateTime)e.Value;
                e.DisplayText = dt.ToLocalTime().ToShortTimeString();
            }
        }

        #endregion Private methods

        #region Abstract methods


        /// <summary>
        /// The base panel reads and lists waybills through the server's waybill data access.
        /// </summary>
        protected override PELDEBEX.Client.Access.Proxy.IEntityDB<Waybill, WaybillListView> EntityDB
        {
            get { return ServerProvider.Server.WaybillDB; }
        }

        protected override string EntityName
        {
            get { return ItemName.Waybill; }
        }

        protected override string EntityNamePlural
        {
            get { return ItemName.WaybillPlural; }
        }

        protected override ItemType CurrentItemType
        {
            get { return ItemType.Waybill; }
        }

        protected override Image GetIcon(WaybillListView listView)
        {
            return ControlIconList.ImageList.Images[ControlIconList.Waybill];
        }

        protected override WaybillListViewModel CreateListViewModel(ListResponse<WaybillListView> listViews)
        {
            return new WaybillListViewModel(listViews);
        }

        protected override void Edit(WaybillListView listView)
        {
        }

        /// <summary>
        /// The base captions are refreshed first, then the designer's English captions are replaced
        /// with the names from the waybill field configuration.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            m_colStatus.Caption      = WaybillFieldsConfig.InstanceOf().Status.ToString();
            m_colPickupAtStreet.Caption = WaybillFieldsConfig.InstanceOf().PickupAtStreet.ToString();
            m_colDeliverToStreet.Caption = WaybillFieldsConfig.InstanceOf().DeliverToStreet.ToString();
            m_colDeliverToDate.Caption  = WaybillFieldsConfig.InstanceOf().DeliverToDate.ToString();
            m_colDeliverToTime.Caption  = WaybillFieldsConfig.InstanceOf().DeliverToTime.ToString();
            m_colWaybillNumber.Caption  = WaybillFieldsConfig.InstanceOf().WaybillNumber.ToString();
        }

        #endregion Abstract Methods

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the changes to the inherited grid, bar and split controls
        /// so that they apply their settings in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            m_colPickupAtStreet = new GridColumn();
            m_colStatus = new GridColumn();
            m_repStatus = new RepositoryItemTextEdit();
            m_colDeliverToDate = new GridColumn();
            m_colDeliverToTime = new GridColumn();
            m_colWaybillNumber = new GridColumn();
            m_colDeliverToStreet = new GridColumn();
            ((ISupportInitialize)m_grdMain).BeginInit();
            ((ISupportInitialize)m_barManager).BeginInit();
            ((ISupportInitialize)m_ppuMain).BeginInit();
            ((ISupportInitialize)m_bdsMain).BeginInit();
            ((ISupportInitialize)m_grvMain).BeginInit();
            ((ISupportInitialize)m_repPictureEdit).BeginInit();
            ((ISupportInitialize)m_bdsListView).BeginInit();
            ((ISupportInitialize)m_splMain).BeginInit();
            m_splMain.SuspendLayout();
            ((ISupportInitialize)m_pucDateBrowser).BeginInit();
            ((ISupportInitialize)m_pnlTop).BeginInit();
            ((ISupportInitialize)m_repStatus).BeginInit();
            SuspendLayout();
            // 
            // m_colIcon
            // 
            m_colIcon.OptionsColumn.AllowSize = false;
            m_colIcon.OptionsColumn.AllowSort = DefaultBoolean.True;
            m_colIcon.OptionsColumn.FixedWidth = true;
            m_colIcon.OptionsColumn.ShowCaption = false;
            m_colIcon.OptionsFilter.AllowFilter = false;
            // 
            // m_grdMain
            // 
            m_grdMain.Location = new Point(0, 4);
            m_grdMain.RepositoryItems.AddRange(new RepositoryItem[] { m_repPictureEdit, m_repStatus });
            m_grdMain.Size = new Size(1164, 689);
            // 
            // m_barMain
            // 
            m_barMain.OptionsBar.AllowQuickCustomization = false;
            m_barMain.OptionsBar.DisableClose = true;
            m_barMain.OptionsBar.DisableCustomization = true;
            m_barMain.OptionsBar.UseWholeRow = true;
            // 
            // m_grvMain
            // 
            m_grvMain.Appearance.Empty.BackColor = Color.FromArgb(236, 246, 255);
            m_grvMain.Appearance.Empty.Options.UseBackColor = true;
            m_grvMain.Appearance.EvenRow.BackColor = Color.FromArgb(236, 246, 255);
            m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
            m_grvMain.Appearance.FocusedRow.BackColor = Color.FromArgb(38, 109, 189);
            m_grvMain.Appearance.FocusedRow.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            m_grvMain.Appearance.FocusedRow.ForeColor = Color.White;
            m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
            m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
            m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
            m_grvMain.Appearance.HorzLine.BackColor = Color.FromArgb(104, 184, 251);
            m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
            m_grvMain.Appearance.OddRow.BackColor = Color.FromArgb(247, 251, 255);
            m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
            m_grvMain.Appearance.SelectedRow.BackColor = Color.FromArgb(83, 155, 215);
            m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
            m_grvMain.Columns.AddRange(new GridColumn[] { m_colStatus, m_colPickupAtStreet, m_colDeliverToStreet, m_colDeliverToDate, m_colDeliverToTime, m_colWaybillNumber });
            m_grvMain.OptionsBehavior.Editable = false;
            m_grvMain.OptionsBehavior.ReadOnly = true;
            m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_grvMain.OptionsSelection.MultiSelect = true;
            m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
            m_grvMain.OptionsView.EnableAppearanceOddRow = true;
            m_grvMain.OptionsView.ShowFooter = true;
            m_grvMain.OptionsView.ShowGroupPanel = false;
            m_grvMain.OptionsView.ShowIndicator = false;
            m_grvMain.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            m_grvMain.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(m_colDeliverToDate, ColumnSortOrder.Descending) });
            // 
            // m_splMain
            // 
            m_splMain.Location = new Point(0, 31);
            m_splMain.Size = new Size(1164, 693);
            // 
            // m_colPickupAtStreet
            // 
            m_colPickupAtStreet.Caption = "Pickup Street";
            m_colPickupAtStreet.Name = "m_colPickupAtStreet";
            m_colPickupAtStreet.OptionsColumn.FixedWidth = true;
            m_colPickupAtStreet.Visible = true;
            m_colPickupAtStreet.VisibleIndex = 2;
            m_colPickupAtStreet.Width = 150;
            // 
            // m_colStatus
            // 
            m_colStatus.Caption = "Status";
            m_colStatus.ColumnEdit = m_repStatus;
            m_colStatus.Name = "m_colStatus";
            m_colStatus.OptionsColumn.FixedWidth = true;
            m_colStatus.Visible = true;
            m_colStatus.VisibleIndex = 1;
            m_colStatus.Width = 100;
            // 
            // m_repStatus
            // 
            m_repStatus.AutoHeight = false;
            m_repStatus.Name = "m_repStatus";
            // 
            // m_colDeliverToDate
            // 
            m_colDeliverToDate.Caption = "Date";
            m_colDeliverToDate.Name = "m_colDeliverToDate";
            m_colDeliverToDate.OptionsColumn.FixedWidth = true;
            m_colDeliverToDate.Visible = true;
            m_colDeliverToDate.VisibleIndex = 4;
            m_colDeliverToDate.Width = 76;
            // 
            // m_colDeliverToTime
            // 
            m_colDeliverToTime.Caption = "Time";
            m_colDeliverToTime.Name = "m_colDeliverToTime";
            m_colDeliverToTime.OptionsColumn.FixedWidth = true;
            m_colDeliverToTime.Visible = true;
            m_colDeliverToTime.VisibleIndex = 5;
            m_colDeliverToTime.Width = 60;
            // 
            // m_colWaybillNumber
            // 
            m_colWaybillNumber.Caption = "Waybill Number";
            m_colWaybillNumber.Name = "m_colWaybillNumber";
            m_colWaybillNumber.OptionsColumn.FixedWidth = true;
            m_colWaybillNumber.Visible = true;
            m_colWaybillNumber.VisibleIndex = 6;
            // 
            // m_colDeliverToStreet
            // 
            m_colDeliverToStreet.Caption = "Delivery Street";
            m_colDeliverToStreet.Name = "m_colDeliverToStreet";
            m_colDeliverToStreet.OptionsColumn.FixedWidth = true;
            m_colDeliverToStreet.Visible = true;
            m_colDeliverToStreet.VisibleIndex = 3;
            m_colDeliverToStreet.Width = 150;
            // 
            // CtrlWaybillBasePanel
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            Name = "CtrlWaybillBasePanel";
            ((ISupportInitialize)m_grdMain).EndInit();
            ((ISupportInitialize)m_barManager).EndInit();
            ((ISupportInitialize)m_ppuMain).EndInit();
            ((ISupportInitialize)m_bdsMain).EndInit();
            ((ISupportInitialize)m_grvMain).EndInit();
            ((ISupportInitialize)m_repPictureEdit).EndInit();
            ((ISupportInitialize)m_bdsListView).EndInit();
            ((ISupportInitialize)m_splMain).EndInit();
            m_splMain.ResumeLayout(false);
            ((ISupportInitialize)m_pucDateBrowser).EndInit();
            ((ISupportInitialize)m_pnlTop).EndInit();
            ((ISupportInitialize)m_repStatus).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
