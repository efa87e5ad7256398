namespace PELDEBEX.Library.FormLibrary
{
    partial class FrmTextToSpeech
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraEditors.SimpleButton btnPlay;
        private SimpleEditor LoginEditHtmlCtrl;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTextToSpeech));
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.btnPlay = new DevExpress.XtraEditors.SimpleButton();
            this.LoginEditHtmlCtrl = new SimpleEditor();
            this.SuspendLayout();
            // 
            // btnStop
            // 
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new System.Drawing.Point(340, 416);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 8;
            this.btnStop.Text = "Stop";
            // 
            // btnPlay
            // 
            this.btnPlay.Enabled = false;
            this.btnPlay.Image = ((System.Drawing.Image)(resources.GetObject("btnPlay.Image")));
            this.btnPlay.Location = new System.Drawing.Point(260, 416);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(75, 23);
            this.btnPlay.TabIndex = 7;
            this.btnPlay.Text = "Play";
            // 
            // LoginEditHtmlCtrl
            // 
            this.LoginEditHtmlCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LoginEditHtmlCtrl.BackColor = System.Drawing.Color.Transparent;
            this.LoginEditHtmlCtrl.Html = "";
            this.LoginEditHtmlCtrl.Location = new System.Drawing.Point(0, -1);
            this.LoginEditHtmlCtrl.Name = "LoginEditHtmlCtrl";
            this.LoginEditHtmlCtrl.ReadOnly = false;
            this.LoginEditHtmlCtrl.Size = new System.Drawing.Size(682, 400);
            this.LoginEditHtmlCtrl.TabIndex = 9;
            // 
            // FrmTextToSpeech
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 446);
            this.Controls.Add(this.LoginEditHtmlCtrl);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPlay);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmTextToSpeech";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text To Speech";
            this.ResumeLayout(false);
        }
    }
}
