/*
 * Edits a single Skype name as a string: the Data property reads and writes one text box, trimming
 * the value and turning null or empty into an empty string. The constructor builds the layout,
 * applies translated label texts and subscribes to LanguageService.LanguageChanged, and Dispose
 * detaches that handler again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Control hiển thị thông tin Skype
    /// </summary>
    public class CtrlSkype : UIElement<string>
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private LabelControl lblTitle;
        private LabelControl lblExplain;
        private LabelControl lblSkypeName;
        private PictureEdit picLogo;
        private TextEdit txtSkypeName;

        public CtrlSkype()
        {
            // Must run before UpdateLanguage, which writes into labels created here and replaces
            // their designer texts.
            InitializeComponent();
            UpdateLanguage();
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        #region Implementation of UIElement<string>

        public override string Data
        {
            get
            {
                // Whitespace is cut on read, so a box holding "  bob " yields "bob", and an empty
                // box yields "" rather than null.
                return !string.IsNullOrEmpty(txtSkypeName.Text) ? txtSkypeName.Text.Trim() : "";
            }
            set
            {
                txtSkypeName.Text = string.IsNullOrEmpty(value) ? "" : value.Trim();
            }
        }

        public override void SetEnabled(bool isEnabled)
        {
            // Read-only rather than disabled: when isEnabled is false the text stays shown but
            // cannot be edited.
            txtSkypeName.Properties.ReadOnly = (isEnabled == false);
        }

        #endregion

        #region Language

        private void OnLanguageChanged(object sender, string e)
        {
            if (InvokeRequired)
            {
                // Queues the same call onto the thread that owns the control; on re-entry
                // InvokeRequired is false and the labels are updated there.
                BeginInvoke(new Action(() => OnLanguageChanged(sender, e)));
            }
            else
            {
                UpdateLanguage();
            }
        }

        private void UpdateLanguage()
        {
            lblTitle.Text = LanguageService.GetString(hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7062));
            lblSkypeName.Text = LanguageService.GetString(hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6762));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here stops LanguageService from keeping this control referenced and
                // calling UpdateLanguage after disposal.
                LanguageService.LanguageChanged -= OnLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Dome

        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            lblExplain = new LabelControl();
            lblTitle = new LabelControl();
            lblSkypeName = new LabelControl();
            picLogo = new PictureEdit();
            txtSkypeName = new TextEdit();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (picLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (txtSkypeName.Properties)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(txtSkypeName, 1, 2);
            tableLayoutPanel.Controls.Add(lblExplain, 0, 1);
            tableLayoutPanel.Controls.Add(lblTitle, 0, 0);
            tableLayoutPanel.Controls.Add(lblSkypeName, 0, 2);
            tableLayoutPanel.Controls.Add(picLogo, 1, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(3268);
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel.Size = new System.Drawing.Size(500, 110);
            tableLayoutPanel.TabIndex = 0;
            // 
            // lblExplain
            // 
            lblExplain.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            lblExplain.AutoSizeMode = ((DevExpress.XtraEditors.LabelAutoSizeMode) (DevExpress.XtraEditors.LabelAutoSizeMode.None));
            lblExplain.BorderStyle = ((DevExpress.XtraEditors.Controls.BorderStyles) (DevExpress.XtraEditors.Controls.BorderStyles.Simple));
            tableLayoutPanel.SetColumnSpan(lblExplain, 2);
            lblExplain.Location = new System.Drawing.Point(3, 23);
            lblExplain.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(3486);
            lblExplain.Size = new System.Drawing.Size(494, 1);
            lblExplain.TabIndex = 1;
            // 
            // lblTitle
            // 
            lblTitle.Appearance.Font = new System.Drawing.Font(hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(1600), 8.25F, System.Drawing.FontStyle.Bold);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.Location = new System.Drawing.Point(3, 3);
            lblTitle.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(1318);
            lblTitle.Size = new System.Drawing.Size(35, 13);
            lblTitle.TabIndex = 0;
            lblTitle.Text = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7104);
            // 
            // lblSkypeName
            // 
            lblSkypeName.Location = new System.Drawing.Point(3, 35);
            lblSkypeName.Margin = new Padding(3, 6, 3, 3);
            lblSkypeName.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6860);
            lblSkypeName.Size = new System.Drawing.Size(75, 13);
            lblSkypeName.TabIndex = 3;
            lblSkypeName.Text = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7118);
            // 
            // picLogo
            // 
            picLogo.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            picLogo.Cursor = Cursors.Default;
            picLogo.EditValue = global::PELDEBEX.Client.Entity.Properties.Resources.skype;
            picLogo.Location = new System.Drawing.Point(401, 62);
            picLogo.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6916);
            picLogo.Properties.BorderStyle = ((DevExpress.XtraEditors.Controls.BorderStyles) (DevExpress.XtraEditors.Controls.BorderStyles.NoBorder));
            picLogo.Properties.ShowMenu = false;
            picLogo.Properties.ZoomAccelerationFactor = 1D;
            picLogo.Size = new System.Drawing.Size(96, 45);
            picLogo.TabIndex = 4;
            // 
            // txtSkypeName
            // 
            txtSkypeName.Dock = DockStyle.Fill;
            txtSkypeName.Location = new System.Drawing.Point(103, 32);
            txtSkypeName.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6832);
            txtSkypeName.Size = new System.Drawing.Size(394, 20);
            txtSkypeName.TabIndex = 5;
            // 
            // CtrlSkype
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(0);
            Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7150);
            Size = new System.Drawing.Size(500, 110);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (picLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (txtSkypeName.Properties)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
