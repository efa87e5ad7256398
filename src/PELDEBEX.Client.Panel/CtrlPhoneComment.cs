/*
 * Text panel that edits a phone's comment by binding its text box, through a chain of two binding
 * sources, to the Comment of the Phone held in a PhoneViewModel.
 */
namespace PELDEBEX.Client.Panel
{
    using System.Drawing;
    using System.Windows.Forms;
    using Framework;
    using ServerCluster.Module;

    public class CtrlPhoneComment : CtrlPhoneCommentBase
    {
        private System.ComponentModel.IContainer components = null;


        public CtrlPhoneComment()
        {
            InitializeComponent();
            InitializeBindingSource();
        }


        private void InitializeBindingSource()
        {
            // The source is typed by class rather than instance, so the bindings resolve against
            // PhoneViewModel's schema before any view model is assigned.
            m_bdsViewModel.DataSource = typeof(PhoneViewModel);
            m_bdsEntity.DataSource = m_bdsViewModel;
            m_bdsEntity.DataMember = "Phone";

            // OnPropertyChanged writes each keystroke into Phone.Comment instead of waiting for
            // the text box to validate or lose focus.
            m_txtComment.DataBindings.Add(
                nameof(m_txtComment.Text),
                m_bdsEntity,
                nameof(Phone.Comment),
                true,
                DataSourceUpdateMode.OnPropertyChanged);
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
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
