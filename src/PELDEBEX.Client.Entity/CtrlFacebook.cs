/*
 * Edits one trimmed string through a single text box, laid out in a fixed table with a bold title,
 * a one-pixel divider line, a label and a logo image. The constructor builds the controls, fills
 * the title and label from Language.LanguageService, then subscribes to its LanguageChanged event;
 * Dispose removes that subscription. Data reads and writes the text box, and SetEnabled switches
 * it between editable and read-only.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Entity
{
    public class CtrlFacebook : UIElement<string>
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private LabelControl lbTitle;
        private LabelControl lbLine;
        private TextEdit txtGid;
        private LabelControl lbGid;
        private PictureEdit picLogo;

        public CtrlFacebook()
        {
            InitializeComponent();
            Localization();
            Language.LanguageService.LanguageChanged += OnLanguageChanged;
        }

        public override string Data
        {
            get
            {
                // Null or empty text reads as "", otherwise surrounding whitespace is dropped, so
                // "  abc " comes back as "abc".
                return String.IsNullOrEmpty(txtGid.Text) ? "" : txtGid.Text.Trim();
            }
            set
            {
                txtGid.Text = String.IsNullOrEmpty(value) ? "" : value.Trim();
            }
        }

        public override void SetEnabled(bool isEnabled)
        {
            this.txtGid.Properties.ReadOnly = !isEnabled;
        }

        private void OnLanguageChanged(object sender, string message)
        {
            // The event may be raised off the UI thread, so Localization is queued onto the
            // control's thread with BeginInvoke, which does not wait for it to run.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(Localization));
                return;
            }

            Localization();
        }

        private void Localization()
        {
            this.lbTitle.Text = Language.LanguageService.GetString(6714);
            this.lbGid.Text = Language.LanguageService.GetString(6762);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without this unsubscribe, the event would keep a reference to the control and
                // still call Localization after disposal.
                Language.LanguageService.LanguageChanged -= OnLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lbLine = new LabelControl();
            this.lbTitle = new LabelControl();
            this.txtGid = new TextEdit();
            this.lbGid = new LabelControl();
            this.picLogo = new PictureEdit();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.txtGid.Properties)).BeginInit();
            ((ISupportInitialize)(this.picLogo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.lbLine, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lbTitle, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.txtGid, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.lbGid, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.picLogo, 1, 3);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(500, 94);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // lbLine
            // 
            this.lbLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbLine.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbLine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tableLayoutPanel.SetColumnSpan(this.lbLine, 2);
            this.lbLine.Location = new System.Drawing.Point(3, 23);
            this.lbLine.Name = "lbLine";
            this.lbLine.Size = new System.Drawing.Size(494, 1);
            this.lbLine.TabIndex = 1;
            // 
            // lbTitle
            // 
            this.lbTitle.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(3, 3);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(54, 13);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Facebook";
            // 
            // txtGid
            // 
            this.txtGid.Dock = DockStyle.Fill;
            this.txtGid.Location = new System.Drawing.Point(103, 32);
            this.txtGid.Name = "txtGid";
            this.txtGid.Size = new System.Drawing.Size(394, 20);
            this.txtGid.TabIndex = 2;
            // 
            // lbGid
            // 
            this.lbGid.Location = new System.Drawing.Point(3, 35);
            this.lbGid.Margin = new Padding(3, 6, 3, 3);
            this.lbGid.Name = "lbGid";
            this.lbGid.Size = new System.Drawing.Size(70, 13);
            this.lbGid.TabIndex = 3;
            this.lbGid.Text = "Gid";
            // 
            // picLogo
            // 
            this.picLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picLogo.EditValue = Properties.Resources.facebook;
            this.picLogo.Location = new System.Drawing.Point(316, 62);
            this.picLogo.Name = "picLogo";
            this.picLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picLogo.Properties.ShowMenu = false;
            this.picLogo.Size = new System.Drawing.Size(181, 29);
            this.picLogo.TabIndex = 4;
            // 
            // CtrlFacebook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(0);
            this.Name = "CtrlFacebook";
            this.Size = new System.Drawing.Size(500, 94);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.txtGid.Properties)).EndInit();
            ((ISupportInitialize)(this.picLogo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
