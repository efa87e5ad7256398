/*
 * Shows the replies of one ticket in a read-only DevExpress grid and lets the user open a reply's
 * attachment. The constructor builds the designer components, creates the logger, applies control
 * settings, then binds columns and wires grid events. The binding source first holds the
 * TicketReply type so the grid can build columns, and OnBound later swaps in the bound ticket's
 * Replies. Grid events supply a fixed row icon, a file-type image next to attachment names and
 * local-time send dates, and the username column's popup shows the full message. A double-click or
 * the Enter key downloads the attachment under the mouse pointer and opens it through the shell.
 */
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using static PELDEBEX.Client.Language.LanguageKeyList;

namespace PELDEBEX.Client.Panel
{
    public class CtrlTicketReply : CtrlTicketReplyBase
    {
        #region Variable Declaration
        /// <summary>
        /// Named after the declaring type of the constructor; used only by the error paths in
        /// DownloadFile.
        /// </summary>
        private readonly ILogger _logger;
        #endregion

        #region Constructor
        public CtrlTicketReply()
        {
            // Must run first: the later calls use the grid, columns and editors that it creates.
            InitializeComponent();
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            // Runs before InitBindControl, so captions and editor settings are in place before any
            // data source is attached.
            InitializeControl();
            InitBindControl();
        }
        #endregion

        #region Method

        /// <summary>
        /// This method contains initialize control
        /// </summary>
        public void InitializeControl()
        {
            this.SuspendLayout();
            m_colIcon.ImageAlignment = StringAlignment.Center;
            // The rich edit is only a viewer for the popup that btneMessage_QueryPopUp fills.
            m_rceMessage.ReadOnly = true;
            // Keeps data-related settings out of any stored grid layout.
            m_gridView.OptionsLayout.StoreDataSettings = false;

            // Every attachment cell starts with a transparent image; m_gridView_CustomDrawCell
            // replaces it per row when the reply has an attachment name.
            txtePassword.ContextImage = ControlIconList.ImageList.Images[ControlIconList.Transparent];

            base.ChangeUILanguage();

            this.ResumeLayout();
            this.PerformLayout();
        }

        #endregion

        #region Private Events
        private void InitBindControl()
        {
            // The replies source takes the bound ticket's Replies in OnBound (under Mono the grid of a source chained to the
            // entity source by DataMember made no columns, so the preview showed no replies); its item type gives the columns.
            m_bdsDataSource.DataSource = typeof(PELDEBEX.ServerCluster.Module.TicketReply);
            m_grdMain.DataSource = m_bdsDataSource;
            // The designer leaves these four columns without a FieldName, so they bind to
            // TicketReply properties only once these are set.
            m_colSentByUserCode.FieldName = UserCode;
            m_colSendDateTime.FieldName = SendDateTime;
            m_colMessage.FieldName = Message;
            m_colAttachmentName.FieldName = AttachmentName;

            // Hooks up the cell, display-text and input handlers below; the popup handler is wired
            // in InitializeComponent.
            m_gridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(_gridView_CustomUnboundColumnDataPlanning);
            m_gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(m_gridView_CustomDrawCell);
            m_gridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(m_gridView_CustomColumnDisplayText);
            m_gridView.KeyDown += new KeyEventHandler(ViewKeydownEvent);
            m_gridView.DoubleClick += new EventHandler(m_gridView_DoubleClick);
        }

        protected override void OnBound()
        {
            // With no view model or no entity this sets null, and the grid shows no rows.
            m_bdsDataSource.DataSource = ViewModel?.Entity?.Replies;
        }

        private void btneMessage_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Fills the popup only when it is attached to an editor, copying the focused reply's
            // full Message into the read-only rich edit.
            if (popupContainerControl1.OwnerEdit == null) return;
            var oEntity = m_gridView.GetFocusedRow() as PELDEBEX.ServerCluster.Module.TicketReply;
            if (oEntity == null) return;
            m_rceMessage.Text = oEntity.Message;
        }

        private void _gridView_CustomUnboundColumnDataPlanning(object sender, CustomColumnDataEventArgs e)
        {
            //Grid Planning (Column Icon)
            if (e.Column == m_colIcon && e.IsGetData)
            {
                // The same reply icon for every row; the IsGetData check ignores requests to store
                // a value.
                e.Value = ControlIconList.ImageList.Images[ControlIconList.Reply];
            }
        }
        private void m_gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            object oEntity = m_gridView.GetRow(e.RowHandle);
            // int.MinValue is the grid's invalid row handle; such cells are skipped before the
            // cast below.
            if (e.RowHandle == int.MinValue) return;
            if (oEntity == null) return;
            if (e.Column == m_colAttachmentName)
            {

                var oTicketReply = (PELDEBEX.ServerCluster.Module.TicketReply)oEntity;
                var oDraw = (GridCellInfo)e.Cell;

                // Blank or whitespace names keep the transparent default; for "report.pdf" the
                // extension ".pdf" is passed to GetFileIcon.
                if (!string.IsNullOrWhiteSpace(oTicketReply.AttachmentName))
                {
                    ((TextEditViewInfo)oDraw.ViewInfo).ContextImage = ShellIconList.InstanceOf().GetFileIcon(Path.GetExtension(oTicketReply.AttachmentName));

                }
            }
        }
        private void m_gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == m_colSendDateTime)
            {
                // The cast assumes the bound value is a DateTime. ToLocalTime treats Unspecified
                // and Utc values as UTC and leaves Local ones unchanged; the format gives day,
                // abbreviated month, four-digit year and 24-hour time.
                var oTime = (DateTime)e.Value;
                e.DisplayText = oTime.ToLocalTime().ToString("dd-MMM-yyyy HH:mm");
            }
        }

        private void m_gridView_DoubleClick(object sender, EventArgs e)
        {
            // Shares DownloadFile with the Enter key, so both act only on an attachment cell under
            // the mouse pointer.
            DownloadFile();
        }

        private void ViewKeydownEvent(object sender, KeyEventArgs e)
        {
            // Other keys keep the grid's default handling.
            if (e.KeyCode != System.Windows.Forms.Keys.Enter)
                return;
            DownloadFile();
        }

        private void DownloadFile()
        {
            try
            {
                // Uses the current pointer position, not the focused cell, to decide whether the
                // action targets the attachment column.
                Point point = m_gridView.GridControl.PointToClient(Control.MousePosition);
                GridHitInfo hitInfo = m_gridView.CalcHitInfo(point);

                if (!hitInfo.InRowCell)
                    return;

                if (hitInfo.Column != m_colAttachmentName)
                    return;

                PELDEBEX.ServerCluster.Module.TicketReply oTicketReply = m_gridView.GetFocusedRow() as PELDEBEX.ServerCluster.Module.TicketReply;

                if (oTicketReply == null)
                    return;


                // An empty id means the reply has no stored file, so nothing is downloaded.
                if (oTicketReply.BinaryFileId == Guid.Empty)
                    return;


                // Returns a local path for the downloaded file, which is then handed to the shell
                // to open with its associated program.
                string filePath = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(oTicketReply.BinaryFileId);
                // Launch failures are caught here so they are reported separately from download
                // failures; both show the message under the attachments caption.
                try
                {
                    ThreadProcess.LaunchShell(filePath);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "FormTicketEditor.Download => execute the file");
                    PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(ATTACHMENTS), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }



            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "FormTicketEditor.Download => execute the file");
                PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(ATTACHMENTS), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Change Control Language
        /// </summary>
        protected override void OnLanguageChanged()
        {
            // Base captions are applied first, then the four grid column captions from the
            // language service.
            base.OnLanguageChanged();

            m_colSentByUserCode.Caption = LanguageService.GetString(PELDEBEX.Client.Language.LanguageKeyList.USERNAME);
            m_colSendDateTime.Caption = LanguageService.GetString(SENDDATETIME);
            m_colMessage.Caption = LanguageService.GetString(PELDEBEX.Client.Language.LanguageKeyList.DESCRIPTION);
            m_colAttachmentName.Caption = LanguageService.GetString(ATTACHMENTS);
        }
        #endregion

        #region Auto generated code
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraGrid.GridControl m_grdMain;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colIcon;
        private DevExpress.XtraGrid.Columns.GridColumn m_colSentByUserCode;
        private DevExpress.XtraGrid.Columns.GridColumn m_colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn m_colSendDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn m_colBtnAttachment;
        private DevExpress.XtraGrid.Columns.GridColumn m_colCreateBy;
        private DevExpress.XtraGrid.Columns.GridColumn m_colCreateDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn m_colEditBy;
        private DevExpress.XtraGrid.Columns.GridColumn m_colEditDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn m_colStatus;
        private System.Windows.Forms.BindingSource m_bdsDataSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit btneMessage;
        private DevExpress.XtraRichEdit.RichEditControl m_rceMessage;
        private DevExpress.XtraGrid.Columns.GridColumn m_colAttachmentName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtePassword;

        /// <summary>
        /// The components container owns the binding source created with it and disposes it here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This Method will generate automatically (not allow to modifiy)
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            m_grdMain = new DevExpress.XtraGrid.GridControl();
            m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            m_colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colSentByUserCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colAttachmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btneMessage = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.m_rceMessage = new DevExpress.XtraRichEdit.RichEditControl();
            m_colSendDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colBtnAttachment = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colCreateBy = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colCreateDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colEditBy = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colEditDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtePassword = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            m_bdsDataSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)m_bdsViewModel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_bdsEntity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_grdMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btneMessage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.popupContainerControl1).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.txtePassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_bdsDataSource).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemPictureEdit
            // 
            this.repositoryItemPictureEdit.Name = "repositoryItemPictureEdit";
            this.repositoryItemPictureEdit.ZoomAccelerationFactor = 1D;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemComboBox
            // 
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            // 
            // m_grdMain
            // 
            this.m_grdMain.AllowDrop = true;
            this.m_grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grdMain.Location = new System.Drawing.Point(0, 0);
            this.m_grdMain.MainView = this.m_gridView;
            this.m_grdMain.Name = "m_grdMain";
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btneMessage,
            this.txtePassword});
            this.m_grdMain.Size = new System.Drawing.Size(596, 558);
            this.m_grdMain.TabIndex = 8;
            this.m_grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colIcon,
            this.m_colSentByUserCode,
            this.m_colAttachmentName,
            this.m_colMessage,
            this.m_colSendDateTime,
            this.m_colBtnAttachment,
            this.m_colCreateBy});
            this.m_gridView.GridControl = this.m_grdMain;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridView.OptionsCustomization.AllowFilter = false;
            this.m_gridView.OptionsMenu.EnableColumnMenu = false;
            this.m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            // 
            // m_colIcon
            // 
            this.m_colIcon.Caption = "Icon";
            this.m_colIcon.ColumnEdit = this.repositoryItemPictureEdit;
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
            this.m_colIcon.Visible = true;
            this.m_colIcon.VisibleIndex = 0;
            this.m_colIcon.Width = 25;
            // 
            // m_colSentByUserCode
            // 
            this.m_colSentByUserCode.Caption = "Username";
            this.m_colSentByUserCode.ColumnEdit = this.btneMessage;
            this.m_colSentByUserCode.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.m_colSentByUserCode.Name = "m_colSentByUserCode";
            this.m_colSentByUserCode.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colSentByUserCode.Visible = true;
            this.m_colSentByUserCode.VisibleIndex = 1;
            this.m_colSentByUserCode.Width = 242;
            // 
            // m_colMessage
            // 
            this.m_colMessage.Caption = "Message";
            this.m_colMessage.Name = "m_colMessage";
            this.m_colMessage.OptionsColumn.AllowEdit = false;
            this.m_colMessage.OptionsColumn.ReadOnly = true;
            this.m_colMessage.Visible = true;
            this.m_colMessage.VisibleIndex = 3;
            this.m_colMessage.Width = 114;
            // 
            // m_colAttachmentName
            // 
            this.m_colAttachmentName.Caption = "Attachment Name";
            this.m_colAttachmentName.ColumnEdit = this.txtePassword;
            this.m_colAttachmentName.Name = "m_colAttachmentName";
            this.m_colAttachmentName.OptionsColumn.AllowEdit = false;
            this.m_colAttachmentName.OptionsColumn.ReadOnly = true;
            this.m_colAttachmentName.Visible = true;
            this.m_colAttachmentName.VisibleIndex = 2;
            this.m_colAttachmentName.Width = 113;
            // 
            // btneMessage
            // 
            this.btneMessage.AutoHeight = false;
            this.btneMessage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.btneMessage.Name = "btneMessage";
            this.btneMessage.PopupControl = this.popupContainerControl1;
            this.btneMessage.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.btneMessage_QueryPopUp);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.m_rceMessage);
            this.popupContainerControl1.Location = new System.Drawing.Point(63, 206);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(500, 146);
            this.popupContainerControl1.TabIndex = 19;
            // 
            // m_rceMessage
            // 
            this.m_rceMessage.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.m_rceMessage.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_rceMessage.Location = new System.Drawing.Point(3, 3);
            this.m_rceMessage.Margin = new System.Windows.Forms.Padding(0);
            this.m_rceMessage.Name = "m_rceMessage";
            this.m_rceMessage.Size = new System.Drawing.Size(494, 140);
            this.m_rceMessage.TabIndex = 0;
            // 
            // m_colSendDateTime
            // 
            this.m_colSendDateTime.Caption = "Date/Time";
            this.m_colSendDateTime.Name = "m_colSendDateTime";
            this.m_colSendDateTime.OptionsColumn.AllowEdit = false;
            this.m_colSendDateTime.OptionsColumn.FixedWidth = true;
            this.m_colSendDateTime.OptionsColumn.ReadOnly = true;
            this.m_colSendDateTime.Visible = true;
            this.m_colSendDateTime.VisibleIndex = 4;
            this.m_colSendDateTime.Width = 120;
            // 
            // m_colBtnAttachment
            // 
            this.m_colBtnAttachment.Caption = "Attachment";
            this.m_colBtnAttachment.ColumnEdit = this.repositoryItemButtonEdit1;
            this.m_colBtnAttachment.FieldName = "m_colBtnAttachment";
            this.m_colBtnAttachment.Name = "m_colBtnAttachment";
            this.m_colBtnAttachment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_colBtnAttachment.OptionsColumn.AllowIncrementalSearch = false;
            this.m_colBtnAttachment.OptionsColumn.AllowMove = false;
            this.m_colBtnAttachment.OptionsColumn.AllowShowHide = false;
            this.m_colBtnAttachment.OptionsColumn.AllowSize = false;
            this.m_colBtnAttachment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_colBtnAttachment.OptionsColumn.FixedWidth = true;
            this.m_colBtnAttachment.OptionsColumn.ShowCaption = false;
            this.m_colBtnAttachment.OptionsFilter.AllowFilter = false;
            this.m_colBtnAttachment.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_colBtnAttachment.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colBtnAttachment.Width = 20;
            // 
            // m_colCreateBy
            // 
            this.m_colCreateBy.Caption = "Create By";
            this.m_colCreateBy.FieldName = "CreateBy";
            this.m_colCreateBy.Name = "m_colCreateBy";
            // 
            // m_colCreateDateTime
            // 
            this.m_colCreateDateTime.Caption = "Create Date/Time";
            this.m_colCreateDateTime.ColumnEdit = this.repositoryItemComboBox;
            this.m_colCreateDateTime.FieldName = "CreateDateTime";
            this.m_colCreateDateTime.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.m_colCreateDateTime.Name = "m_colCreateDateTime";
            this.m_colCreateDateTime.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_colCreateDateTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colCreateDateTime.Visible = true;
            this.m_colCreateDateTime.VisibleIndex = 0;
            this.m_colCreateDateTime.Width = 214;
            // 
            // m_colEditBy
            // 
            this.m_colEditBy.Caption = "Edit By";
            this.m_colEditBy.FieldName = "EditBy";
            this.m_colEditBy.Name = "m_colEditBy";
            this.m_colEditBy.Visible = true;
            this.m_colEditBy.VisibleIndex = 1;
            this.m_colEditBy.Width = 165;
            // 
            // m_colEditDateTime
            // 
            this.m_colEditDateTime.Caption = "Edit Date/Time";
            this.m_colEditDateTime.FieldName = "EditDateTime";
            this.m_colEditDateTime.Name = "m_colEditDateTime";
            this.m_colEditDateTime.Visible = true;
            this.m_colEditDateTime.VisibleIndex = 1;
            this.m_colEditDateTime.Width = 165;
            // 
            // m_colStatus
            // 
            this.m_colStatus.Caption = "Status";
            this.m_colStatus.ColumnEdit = this.repositoryItemComboBox;
            this.m_colStatus.FieldName = "Status";
            this.m_colStatus.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.m_colStatus.Name = "m_colStatus";
            this.m_colStatus.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_colStatus.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colStatus.Visible = true;
            this.m_colStatus.VisibleIndex = 0;
            this.m_colStatus.Width = 300;
            // 
            // txtePassword
            // 
            this.txtePassword.AutoHeight = false;
            this.txtePassword.Name = "txtePassword";
            // 
            // CtrlTicketReply
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.m_grdMain);
            this.Name = "CtrlRequestReply";
            this.Size = new System.Drawing.Size(596, 558);
            ((System.ComponentModel.ISupportInitialize)m_bdsViewModel).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_bdsEntity).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_grdMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.btneMessage).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.popupContainerControl1).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.txtePassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_bdsDataSource).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
