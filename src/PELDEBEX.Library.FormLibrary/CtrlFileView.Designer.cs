namespace PELDEBEX.Library.FormLibrary
{
    partial class CtrlFileView
    {
        #region <<自动生成代码>> Fields & Properties...
        System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl mGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraDialogs.FileExplorerAssistant fileExplorerAssistant;
        private DevExpress.XtraEditors.PanelControl mPanel;
        #endregion
        #region <<自动生成代码>> Register service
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
            this.mGrid = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileExplorerAssistant = new DevExpress.XtraDialogs.FileExplorerAssistant(this.components);
            this.mPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileExplorerAssistant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPanel)).BeginInit();
            this.mPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGrid
            // 
            this.mGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mGrid.Location = new System.Drawing.Point(2, 2);
            this.mGrid.MainView = this.mGridView;
            this.mGrid.Name = "mGrid";
            this.mGrid.Size = new System.Drawing.Size(540, 287);
            this.mGrid.TabIndex = 0;
            this.mGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mGridView
            // 
            this.mGridView.GridControl = this.mGrid;
            this.mGridView.Name = "mGridView";
            // 
            // fileExplorerAssistant
            // 
            this.fileExplorerAssistant.Form = this;
            // 
            // mPanel
            // 
            this.mPanel.Controls.Add(this.mGrid);
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 0);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(544, 291);
            this.mPanel.TabIndex = 1;
            // 
            // CtrlFileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPanel);
            this.Name = "CtrlFileView";
            this.Size = new System.Drawing.Size(544, 291);
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileExplorerAssistant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPanel)).EndInit();
            this.mPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
