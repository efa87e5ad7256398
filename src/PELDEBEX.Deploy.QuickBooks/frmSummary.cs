/*
 * Shows a fixed-size "Install Summary" dialog with three rows: QBFC 13, Certificate and QuickBooks
 * Desktop Sync Server. Each row pairs an icon with a label. After construction, callers set three
 * write-only bool properties, and each one swaps its row's picture between the success and failure
 * resource images. A row whose property is never set keeps an empty picture box. Clicking OK sets
 * DialogResult to OK, which closes the form when it was opened with ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace PELDEBEX.Deploy.QuickBooks
{
    public class FrmSummary : System.Windows.Forms.Form
    {
        #region VARIABLES

        #region CONTROLS

        private System.Windows.Forms.Panel m_pnlQBFC;
        private System.Windows.Forms.Label m_lblQBFC;
        private System.Windows.Forms.PictureBox m_picBoxQBFC;
        private System.Windows.Forms.Label m_lblCertificate;
        private System.Windows.Forms.PictureBox m_picBoxCertificate;
        private System.Windows.Forms.Panel m_pnlCertificate;
        private System.Windows.Forms.Label m_lblQuickBooksAgent;
        private System.Windows.Forms.PictureBox m_picBoxQuickBooksAgent;
        private System.Windows.Forms.Panel m_pnlQuickBooksAgent;
        private System.Windows.Forms.Button m_btnOk;

        #endregion

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region CONSTRUCTORS

        public FrmSummary()
        {
            this.InitializeComponent();
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// True shows the success image and false shows the failure image. Setting it again
        /// replaces the picture.
        /// </summary>
        public bool QBFC13Success
        {
            set
            {
                this.m_picBoxQBFC.Image = value
                    ? PELDEBEX.Deploy.QuickBooks.Properties.Resources.Successful
                    : PELDEBEX.Deploy.QuickBooks.Properties.Resources.Failed;
            }
        }

        public bool CertificateSuccess
        {
            set
            {
                this.m_picBoxCertificate.Image = value
                    ? PELDEBEX.Deploy.QuickBooks.Properties.Resources.Successful
                    : PELDEBEX.Deploy.QuickBooks.Properties.Resources.Failed;
            }
        }

        public bool QuickBooksAgentSuccess
        {
            set
            {
                this.m_picBoxQuickBooksAgent.Image = value
                    ? PELDEBEX.Deploy.QuickBooks.Properties.Resources.Successful
                    : PELDEBEX.Deploy.QuickBooks.Properties.Resources.Failed;
            }
        }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Setting DialogResult instead of calling Close lets a ShowDialog caller get OK as the
        /// return value.
        /// </summary>
        private void m_btnOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks three 410x33 panels at y 0, 36 and 72, leaving a 3-pixel gap between rows, and
        /// puts OK at y 125 in a 411x156 client area. Layout stays suspended until the matching
        /// Resume and EndInit calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSummary));
            this.m_pnlQBFC = new System.Windows.Forms.Panel();
            this.m_lblQBFC = new System.Windows.Forms.Label();
            this.m_picBoxQBFC = new System.Windows.Forms.PictureBox();
            this.m_lblCertificate = new System.Windows.Forms.Label();
            this.m_picBoxCertificate = new System.Windows.Forms.PictureBox();
            this.m_pnlCertificate = new System.Windows.Forms.Panel();
            this.m_lblQuickBooksAgent = new System.Windows.Forms.Label();
            this.m_picBoxQuickBooksAgent = new System.Windows.Forms.PictureBox();
            this.m_pnlQuickBooksAgent = new System.Windows.Forms.Panel();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_pnlQBFC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picBoxQBFC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picBoxCertificate)).BeginInit();
            this.m_pnlCertificate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picBoxQuickBooksAgent)).BeginInit();
            this.m_pnlQuickBooksAgent.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlQBFC
            // 
            this.m_pnlQBFC.Controls.Add(this.m_lblQBFC);
            this.m_pnlQBFC.Controls.Add(this.m_picBoxQBFC);
            this.m_pnlQBFC.Location = new System.Drawing.Point(0, 0);
            this.m_pnlQBFC.Name = "m_pnlQBFC";
            this.m_pnlQBFC.Size = new System.Drawing.Size(410, 33);
            this.m_pnlQBFC.TabIndex = 0;
            // 
            // m_lblQBFC
            // 
            this.m_lblQBFC.AutoSize = true;
            this.m_lblQBFC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblQBFC.Location = new System.Drawing.Point(50, 9);
            this.m_lblQBFC.Name = "m_lblQBFC";
            this.m_lblQBFC.Size = new System.Drawing.Size(75, 20);
            this.m_lblQBFC.TabIndex = 1;
            this.m_lblQBFC.Text = "QBFC 13";
            // 
            // m_picBoxQBFC
            // 
            this.m_picBoxQBFC.Location = new System.Drawing.Point(13, 4);
            this.m_picBoxQBFC.Name = "m_picBoxQBFC";
            this.m_picBoxQBFC.Size = new System.Drawing.Size(31, 26);
            this.m_picBoxQBFC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picBoxQBFC.TabIndex = 0;
            this.m_picBoxQBFC.TabStop = false;
            // 
            // m_lblCertificate
            // 
            this.m_lblCertificate.AutoSize = true;
            this.m_lblCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCertificate.Location = new System.Drawing.Point(50, 9);
            this.m_lblCertificate.Name = "m_lblCertificate";
            this.m_lblCertificate.Size = new System.Drawing.Size(81, 20);
            this.m_lblCertificate.TabIndex = 1;
            this.m_lblCertificate.Text = "Certificate";
            // 
            // m_picBoxCertificate
            // 
            this.m_picBoxCertificate.Location = new System.Drawing.Point(13, 4);
            this.m_picBoxCertificate.Name = "m_picBoxCertificate";
            this.m_picBoxCertificate.Size = new System.Drawing.Size(31, 26);
            this.m_picBoxCertificate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picBoxCertificate.TabIndex = 0;
            this.m_picBoxCertificate.TabStop = false;
            // 
            // m_pnlCertificate
            // 
            this.m_pnlCertificate.Controls.Add(this.m_lblCertificate);
            this.m_pnlCertificate.Controls.Add(this.m_picBoxCertificate);
            this.m_pnlCertificate.Location = new System.Drawing.Point(0, 36);
            this.m_pnlCertificate.Name = "m_pnlCertificate";
            this.m_pnlCertificate.Size = new System.Drawing.Size(410, 33);
            this.m_pnlCertificate.TabIndex = 2;
            // 
            // m_lblQuickBooksAgent
            // 
            this.m_lblQuickBooksAgent.AutoSize = true;
            this.m_lblQuickBooksAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblQuickBooksAgent.Location = new System.Drawing.Point(50, 9);
            this.m_lblQuickBooksAgent.Name = "m_lblQuickBooksAgent";
            this.m_lblQuickBooksAgent.Size = new System.Drawing.Size(247, 20);
            this.m_lblQuickBooksAgent.TabIndex = 1;
            this.m_lblQuickBooksAgent.Text = "QuickBooks Desktop Sync Server";
            // 
            // m_picBoxQuickBooksAgent
            // 
            this.m_picBoxQuickBooksAgent.Location = new System.Drawing.Point(13, 4);
            this.m_picBoxQuickBooksAgent.Name = "m_picBoxQuickBooksAgent";
            this.m_picBoxQuickBooksAgent.Size = new System.Drawing.Size(31, 26);
            this.m_picBoxQuickBooksAgent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picBoxQuickBooksAgent.TabIndex = 0;
            this.m_picBoxQuickBooksAgent.TabStop = false;
            // 
            // m_pnlQuickBooksAgent
            // 
            this.m_pnlQuickBooksAgent.Controls.Add(this.m_lblQuickBooksAgent);
            this.m_pnlQuickBooksAgent.Controls.Add(this.m_picBoxQuickBooksAgent);
            this.m_pnlQuickBooksAgent.Location = new System.Drawing.Point(0, 72);
            this.m_pnlQuickBooksAgent.Name = "m_pnlQuickBooksAgent";
            this.m_pnlQuickBooksAgent.Size = new System.Drawing.Size(410, 33);
            this.m_pnlQuickBooksAgent.TabIndex = 2;
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(165, 125);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(88, 28);
            this.m_btnOk.TabIndex = 3;
            this.m_btnOk.Text = "OK";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // FrmSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(411, 156);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_pnlQuickBooksAgent);
            this.Controls.Add(this.m_pnlCertificate);
            this.Controls.Add(this.m_pnlQBFC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSummary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Install Summary";
            this.m_pnlQBFC.ResumeLayout(false);
            this.m_pnlQBFC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picBoxQBFC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picBoxCertificate)).EndInit();
            this.m_pnlCertificate.ResumeLayout(false);
            this.m_pnlCertificate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picBoxQuickBooksAgent)).EndInit();
            this.m_pnlQuickBooksAgent.ResumeLayout(false);
            this.m_pnlQuickBooksAgent.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
