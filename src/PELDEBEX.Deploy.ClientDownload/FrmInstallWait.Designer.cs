namespace PELDEBEX.Deploy.ClientDownload
{
    partial class FrmInstallWait
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblInstallWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInstallWait
            // 
            this.lblInstallWait.AutoSize = true;
            this.lblInstallWait.Location = new System.Drawing.Point(24, 38);
            this.lblInstallWait.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInstallWait.Name = "lblInstallWait";
            this.lblInstallWait.Size = new System.Drawing.Size(207, 13);
            this.lblInstallWait.TabIndex = 0;
            this.lblInstallWait.Text = "正在安装中，请稍候……";
            // 
            // FrmInstallWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 68);
            this.ControlBox = false;
            this.Controls.Add(this.lblInstallWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmInstallWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "安装";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInstallWait;
    }
}
