/*
 * Closes the generic bindable control over TaskViewModel and the server Task entity, giving task
 * detail controls a non-generic base.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlTaskDetailsBase : CtrlBindable<TaskViewModel, PELDEBEX.ServerCluster.Module.Task>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CtrlTaskDetailsBase()
        { }
    }
}
