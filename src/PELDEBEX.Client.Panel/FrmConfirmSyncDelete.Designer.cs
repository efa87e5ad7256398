namespace PELDEBEX.Client.Panel
{
    partial class FrmConfirmSyncDelete
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            gridControl = new DevExpress.XtraGrid.GridControl();
            m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            columnChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemStyleController = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            columnName = new DevExpress.XtraGrid.Columns.GridColumn();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            sureBtn = new DevExpress.XtraEditors.SimpleButton();
            cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            tipsLb = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemStyleController).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // gridControl
            // 
            gridControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridControl.Location = new System.Drawing.Point(12, 12);
            gridControl.MainView = m_gridView;
            gridControl.Name = "gridControl";
            gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemStyleController });
            gridControl.Size = new System.Drawing.Size(417, 269);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView, gridView1 });
            // 
            // m_gridView
            // 
            m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { columnChecked, columnName });
            m_gridView.GridControl = gridControl;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsSelection.CheckBoxSelectorColumnWidth = 30;
            m_gridView.OptionsSelection.MultiSelect = true;
            m_gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.OptionsView.ShowIndicator = false;
            // 
            // columnChecked
            // 
            columnChecked.Caption = "checked";
            columnChecked.ColumnEdit = repositoryItemStyleController;
            columnChecked.FieldName = "columnChecked";
            columnChecked.Name = "columnChecked";
            columnChecked.OptionsColumn.AllowEdit = false;
            columnChecked.OptionsColumn.AllowFocus = false;
            columnChecked.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            columnChecked.OptionsColumn.AllowIncrementalSearch = false;
            columnChecked.OptionsColumn.AllowMove = false;
            columnChecked.OptionsColumn.AllowShowHide = false;
            columnChecked.OptionsColumn.AllowSize = false;
            columnChecked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            columnChecked.OptionsColumn.FixedWidth = true;
            columnChecked.OptionsColumn.ReadOnly = true;
            columnChecked.OptionsColumn.ShowCaption = false;
            columnChecked.OptionsFilter.AllowFilter = false;
            columnChecked.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            columnChecked.Visible = true;
            columnChecked.VisibleIndex = 1;
            columnChecked.Width = 26;
            // 
            // repositoryItemStyleController
            // 
            repositoryItemStyleController.AutoHeight = false;
            repositoryItemStyleController.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemStyleController.Name = "repositoryItemStyleController";
            // 
            // columnName
            // 
            columnName.Caption = "RosterMember";
            columnName.FieldName = "Name";
            columnName.Name = "_gridainer";
            columnName.OptionsColumn.AllowEdit = false;
            columnName.OptionsColumn.ReadOnly = true;
            columnName.Visible = true;
            columnName.VisibleIndex = 2;
            columnName.Width = 213;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl;
            gridView1.Name = "gridView1";
            // 
            // sureBtn
            // 
            sureBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            sureBtn.Location = new System.Drawing.Point(273, 347);
            sureBtn.Name = "sureBtn";
            sureBtn.Size = new System.Drawing.Size(75, 23);
            sureBtn.TabIndex = 1;
            sureBtn.Text = "Yes";
            // 
            // cancelBtn
            // 
            cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelBtn.Location = new System.Drawing.Point(354, 347);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(75, 23);
            cancelBtn.TabIndex = 2;
            cancelBtn.Text = "Cancel";
            // 
            // tipsLb
            // 
            tipsLb.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tipsLb.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tipsLb.Location = new System.Drawing.Point(12, 287);
            tipsLb.Name = "tipsLb";
            tipsLb.Size = new System.Drawing.Size(417, 39);
            tipsLb.TabIndex = 3;
            tipsLb.Text = "When edit persons, the doc of selecting this person will be updated. Whether to edit both this person.";
            // 
            // FrmConfirmSyncDelete
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(439, 379);
            Controls.Add(cancelBtn);
            Controls.Add(sureBtn);
            Controls.Add(tipsLb);
            Controls.Add(gridControl);
            Name = "FrmConfirmSyncDelete";
            Text = "FrmConfirmSyncDelete";
            ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemStyleController).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnChecked;
        private DevExpress.XtraGrid.Columns.GridColumn columnName;
        private DevExpress.XtraEditors.SimpleButton sureBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemStyleController;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl tipsLb;
    }
}
