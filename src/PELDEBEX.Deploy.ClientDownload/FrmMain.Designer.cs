namespace PELDEBEX.Deploy.ClientDownload
{
    partial class FrmMain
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
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.tabControl = new PELDEBEX.Deploy.ClientDownload.TabControl();
            this.tabPageWait = new System.Windows.Forms.TabPage();
            this.pictureBoxWizard = new System.Windows.Forms.PictureBox();
            this.lblWait = new System.Windows.Forms.Label();
            this.tabPageDownload = new System.Windows.Forms.TabPage();
            this.lblDownload = new System.Windows.Forms.Label();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.tabPageFinish = new System.Windows.Forms.TabPage();
            this.pictureBoxCheckmark = new System.Windows.Forms.PictureBox();
            this.lblFinish = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.tabPageDownload.SuspendLayout();
            this.tabPageFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckmark)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::PELDEBEX.Deploy.ClientDownload.Properties.Resources.Logo;
            this.pictureBoxLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(160, 48);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageWait);
            this.tabControl.Controls.Add(this.tabPageDownload);
            this.tabControl.Controls.Add(this.tabPageFinish);
            this.tabControl.HideTabs = true;
            this.tabControl.Location = new System.Drawing.Point(12, 72);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(396, 120);
            this.tabControl.TabIndex = 1;
            // 
            // tabPageWait
            // 
            this.tabPageWait.Controls.Add(this.pictureBoxWizard);
            this.tabPageWait.Controls.Add(this.lblWait);
            this.tabPageWait.Name = "tabPageWait";
            this.tabPageWait.TabIndex = 0;
            this.tabPageWait.Text = "查找服务器";
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Image = global::PELDEBEX.Deploy.ClientDownload.Properties.Resources.wizard_icon;
            this.pictureBoxWizard.Location = new System.Drawing.Point(8, 8);
            this.pictureBoxWizard.Name = "pictureBoxWizard";
            this.pictureBoxWizard.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxWizard.TabIndex = 0;
            this.pictureBoxWizard.TabStop = false;
            // 
            // lblWait
            // 
            this.lblWait.AutoSize = true;
            this.lblWait.Location = new System.Drawing.Point(70, 24);
            this.lblWait.Name = "lblWait";
            this.lblWait.TabIndex = 1;
            this.lblWait.Text = "正在查找服务器，请稍候……";
            // 
            // tabPageDownload
            // 
            this.tabPageDownload.Controls.Add(this.lblDownload);
            this.tabPageDownload.Controls.Add(this.progressBarDownload);
            this.tabPageDownload.Name = "tabPageDownload";
            this.tabPageDownload.TabIndex = 1;
            this.tabPageDownload.Text = "下载";
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.Location = new System.Drawing.Point(8, 16);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.TabIndex = 0;
            this.lblDownload.Text = "正在下载安装包……";
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(8, 44);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(376, 23);
            this.progressBarDownload.TabIndex = 1;
            // 
            // tabPageFinish
            // 
            this.tabPageFinish.Controls.Add(this.pictureBoxCheckmark);
            this.tabPageFinish.Controls.Add(this.lblFinish);
            this.tabPageFinish.Controls.Add(this.btnClose);
            this.tabPageFinish.Name = "tabPageFinish";
            this.tabPageFinish.TabIndex = 2;
            this.tabPageFinish.Text = "完成";
            // 
            // pictureBoxCheckmark
            // 
            this.pictureBoxCheckmark.Image = global::PELDEBEX.Deploy.ClientDownload.Properties.Resources.checkmark;
            this.pictureBoxCheckmark.Location = new System.Drawing.Point(8, 16);
            this.pictureBoxCheckmark.Name = "pictureBoxCheckmark";
            this.pictureBoxCheckmark.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxCheckmark.TabIndex = 0;
            this.pictureBoxCheckmark.TabStop = false;
            // 
            // lblFinish
            // 
            this.lblFinish.AutoSize = true;
            this.lblFinish.Location = new System.Drawing.Point(32, 18);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.TabIndex = 1;
            this.lblFinish.Text = "安装完成";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(296, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 204);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::PELDEBEX.Deploy.ClientDownload.Properties.Resources.client_download;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户端下载";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageWait.ResumeLayout(false);
            this.tabPageWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.tabPageDownload.ResumeLayout(false);
            this.tabPageDownload.PerformLayout();
            this.tabPageFinish.ResumeLayout(false);
            this.tabPageFinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckmark)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private PELDEBEX.Deploy.ClientDownload.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageWait;
        private System.Windows.Forms.PictureBox pictureBoxWizard;
        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.TabPage tabPageDownload;
        private System.Windows.Forms.Label lblDownload;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.TabPage tabPageFinish;
        private System.Windows.Forms.PictureBox pictureBoxCheckmark;
        private System.Windows.Forms.Label lblFinish;
        private System.Windows.Forms.Button btnClose;
    }
}
