namespace PELDEBEX.Client.Entity
{
    partial class CtrlEmails
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpAddresses;
        private DevExpress.XtraEditors.LabelControl lbAddresses;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        private void InitializeComponent()
        {
            this.tlpAddresses = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lbAddresses = new DevExpress.XtraEditors.LabelControl();
            this.tlpAddresses.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpAddresses
            // 
            this.tlpAddresses.ColumnCount = 1;
            this.tlpAddresses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAddresses.Controls.Add(this.btnAdd, 0, 2);
            this.tlpAddresses.Controls.Add(this.labelControl1, 0, 1);
            this.tlpAddresses.Controls.Add(this.lbAddresses, 0, 0);
            this.tlpAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAddresses.Location = new System.Drawing.Point(0, 0);
            this.tlpAddresses.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAddresses.Name = "tlpAddresses";
            this.tlpAddresses.RowCount = 3;
            this.tlpAddresses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddresses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tlpAddresses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAddresses.Size = new System.Drawing.Size(754, 63);
            this.tlpAddresses.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Appearance.Options.UseBackColor = true;
            this.btnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnAdd.ImageOptions.Image = global::PELDEBEX.Client.Entity.Properties.Resources.add;
            this.btnAdd.Location = new System.Drawing.Point(3, 35);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(67, 20);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl1.Location = new System.Drawing.Point(3, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(748, 1);
            this.labelControl1.TabIndex = 1;
            // 
            // lbAddresses
            // 
            this.lbAddresses.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbAddresses.Appearance.Options.UseFont = true;
            this.lbAddresses.Location = new System.Drawing.Point(3, 3);
            this.lbAddresses.Name = "lbAddresses";
            this.lbAddresses.Size = new System.Drawing.Size(36, 13);
            this.lbAddresses.TabIndex = 0;
            this.lbAddresses.Text = "Emails";
            // 
            // CtrlEmails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpAddresses);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlEmails";
            this.Size = new System.Drawing.Size(754, 63);
            this.tlpAddresses.ResumeLayout(false);
            this.tlpAddresses.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
