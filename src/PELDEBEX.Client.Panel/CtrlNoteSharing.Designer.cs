using System.ComponentModel;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    partial class CtrlNoteSharing 
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
