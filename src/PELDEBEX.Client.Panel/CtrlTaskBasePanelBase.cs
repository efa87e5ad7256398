/*
 * Closes the generic panel base over task view-model, list-row and entity types, adding nothing.
 */
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTaskBasePanelBase : CtrlBasePanel<TaskListViewModel, TaskListView, Task >
	{

		public CtrlTaskBasePanelBase()
		{
		}


	}

}
