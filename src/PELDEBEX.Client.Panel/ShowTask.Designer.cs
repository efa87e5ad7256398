namespace PELDEBEX.Client.Panel
{
	public class ShowTask : ShowEntity<FrmTask, PELDEBEX.ServerCluster.Module.TaskViewModel>
	{
	}
}
