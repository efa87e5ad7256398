using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Entity.Properties;
using PELDEBEX.Client.Language;
namespace PELDEBEX.Client.Entity
{
    partial class CtrlPhoto
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= new LanguageChangedDlg(LanguageChanged);
                if (components != null)
                {
                    components.Dispose();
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
            this._ofdPicture = new System.Windows.Forms.OpenFileDialog();
            this.ucImage = new DevExpress.XtraEditors.SimpleButton();
            this._pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _ofdPicture
            // 
            this._ofdPicture.Filter = "JPEG format|*.jpg";
            this._ofdPicture.Title = "D";
            // 
            // ucImage
            // 
            this.ucImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucImage.Image = Resources.photo;
            this.ucImage.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.ucImage.Location = new System.Drawing.Point(0, 0);
            this.ucImage.Margin = new System.Windows.Forms.Padding(0);
            this.ucImage.Name = "ucImage";
            this.ucImage.Size = new System.Drawing.Size(129, 174);
            this.ucImage.TabIndex = 15;
            // 
            // _pictureBox1
            // 
            this._pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this._pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pictureBox1.Location = new System.Drawing.Point(0, 0);
            this._pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this._pictureBox1.Name = "_pictureBox1";
            this._pictureBox1.Size = new System.Drawing.Size(129, 174);
            this._pictureBox1.TabIndex = 14;
            this._pictureBox1.TabStop = false;
            // 
            // CtrlEntityPhoto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucImage);
            this.Controls.Add(this._pictureBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlEntityPhoto";
            this.Size = new System.Drawing.Size(129, 174);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog _ofdPicture;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox _pictureBox1;
        private SimpleButton ucImage;
    }
}
