/*
 * Sharing panel for notes, fixing the generic sharing control to NoteViewModel and Note; the
 * designer part adds nothing.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Library.FormLibrary.Dialogs;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlNoteSharing : CtrlSharing<NoteViewModel, Note>
    {
        public CtrlNoteSharing() 
        {
            InitializeComponent();    
        }
    }
}
