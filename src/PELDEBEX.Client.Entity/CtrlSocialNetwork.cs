/*
 * Stacks Facebook, Twitter, Skype and LinkedIn editors in one scrollable column and exposes their
 * four strings together as a SocialNetworkData. The constructor first builds the empty scroll
 * container and table, then InitializeControls creates each child editor and drops it into its
 * row. Reading Data collects each child's current value into a new object; writing Data pushes
 * each field back into the matching child. The language subscription made in InitializeControls is
 * removed again in Dispose.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.ControlLibrary;
namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Control hiển thị danh sách SNS của 1 đối tượng
    /// </summary>
    public class CtrlSocialNetwork : UIElement<SocialNetworkData>
    {
        #region Field

        private CtrlLinkedIn lnLinkedIn;

        private CtrlFacebook ctrlFacebook;
        private CtrlTwitter ctrlTwitter;
        private CtrlSkype ctrlSkype;
        private System.ComponentModel.IContainer components = null;
        private XtraScrollableControl scrollableControl;
        private TableLayoutPanel tableLayoutPanel;

        #endregion Field

        public CtrlSocialNetwork()
        {
            InitializeComponent();
            InitializeControls();
        }

        #region Public Method

        /// <summary>
        /// Đặt focus vào input
        /// </summary>
        public void FocusInput()
        {
            // Focus goes to the Facebook editor, which sits in the first table row.
            ctrlFacebook.Focus();
        }

        #endregion Public Method

        #region Private Method

        private void InitializeControls()
        {
            // Facebook
            ctrlFacebook = new CtrlFacebook { Dock = DockStyle.Fill };
            // Children go into even rows 0, 2, 4 and 6; the odd rows are the 16 px spacers set in
            // InitializeComponent.
            tableLayoutPanel.Controls.Add(ctrlFacebook, 0, 0);

            // Twitter
            ctrlTwitter = new CtrlTwitter { Dock = DockStyle.Fill };
            // Row 2 is 94 px high, the same as CtrlTwitter's own 94 px height.
            tableLayoutPanel.Controls.Add(ctrlTwitter, 0, 2);

            // Skype
            ctrlSkype = new CtrlSkype { Dock = DockStyle.Fill };
            // Row 4 is 110 px high, the same as CtrlSkype's own 110 px height.
            tableLayoutPanel.Controls.Add(ctrlSkype, 0, 4);

            // LinkedIn
            lnLinkedIn = new CtrlLinkedIn { Dock = DockStyle.Fill };
            tableLayoutPanel.Controls.Add(lnLinkedIn, 0, 6);

            // Language
            UpdateLanguage();
            LanguageService.LanguageChanged += OnLanguageChanged;
            new ScrollHelper(scrollableControl).EnableScrollOnMouseWheel();
            // UI反映
            scrollableControl.Visible = false;
            // Hiding and showing the container again makes it lay out and repaint with the
            // children just added.
            scrollableControl.Visible = true;
        }

        private void OnLanguageChanged(object sender, string e)
        {
            if (InvokeRequired)
            {
                // UIスレッドでないので、
                BeginInvoke(new Action(() => OnLanguageChanged(sender, e)));
            }
            else
            {
                // UIスレッド上なので、直接呼び出す
                UpdateLanguage();
            }
        }

        /// <summary>
        /// Update language
        /// </summary>
        private void UpdateLanguage()
        {
        }

        #endregion Private Method

        #region Implementation of UIElement<SocialNetworkData>

        /// <summary>
        /// 表示データ
        /// </summary>
        public override SocialNetworkData Data
        {
            get
            {
                // Each read builds a fresh object, so changing the returned fields does not update
                // the editors; assign it back through the setter to apply them.
                return new SocialNetworkData
                {
                    Facebook = ctrlFacebook.Data,
                    Twitter = ctrlTwitter.Data,
                    Skype = ctrlSkype.Data,
                    LinkedIn = lnLinkedIn.Data,
                };
            }
            set
            {
                // value must not be null, since its fields are read directly.
                ctrlFacebook.Data = value.Facebook;
                ctrlTwitter.Data = value.Twitter;
                ctrlSkype.Data = value.Skype;
                lnLinkedIn.Data = value.LinkedIn;
            }
        }

        #endregion Implementation of UIElement<SocialNetworkData>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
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
        /// The table is anchored left and right at (24, 24), so its width follows the container:
        /// 763 - 2 × 24 = 715. The nine row heights add up to 94+16+94+16+110+16+98+16+105 = 565,
        /// the table's height.
        /// </summary>
        private void InitializeComponent()
        {
            scrollableControl = new XtraScrollableControl();
            tableLayoutPanel = new TableLayoutPanel();
            scrollableControl.SuspendLayout();
            SuspendLayout();
            // 
            // scrollableControl
            // 
            scrollableControl.Controls.Add(tableLayoutPanel);
            scrollableControl.AutoScrollMargin = new System.Drawing.Size(0, 24);
            scrollableControl.Dock = DockStyle.Fill;
            scrollableControl.Location = new System.Drawing.Point(0, 0);
            scrollableControl.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(2276);
            scrollableControl.Size = new System.Drawing.Size(763, 610);
            scrollableControl.TabIndex = 6;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            tableLayoutPanel.AutoScrollMargin = new System.Drawing.Size(0, 24);
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Location = new System.Drawing.Point(24, 24);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7262);
            tableLayoutPanel.RowCount = 9;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 94F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 94F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 98F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 105F));
            tableLayoutPanel.Size = new System.Drawing.Size(715, 565);
            tableLayoutPanel.TabIndex = 2;
            // 
            // CtrlSocialNetwork
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(scrollableControl);
            Name = hCQkKrGGIWU9T7hbLD.useOlqLSXTvOT5Hq8x.IUFGceSiQo(7310);
            Size = new System.Drawing.Size(763, 610);
            scrollableControl.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Model SocialNetworkData
    /// </summary>
    public class SocialNetworkData
    {
        /// <summary>
        /// Plain public fields; any may be null, which CtrlSkype and CtrlTwitter turn into an empty
        /// string when set.
        /// </summary>
        public string Facebook;
        public string Twitter;
        public string Skype;
        public string LinkedIn;
    }

}
