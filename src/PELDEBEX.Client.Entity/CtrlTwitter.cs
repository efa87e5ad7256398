/*
 * Edits a single Twitter name as a string, laid out like the Skype editor: a 100 px label column,
 * a text box, a separator line and a logo below. Data trims on both read and write and maps null
 * or empty to an empty string; SetEnabled only toggles read-only. Label texts come from
 * LanguageService at construction and on every LanguageChanged event, and Dispose detaches that
 * handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity
{    /// <summary>
     /// Control hiển thị thông tin Twitter
     /// </summary>
    public class CtrlTwitter : UIElement<string>
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private LabelControl lblExplain;
        private LabelControl lblTitle;
        private TextEdit txtTwitterName;
        private LabelControl lblTwitterName;
        private PictureEdit picLogo;

        public CtrlTwitter()
        {
            InitializeComponent();
            UpdateLanguage();
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        #region Implementation of UIElement<string>

        public override string Data
        {
            get
            {
                // For example a box holding " @name " yields "@name"; an empty box yields ""
                // rather than null.
                return !string.IsNullOrEmpty(txtTwitterName.Text) ? txtTwitterName.Text.Trim() : "";
            }
            set
            {
                txtTwitterName.Text = string.IsNullOrEmpty(value) ? "" : value.Trim();
            }
        }

        public override void SetEnabled(bool isEnabled)
        {
            txtTwitterName.Properties.ReadOnly = (isEnabled == false);
        }

        #endregion

        #region Language

        private void OnLanguageChanged(object sender, string e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke returns at once; the label update runs later on the UI thread, after
                // this handler has returned.
                BeginInvoke(new Action(() => OnLanguageChanged(sender, e)));
            }
            else
            {
                UpdateLanguage();
            }
        }

        private void UpdateLanguage()
        {
            lblTitle.Text = LanguageService.GetString(hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7172));
            lblTwitterName.Text = LanguageService.GetString(hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6762));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without this the event source would still reference this control after it is
                // disposed.
                LanguageService.LanguageChanged -= OnLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Dome

        /// <summary>
        /// Four rows: a 20 px title, a 9 px separator (lblExplain, 1 px high, spanning both
        /// columns), a 30 px name row and a 50 px logo row.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            lblExplain = new LabelControl();
            lblTitle = new LabelControl();
            txtTwitterName = new TextEdit();
            lblTwitterName = new LabelControl();
            picLogo = new PictureEdit();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (txtTwitterName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (picLogo.Properties)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(lblExplain, 0, 1);
            tableLayoutPanel.Controls.Add(lblTitle, 0, 0);
            tableLayoutPanel.Controls.Add(txtTwitterName, 1, 2);
            tableLayoutPanel.Controls.Add(lblTwitterName, 0, 2);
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
            tableLayoutPanel.Size = new System.Drawing.Size(500, 94);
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
            lblTitle.Location = new System.Drawing.Point(3, 3);
            lblTitle.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(1318);
            lblTitle.Size = new System.Drawing.Size(41, 13);
            lblTitle.TabIndex = 0;
            lblTitle.Text = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7218);
            // 
            // txtTwitterName
            // 
            txtTwitterName.Dock = DockStyle.Fill;
            txtTwitterName.Location = new System.Drawing.Point(103, 32);
            txtTwitterName.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6832);
            txtTwitterName.Size = new System.Drawing.Size(394, 20);
            txtTwitterName.TabIndex = 2;
            // 
            // lblTwitterName
            // 
            lblTwitterName.Location = new System.Drawing.Point(3, 35);
            lblTwitterName.Margin = new Padding(3, 6, 3, 3);
            lblTwitterName.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6860);
            lblTwitterName.Size = new System.Drawing.Size(70, 13);
            lblTwitterName.TabIndex = 3;
            lblTwitterName.Text = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6888);
            // 
            // picLogo
            // 
            picLogo.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            picLogo.EditValue = global::PELDEBEX.Client.Entity.Properties.Resources.twitter;
            picLogo.Location = new System.Drawing.Point(378, 62);
            picLogo.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(6916);
            picLogo.Properties.BorderStyle = ((DevExpress.XtraEditors.Controls.BorderStyles) (DevExpress.XtraEditors.Controls.BorderStyles.NoBorder));
            picLogo.Properties.ShowMenu = false;
            picLogo.Size = new System.Drawing.Size(119, 29);
            picLogo.TabIndex = 4;
            // 
            // CtrlTwitter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(0);
            Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7236);
            Size = new System.Drawing.Size(500, 94);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (txtTwitterName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (picLogo.Properties)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    
    }
}
