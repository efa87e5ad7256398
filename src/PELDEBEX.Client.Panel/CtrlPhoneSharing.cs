/*
 * Sharing tab content for the phone editor: the generic sharing control closed over PhoneViewModel
 * and Phone, with no setup of its own.
 */
namespace PELDEBEX.Client.Panel
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Framework;
    using Framework.Person.Editor.Controls;
    using Global.Events;
    using Language;
    using ServerCluster;
    using ServerCluster.Module;

    public class CtrlPhoneSharing : CtrlSharing<PhoneViewModel, Phone>
    {
        private IContainer components = null;


        public CtrlPhoneSharing()
        {
            InitializeControl();
        }


        /// <summary>
        /// Disposes the local container only on an explicit dispose, then lets the base control
        /// release everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        private void InitializeControl()
        {
        }
    }
}
