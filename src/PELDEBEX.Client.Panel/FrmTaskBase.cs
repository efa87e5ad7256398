/*
 * Closes the generic FrmEditor over TaskViewModel and the server Task entity, so FrmTask can
 * derive from a plain class.
 */
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Framework.BaseControls.BaseForm;

namespace PELDEBEX.Client.Panel
{
    public class FrmTaskBase : FrmEditor<TaskViewModel, ServerCluster.Module.Task>
    {
        public FrmTaskBase()
        {
        }
    }
}
