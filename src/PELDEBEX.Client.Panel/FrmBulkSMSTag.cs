/*
 * Shows a top-most window of gold, draggable labels, one for each selected tag in the bound view
 * model. Pressing the left button on a label starts a copy drag whose text is that tag's value, so
 * the value can be dropped into a text field elsewhere. Each Bind rebuilds the panel: it unhooks
 * and disposes the old labels, then clones the look of the designer label lblSend for every
 * selected tag. lblSend works only as a template: it leaves the panel on the first Bind and is
 * disposed explicitly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public class FrmBulkSMSTag : XtraForm, IBindable<FrmBulkSMSTagViewModel>
    {
        private System.ComponentModel.IContainer components;
        protected BindingSource m_bdsViewModel;
        private FlowLayoutPanel flpLabels;
        /// <summary>
        /// Template whose appearance each tag label copies; it is never shown again after the first
        /// Bind.
        /// </summary>
        private Label lblSend;

        public FrmBulkSMSTag()
        {
            InitializeComponent();
            InitProperties();
            InitBinding();
            InitEvents();
        }

        #region View

        private void InitProperties()
        {
            SuspendLayout();

            Location = new System.Drawing.Point(0, 0);
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.SMS]);

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        #endregion

        #region Binding

        private void InitBinding()
        {
            m_bdsViewModel.DataSource = typeof(FrmBulkSMSViewModel);
        }

        private void InitEvents()
        {
            LanguageService.LanguageChanged += LanguageService_LanguageChanged;
        }

        public void Bind(FrmBulkSMSTagViewModel viewModel)
        {
            DataBind(viewModel);
        }

        public void Parse()
        {
            // No two-way binding needed
        }

        private void DataBind(FrmBulkSMSTagViewModel e)
        {
            m_bdsViewModel.DataSource = e;

            // The panel holds only lblSend and labels made below, so the cast holds; handlers are
            // removed before the labels are disposed.
            foreach(object ctrl in flpLabels.Controls)
            {
                ((Label)ctrl).MouseDown -= SendLabel_MouseDown;
            }
            // The controls are copied out first because Clear empties the collection. For example,
            // with lblSend and two tag labels, both tag labels are disposed and lblSend is kept
            // but not re-added.
            Control[] objCleared = new Control[flpLabels.Controls.Count];
            flpLabels.Controls.CopyTo(objCleared, 0);
            flpLabels.Controls.Clear();
            foreach(Control ctrl in objCleared)
            {
                if(ctrl != lblSend) ctrl.Dispose();
            }

            foreach(BulkSMSTagInfo info in e.BulkSMSTagInfos)
            {
                // Only tags marked selected get a label; three infos with one selected give one
                // label.
                if(info.IsSelected == true)
                {
                    // The new label copies the template's appearance; Tag carries the info so the
                    // mouse handler can read its value.
                    Label objLabel = new Label()
                    {
                        BackColor = lblSend.BackColor,
                        Image = lblSend.Image,
                        ImageAlign = lblSend.ImageAlign,
                        AutoSize = lblSend.AutoSize,
                        MinimumSize = lblSend.MinimumSize,
                        Margin = lblSend.Margin,
                        TextAlign = lblSend.TextAlign,
                        Cursor = lblSend.Cursor,
                        Text = info.TagName,
                        Tag = info
                    };
                    objLabel.MouseDown += SendLabel_MouseDown;

                    flpLabels.Controls.Add(objLabel);
                }
            }
        }

        private void SendLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag, so other clicks do nothing.
            if(e.Button != MouseButtons.Left) return;

            Label objLabel = (Label)sender;
            // The label shows TagName, but the dragged plain text is TagValue.
            DataObject objDataObject = new DataObject(DataFormats.Text, ((BulkSMSTagInfo)objLabel.Tag).TagValue);

            // DoDragDrop returns only after the drop completes or is cancelled, and it offers only
            // a copy.
            objLabel.DoDragDrop(objDataObject, DragDropEffects.Copy);
        }

        #endregion

        #region Language

        private void LanguageService_LanguageChanged(object sender, string language)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new Action(ChangeUILanguage));
            }
            else
            {
                ChangeUILanguage();
            }
        }

        protected void ChangeUILanguage()
        {
            OnLanguageChanged();
        }

        protected virtual void OnLanguageChanged()
        {
            Text = LanguageService.GetString("Bulk SMS Tag");
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
                // Bind removes lblSend from the control tree, so the form's own disposal of child
                // controls would not reach it.
                lblSend.Dispose();
            }
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBulkSMSTag));
            m_bdsViewModel = new BindingSource();
            flpLabels = new FlowLayoutPanel();
            lblSend = new Label();
            ((System.ComponentModel.ISupportInitialize)m_bdsViewModel).BeginInit();
            flpLabels.SuspendLayout();
            SuspendLayout();

            flpLabels.AutoSize = true;
            flpLabels.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flpLabels.Controls.Add(lblSend);
            flpLabels.Dock = DockStyle.Fill;
            flpLabels.Location = new Point(0, 0);
            flpLabels.MaximumSize = new Size(728, 0);
            flpLabels.Name = "flpLabels";
            flpLabels.Padding = new Padding(8, 8, 0, 0);
            flpLabels.Size = new Size(333, 48);
            flpLabels.TabIndex = 3;

            lblSend.AutoSize = true;
            lblSend.BackColor = Color.Gold;
            lblSend.Cursor = Cursors.Hand;
            lblSend.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            lblSend.Image = (Image)resources.GetObject("lblSend.Image");
            lblSend.ImageAlign = ContentAlignment.MiddleLeft;
            lblSend.Location = new Point(8, 8);
            lblSend.Margin = new Padding(0, 0, 8, 8);
            lblSend.MinimumSize = new Size(136, 32);
            lblSend.Name = "lblSend";
            lblSend.Size = new Size(136, 32);
            lblSend.TabIndex = 0;
            lblSend.TextAlign = ContentAlignment.MiddleRight;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(333, 48);
            Controls.Add(flpLabels);
            Name = "FrmBulkSMSTag";
            Text = "FrmBulkSMSTag";
            TopMost = true;

            ((System.ComponentModel.ISupportInitialize)m_bdsViewModel).EndInit();
            flpLabels.ResumeLayout(false);
            flpLabels.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
