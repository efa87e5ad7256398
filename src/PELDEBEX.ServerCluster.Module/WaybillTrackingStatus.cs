/*
 * Three tracking statuses; Pickup is 0, the default value.
 */
namespace PELDEBEX.ServerCluster.Module
{
	public enum WaybillTrackingStatus
	{
		Pickup,
		DropOff,
		Touch
	}
}
