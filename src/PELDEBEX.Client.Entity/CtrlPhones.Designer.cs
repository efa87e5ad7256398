using DevExpress.XtraEditors;
using System.Windows.Forms;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Entity.Properties;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Client.Language;
namespace PELDEBEX.Client.Entity
{
    public partial class CtrlPhones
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
            this.tblPhones = new System.Windows.Forms.TableLayoutPanel();
            this.cmdAddPhone = new DevExpress.XtraEditors.SimpleButton();
            this.ucTableHeader = new DevExpress.XtraEditors.LabelControl();
            this.ucHeader = new DevExpress.XtraEditors.LabelControl();
            this.tblPhones.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblPhones
            // 
            this.tblPhones.ColumnCount = 1;
            this.tblPhones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPhones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPhones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPhones.Controls.Add(this.cmdAddPhone, 0, 2);
            this.tblPhones.Controls.Add(this.ucTableHeader, 0, 1);
            this.tblPhones.Controls.Add(this.ucHeader, 0, 0);
            this.tblPhones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPhones.Location = new System.Drawing.Point(0, 0);
            this.tblPhones.Margin = new System.Windows.Forms.Padding(4);
            this.tblPhones.Name = "tblPhones";
            this.tblPhones.RowCount = 3;
            this.tblPhones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPhones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tblPhones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblPhones.Size = new System.Drawing.Size(754, 63);
            this.tblPhones.TabIndex = 0;
            // 
            // cmdAddPhone
            // 
            this.cmdAddPhone.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddPhone.Appearance.Options.UseBackColor = true;
            this.cmdAddPhone.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cmdAddPhone.Image = Resources.add;
            this.cmdAddPhone.Location = new System.Drawing.Point(3, 35);
            this.cmdAddPhone.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cmdAddPhone.Name = "cmdAddPhone";
            this.cmdAddPhone.Size = new System.Drawing.Size(67, 20);
            this.cmdAddPhone.TabIndex = 2;
            this.cmdAddPhone.Text = "Add";
            // 
            // ucTableHeader
            // 
            this.ucTableHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucTableHeader.AutoSizeMode = LabelAutoSizeMode.None;
            this.ucTableHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ucTableHeader.Location = new System.Drawing.Point(3, 23);
            this.ucTableHeader.Name = "ucTableHeader";
            this.ucTableHeader.Size = new System.Drawing.Size(748, 1);
            this.ucTableHeader.TabIndex = 1;
            // 
            // ucHeader
            // 
            this.ucHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ucHeader.Location = new System.Drawing.Point(3, 3);
            this.ucHeader.Name = "ucHeader";
            this.ucHeader.Size = new System.Drawing.Size(41, 13);
            this.ucHeader.TabIndex = 0;
            this.ucHeader.Text = "Phones";
            // 
            // CtrlPhones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblPhones);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlPhones";
            this.Size = new System.Drawing.Size(754, 63);
            this.tblPhones.ResumeLayout(false);
            this.tblPhones.PerformLayout();
            this.ResumeLayout(false);
        

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tblPhones;
        private LabelControl ucHeader;
        private SimpleButton cmdAddPhone;
        private LabelControl ucTableHeader;
    }
}
