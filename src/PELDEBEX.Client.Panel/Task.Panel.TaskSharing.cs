/*
 * Sharing tab for tasks, built on the generic sharing control for TaskViewModel.
 */
namespace PELDEBEX.Client.Panel {
    using PELDEBEX.ServerCluster.Module;

    public partial class CtrlTaskSharing : CtrlSharing<TaskViewModel, PELDEBEX.ServerCluster.Module.Task> {
        public CtrlTaskSharing() {
            InitializeComponent();
        }
    }
}
