/*
 * Provides a bindable panel with a caption label above a multi-line comment editor anchored on all
 * sides, so the editor grows with the control. The caption is re-read from LanguageService in the
 * OnLanguageChanged override, and the editor is protected so subclasses can bind or adjust it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public class CtrlComment<TViewModel, TEntity> : CtrlBindable<TViewModel, TEntity>
        where TViewModel : ViewModelBase<TEntity>
        where TEntity : IObjectBase, INotifyPropertyChanged
    {
        private IContainer components;
        protected MemoEdit m_txtComment;
        private LabelControl m_lblComment;

        public CtrlComment()
        {
            InitializeComponent();
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            m_lblComment.Text = LanguageService.GetString("CommentString");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_txtComment = new MemoEdit();
            m_lblComment = new LabelControl();
            ((ISupportInitialize)m_txtComment.Properties).BeginInit();
            SuspendLayout();
            m_txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_txtComment.EditValue = "";
            m_txtComment.Location = new Point(24, 42);
            m_txtComment.Name = "m_txtComment";
            m_txtComment.Size = new Size(416, 160);
            m_txtComment.TabIndex = 21;
            m_lblComment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_lblComment.AutoSizeMode = LabelAutoSizeMode.Vertical;
            m_lblComment.Location = new Point(24, 23);
            m_lblComment.Name = "m_lblComment";
            m_lblComment.Size = new Size(388, 13);
            m_lblComment.TabIndex = 20;
            m_lblComment.Text = "Comment";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_txtComment);
            Controls.Add(m_lblComment);
            Name = "CtrlComment";
            Size = new Size(464, 225);
            ((ISupportInitialize)m_txtComment.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
