namespace PELDEBEX.Client.Panel
{
    partial class CtrlAttachment<TViewModel, TEntity, TAttachment>
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMain;
        private DevExpress.XtraBars.BarButtonItem barAdd;
        private DevExpress.XtraBars.BarButtonItem barOpen;
        private DevExpress.XtraBars.BarButtonItem barEmail;
        private DevExpress.XtraBars.BarButtonItem barSaveAs;
        private DevExpress.XtraBars.BarButtonItem barDelete;
        private DevExpress.XtraBars.BarEditItem srcAttachment;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl attachmentSearchControlRepositoryItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl grdAttachment;
        private DevExpress.XtraGrid.Views.Grid.GridView grvAttachment;
        private DevExpress.XtraGrid.Columns.GridColumn colIcon;
        private DevExpress.XtraGrid.Columns.GridColumn colAttachmentName;
        private DevExpress.XtraGrid.Columns.GridColumn colTimestamp;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEditRepositoryItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private System.Windows.Forms.BindingSource mattachmentsBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMain = new DevExpress.XtraBars.Bar();
            this.barAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.barEmail = new DevExpress.XtraBars.BarButtonItem();
            this.barDelete = new DevExpress.XtraBars.BarButtonItem();
            this.srcAttachment = new DevExpress.XtraBars.BarEditItem();
            this.attachmentSearchControlRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.grdAttachment = new DevExpress.XtraGrid.GridControl();
            this.grvAttachment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colAttachmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateEditRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mattachmentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentSearchControlRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepositoryItem.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mattachmentsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMain});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barDelete,
            this.barEmail,
            this.barAdd,
            this.srcAttachment,
            this.barOpen,
            this.barSaveAs});
            this.barManager.MaxItemId = 6;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.attachmentSearchControlRepositoryItem});
            // 
            // barMain
            // 
            this.barMain.BarName = "Main";
            this.barMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barMain.DockCol = 0;
            this.barMain.DockRow = 0;
            this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMain.FloatLocation = new System.Drawing.Point(582, 157);
            this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barAdd, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barOpen, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSaveAs, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEmail, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barDelete, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.srcAttachment, true)});
            this.barMain.OptionsBar.AllowQuickCustomization = false;
            this.barMain.OptionsBar.DisableClose = true;
            this.barMain.OptionsBar.DisableCustomization = true;
            this.barMain.OptionsBar.RotateWhenVertical = false;
            this.barMain.OptionsBar.UseWholeRow = true;
            this.barMain.Text = "Main";
            // 
            // barAdd
            // 
            this.barAdd.Caption = "Add";
            this.barAdd.Id = 2;
            this.barAdd.Name = "barAdd";
            // 
            // barOpen
            // 
            this.barOpen.Caption = "Open";
            this.barOpen.Id = 4;
            this.barOpen.Name = "barOpen";
            // 
            // barSaveAs
            // 
            this.barSaveAs.Caption = "Save As";
            this.barSaveAs.Id = 5;
            this.barSaveAs.Name = "barSaveAs";
            // 
            // barEmail
            // 
            this.barEmail.Caption = "Email";
            this.barEmail.Id = 1;
            this.barEmail.Name = "barEmail";
            // 
            // barDelete
            // 
            this.barDelete.Caption = "Delete";
            this.barDelete.Id = 0;
            this.barDelete.Name = "barDelete";
            // 
            // srcAttachment
            // 
            this.srcAttachment.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.srcAttachment.Caption = "Search";
            this.srcAttachment.Edit = this.attachmentSearchControlRepositoryItem;
            this.srcAttachment.EditWidth = 294;
            this.srcAttachment.Id = 3;
            this.srcAttachment.Name = "srcAttachment";
            // 
            // attachmentSearchControlRepositoryItem
            // 
            this.attachmentSearchControlRepositoryItem.AutoHeight = false;
            this.attachmentSearchControlRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.attachmentSearchControlRepositoryItem.Client = this.grdAttachment;
            this.attachmentSearchControlRepositoryItem.Name = "attachmentSearchControlRepositoryItem";
            // 
            // grdAttachment
            // 
            this.grdAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAttachment.Location = new System.Drawing.Point(0, 29);
            this.grdAttachment.MainView = this.grvAttachment;
            this.grdAttachment.Name = "grdAttachment";
            this.grdAttachment.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dateEditRepositoryItem,
            this.repositoryItemPictureEdit1});
            this.grdAttachment.Size = new System.Drawing.Size(878, 517);
            this.grdAttachment.TabIndex = 28;
            this.grdAttachment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvAttachment});
            // 
            // grvAttachment
            // 
            this.grvAttachment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIcon,
            this.colAttachmentName,
            this.colTimestamp,
            this.colDescription});
            this.grvAttachment.GridControl = this.grdAttachment;
            this.grvAttachment.Name = "grvAttachment";
            this.grvAttachment.OptionsBehavior.Editable = false;
            this.grvAttachment.OptionsBehavior.ReadOnly = true;
            this.grvAttachment.OptionsNavigation.AutoFocusNewRow = true;
            this.grvAttachment.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvAttachment.OptionsView.ShowGroupPanel = false;
            this.grvAttachment.OptionsView.ShowIndicator = false;
            // 
            // colIcon
            // 
            this.colIcon.Caption = "Icon";
            this.colIcon.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colIcon.FieldName = "colIcon";
            this.colIcon.Name = "colIcon";
            this.colIcon.OptionsColumn.AllowMove = false;
            this.colIcon.OptionsColumn.AllowShowHide = false;
            this.colIcon.OptionsColumn.AllowSize = false;
            this.colIcon.OptionsColumn.FixedWidth = true;
            this.colIcon.OptionsColumn.ShowCaption = false;
            this.colIcon.OptionsFilter.AllowFilter = false;
            this.colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colIcon.Visible = true;
            this.colIcon.VisibleIndex = 0;
            this.colIcon.Width = 25;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // colAttachmentName
            // 
            this.colAttachmentName.Caption = "Name";
            this.colAttachmentName.FieldName = "AttachmentName";
            this.colAttachmentName.Name = "colAttachmentName";
            this.colAttachmentName.OptionsColumn.AllowEdit = false;
            this.colAttachmentName.OptionsColumn.AllowMove = false;
            this.colAttachmentName.OptionsColumn.ReadOnly = true;
            this.colAttachmentName.Visible = true;
            this.colAttachmentName.VisibleIndex = 1;
            this.colAttachmentName.Width = 747;
            // 
            // colTimestamp
            // 
            this.colTimestamp.Caption = "Timestamp";
            this.colTimestamp.FieldName = "Timestamp";
            this.colTimestamp.Name = "colTimestamp";
            this.colTimestamp.OptionsColumn.FixedWidth = true;
            this.colTimestamp.OptionsColumn.AllowEdit = false;
            this.colTimestamp.OptionsColumn.AllowMove = false;
            this.colTimestamp.OptionsColumn.ReadOnly = true;
            this.colTimestamp.Visible = true;
            this.colTimestamp.VisibleIndex = 2;
            this.colTimestamp.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // dateEditRepositoryItem
            // 
            this.dateEditRepositoryItem.AutoHeight = false;
            this.dateEditRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditRepositoryItem.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditRepositoryItem.Name = "dateEditRepositoryItem";
            this.dateEditRepositoryItem.NullDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateEditRepositoryItem.NullText = " ";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(878, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 546);
            this.barDockControlBottom.Size = new System.Drawing.Size(878, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 517);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(878, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 517);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barDelete)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // CtrlAttachment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdAttachment);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CtrlAttachment";
            this.Size = new System.Drawing.Size(878, 546);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentSearchControlRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepositoryItem.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mattachmentsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
