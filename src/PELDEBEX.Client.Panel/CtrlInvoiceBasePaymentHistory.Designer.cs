using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlInvoiceBasePaymentHistory
    {
        private IContainer components;
        protected GridControl m_gridControl;
        private GridView m_gridView;
        protected GridColumn m_colIcon;
        private RepositoryItemPictureEdit m_gcIconRepository;
        private GridColumn m_gcPaymentMethod;
        private RepositoryItemComboBox m_cbeRepositoryItemPaymentMethod;
        private GridColumn m_gcAmount;
        private GridColumn m_gcValue;
        private RepositoryItemPopupContainerEdit m_cbeRepositoryItemPaymentNote;
        private GridColumn m_gcDate;
        private GridColumn m_gcDelete;
        private RepositoryItemButtonEdit m_rbiDelete;
        private GridColumn m_gvpiPaymentNote;
        private RepositoryItemDateEdit m_dteRepositoryItemPaymentDate;

        private void InitializeComponent() {
            this.m_gridControl = new GridControl();
            this.m_gridView = new GridView();
            this.m_colIcon = new GridColumn();
            this.m_gcIconRepository = new RepositoryItemPictureEdit();
            m_gcPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_cbeRepositoryItemPaymentMethod = new RepositoryItemComboBox();
            m_gcAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            m_gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gcDate = new GridColumn();
            this.m_dteRepositoryItemPaymentDate = new RepositoryItemDateEdit();
            this.m_gcDelete = new GridColumn();
            this.m_rbiDelete = new RepositoryItemButtonEdit();
            this.m_gvpiPaymentNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_cbeRepositoryItemPaymentNote = new RepositoryItemPopupContainerEdit();
            ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
            ((ISupportInitialize)this.m_bdsEntity).BeginInit();
            ((ISupportInitialize)this.m_gridControl).BeginInit();
            ((ISupportInitialize)this.m_gridView).BeginInit();
            ((ISupportInitialize)this.m_gcIconRepository).BeginInit();
            ((ISupportInitialize)this.m_cbeRepositoryItemPaymentMethod).BeginInit();
            ((ISupportInitialize)this.m_dteRepositoryItemPaymentDate).BeginInit();
            ((ISupportInitialize)(this.m_dteRepositoryItemPaymentDate.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)this.m_rbiDelete).BeginInit();
            ((ISupportInitialize)(this.m_cbeRepositoryItemPaymentNote)).BeginInit();
            this.SuspendLayout();
            this.m_gridControl.AllowDrop = true;
            this.m_gridControl.Dock = DockStyle.Fill;
            this.m_gridControl.Location = new Point(0, 0);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.RepositoryItems.AddRange(new RepositoryItem[5]
            {
                this.m_gcIconRepository,
                this.m_cbeRepositoryItemPaymentMethod,
                this.m_rbiDelete,
                this.m_cbeRepositoryItemPaymentNote,
                this.m_dteRepositoryItemPaymentDate
            });
            this.m_gridControl.Size = new Size(596, 558);
            this.m_gridControl.TabIndex = 8;
            this.m_gridControl.ViewCollection.AddRange(new BaseView[1] { this.m_gridView });
            this.m_gridView.Columns.AddRange(new GridColumn[7] { this.m_colIcon, m_gcPaymentMethod, m_gcAmount, m_gcValue, this.m_gcDate, this.m_gcDelete, this.m_gvpiPaymentNote });
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.m_gridView.OptionsCustomization.AllowFilter = false;
            this.m_gridView.OptionsMenu.EnableColumnMenu = false;
            this.m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.m_gridView.OptionsView.ShowFooter = true;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            this.m_colIcon.Caption = "Ikona";
            this.m_colIcon.ColumnEdit = this.m_gcIconRepository;
            this.m_colIcon.FieldName = "m_gcIcon";
            this.m_colIcon.ImageAlignment = StringAlignment.Center;
            this.m_colIcon.Name = "m_gcIcon";
            this.m_colIcon.OptionsColumn.AllowEdit = false;
            this.m_colIcon.OptionsColumn.AllowFocus = false;
            this.m_colIcon.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.m_colIcon.OptionsColumn.AllowIncrementalSearch = false;
            this.m_colIcon.OptionsColumn.AllowMove = false;
            this.m_colIcon.OptionsColumn.AllowShowHide = false;
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ReadOnly = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            this.m_colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colIcon.Width = 25;
            this.m_gcIconRepository.Name = "m_gcIconRepository";
            this.m_gcIconRepository.ZoomAccelerationFactor = 1.0;
            m_gcPaymentMethod.Caption = "PaymentMethod";
            m_gcPaymentMethod.ColumnEdit = this.m_cbeRepositoryItemPaymentMethod;
            m_gcPaymentMethod.FieldName = "PaymentMethod";
            m_gcPaymentMethod.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            m_gcPaymentMethod.Name = "PaymentMethod";
            m_gcPaymentMethod.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            m_gcPaymentMethod.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            m_gcPaymentMethod.Visible = true;
            m_gcPaymentMethod.VisibleIndex = 0;
            m_gcPaymentMethod.Width = 214;
            this.m_cbeRepositoryItemPaymentMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
            });
            this.m_cbeRepositoryItemPaymentMethod.Name = "m_cbeRepositoryItemPaymentMethod";
            m_gcAmount.Caption = "Amount";
            m_gcAmount.FieldName = "Description";
            m_gcAmount.Name = "Amount";
            m_gcAmount.Visible = true;
            m_gcAmount.VisibleIndex = 1;
            m_gcAmount.Width = 303;
            m_gcValue.Caption = "Value";
            m_gcValue.FieldName = "Amount";
            m_gcValue.Name = "Value";
            m_gcValue.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[1]
            {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Amount", "{0:n}")
            });
            m_gcValue.Visible = true;
            m_gcValue.VisibleIndex = 2;
            m_gcValue.Width = 165;
            this.m_gcDate.Caption = "Comment";
            this.m_gcDate.ColumnEdit = this.m_dteRepositoryItemPaymentDate;
            this.m_gcDate.FieldName = "Date";
            this.m_gcDate.Name = "Comment";
            this.m_gcDate.Visible = true;
            this.m_gcDate.VisibleIndex = 3;
            this.m_gcDate.Width = 162;
            this.m_dteRepositoryItemPaymentDate.AutoHeight = false;
            this.m_dteRepositoryItemPaymentDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
            });
            this.m_dteRepositoryItemPaymentDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
            });
            this.m_dteRepositoryItemPaymentDate.Name = "m_dteRepositoryItemPaymentDate";
            this.m_gcDelete.Caption = "Delete";
            this.m_gcDelete.ColumnEdit = this.m_rbiDelete;
            this.m_gcDelete.FieldName = "m_gcDelete";
            this.m_gcDelete.Name = "m_gcDelete";
            this.m_gcDelete.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.m_gcDelete.OptionsColumn.AllowIncrementalSearch = false;
            this.m_gcDelete.OptionsColumn.AllowMove = false;
            this.m_gcDelete.OptionsColumn.AllowShowHide = false;
            this.m_gcDelete.OptionsColumn.AllowSize = false;
            this.m_gcDelete.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.m_gcDelete.OptionsColumn.FixedWidth = true;
            this.m_gcDelete.OptionsColumn.ShowCaption = false;
            this.m_gcDelete.OptionsFilter.AllowFilter = false;
            this.m_gcDelete.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.m_gcDelete.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_gcDelete.Visible = true;
            this.m_gcDelete.VisibleIndex = 4;
            this.m_gcDelete.Width = 20;
            this.m_rbiDelete.AutoHeight = false;
            this.m_rbiDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete)
            });
            this.m_rbiDelete.Name = "m_rbiDelete";
            m_gvpiPaymentNote.Caption = "CommentVATOperator";
            m_gvpiPaymentNote.FieldName = "Comment_SpecialCharacter";
            m_gvpiPaymentNote.Name = "Comment_SpecialCharacter";
            this.m_cbeRepositoryItemPaymentNote.AutoHeight = false;
            this.m_cbeRepositoryItemPaymentNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
            });
            this.m_cbeRepositoryItemPaymentNote.Name = "m_cbeRepositoryItemPaymentNote";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_gridControl);
            this.Name = nameof(CtrlInvoiceBasePaymentHistory);
            this.Size = new Size(596, 558);
            ((ISupportInitialize)this.m_bdsViewModel).EndInit();
            ((ISupportInitialize)this.m_bdsEntity).EndInit();
            ((ISupportInitialize)this.m_gridControl).EndInit();
            ((ISupportInitialize)this.m_gridView).EndInit();
            ((ISupportInitialize)this.m_gcIconRepository).EndInit();
            ((ISupportInitialize)this.m_cbeRepositoryItemPaymentMethod).EndInit();
            ((ISupportInitialize)(this.m_dteRepositoryItemPaymentDate.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)this.m_dteRepositoryItemPaymentDate).EndInit();
            ((ISupportInitialize)this.m_rbiDelete).EndInit();
            ((ISupportInitialize)(this.m_cbeRepositoryItemPaymentNote)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
