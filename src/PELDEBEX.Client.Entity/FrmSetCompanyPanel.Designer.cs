namespace PELDEBEX.Client.Entity
{
    sealed partial class FrmSetCompanyPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PELDEBEX.Client.Language.LanguageService.LanguageChanged -= new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.CmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.CoyNameSelLabel = new DevExpress.XtraEditors.LabelControl();
            this.NewCoyNameTextBox = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.NewCoyNameTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdOK
            // 
            this.CmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdOK.Location = new System.Drawing.Point(140, 397);
            this.CmdOK.Name = "CmdOK";
            this.CmdOK.Size = new System.Drawing.Size(75, 23);
            this.CmdOK.TabIndex = 4;
            this.CmdOK.Text = "OK";
            // 
            // CmdCancel
            // 
            this.CmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Location = new System.Drawing.Point(221, 397);
            this.CmdCancel.Name = "CmdCancel";
            this.CmdCancel.Size = new System.Drawing.Size(75, 23);
            this.CmdCancel.TabIndex = 3;
            this.CmdCancel.Text = "Cancel";
            // 
            // CoyNameSelLabel
            // 
            this.CoyNameSelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CoyNameSelLabel.Location = new System.Drawing.Point(12, 370);
            this.CoyNameSelLabel.Name = "CoyNameSelLabel";
            this.CoyNameSelLabel.Size = new System.Drawing.Size(73, 13);
            this.CoyNameSelLabel.TabIndex = 6;
            this.CoyNameSelLabel.Text = "Name on card:";
            // 
            // NewCoyNameTextBox
            // 
            this.NewCoyNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewCoyNameTextBox.Location = new System.Drawing.Point(105, 367);
            this.NewCoyNameTextBox.Name = "NewCoyNameTextBox";
            this.NewCoyNameTextBox.Size = new System.Drawing.Size(191, 20);
            this.NewCoyNameTextBox.TabIndex = 7;
            // 
            // FrmSetCompanyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 427);
            this.Controls.Add(this.NewCoyNameTextBox);
            this.Controls.Add(this.CoyNameSelLabel);
            this.Controls.Add(this.CmdOK);
            this.Controls.Add(this.CmdCancel);
            this.Name = "FrmSetCompanyPanel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set company";
            ((System.ComponentModel.ISupportInitialize)(this.NewCoyNameTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton CmdOK;
        private DevExpress.XtraEditors.SimpleButton CmdCancel;
        private DevExpress.XtraEditors.LabelControl CoyNameSelLabel;
        private DevExpress.XtraEditors.TextEdit NewCoyNameTextBox;
        private ctrlCompanyCheckedPanel _FrmCompanyPanel;

        #endregion
    }
}
